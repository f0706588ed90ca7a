using System.Collections.Generic;
using LionStudios.Localization;
using LionStudios.Suite.Core;
using LionStudios.Suite.GDPR;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>The scenes the code loads and the assets it finds, built as their files would make them.</summary>
    public static class Scenes
    {
        private static bool registered;

        public static void Register()
        {
            if (registered)
            {
                return;
            }
            registered = true;
            SceneManager.Register("Game", () => SceneObjects.Build(Game));
            SceneObjects.BuildAssets(Prefabs);
            Resources.Register(nameof(GDPRSettings), new GDPRSettings
            {
                gdprPrefab = SceneObjects.Find("Prefabs/GDPR").GetComponent<BaseGDPR>(),
                font = new Font(),
                privacyLinks = new List<string>(),
            });
            // The suite's settings asset: the consent dialog's look and links; the ad and attribution plug-ins keep their defaults.
            LionStudiosSuite.Settings.Add(new BribeNor.BribeNorSettings
            {
                appName = "Popsicle Runner",
                fontScale = 1f,
                titleFontColor = new Color(0.1f, 0.1f, 0.1f),
                baseFontColor = new Color(0.3f, 0.3f, 0.3f),
                secondaryColor = new Color(0.2f, 0.6f, 1f),
                backgroundColor = Color.white,
                _privacyLinks = new[] { new BribeNor.privacyLinksClass { privacyLink = "https://privacy.example/privacy-policy" } },
            });
            LionStudiosSuite.Settings.Add(new MAXHandler().GetSettings());
            LionStudiosSuite.Settings.Add(new LionAdjustSdk().GetSettings());
        }

        private static void Game()
        {
            // Strings keeps itself across loads (DontDestroyOnLoad), as if from a start scene: made on the first load only.
            if (Object.FindObjectOfType<Strings>() == null)
            {
                Strings strings = SceneObjects.Add("Strings", typeof(Strings)).GetComponent<Strings>();
                SceneObjects.Set(strings, "availableLanguages", new List<SystemLanguage> { SystemLanguage.English, SystemLanguage.French });
                SceneObjects.Set(strings, "capslockBlackList", new List<SystemLanguage> { SystemLanguage.French });
            }
            SceneObjects.Add("GDPRHelper", typeof(GDPRHelper));

            SceneObjects.Add("Canvas", typeof(Canvas));
            Label("Canvas/Label", "Misc_Missing_Localization");
        }

        private static void Prefabs()
        {
            // The consent dialog.
            GameObject gdpr = SceneObjects.Add("Prefabs/GDPR", typeof(Canvas), typeof(BaseGDPR), typeof(GDPRView), typeof(GDPRLocalization), typeof(GDPRScreenTwoControl));
            Image background = SceneObjects.Add("Prefabs/GDPR/Background", typeof(Image)).GetComponent<Image>();
            Text title = Label("Prefabs/GDPR/Vertical/Title", "GDPR_Title");
            Text body = Label("Prefabs/GDPR/Vertical/Body", "GDPR_Body");
            SceneObjects.Set(gdpr.GetComponent<GDPRLocalization>(), "availableLanguages", new List<SystemLanguage> { SystemLanguage.English, SystemLanguage.French });
            SceneObjects.Set(gdpr.GetComponent<GDPRScreenTwoControl>(), "_vertical", SceneObjects.Add("Prefabs/GDPR/Vertical", typeof(VerticalLayoutGroup)).GetComponent<VerticalLayoutGroup>());
            SceneObjects.Set(gdpr.GetComponent<GDPRScreenTwoControl>(), "_horizontal", SceneObjects.Add("Prefabs/GDPR/Horizontal", typeof(HorizontalLayoutGroup)).GetComponent<HorizontalLayoutGroup>());
            SceneObjects.Set(gdpr.GetComponent<BaseGDPR>(), "adToggle", ConsentToggle("Prefabs/GDPR/Vertical/Ads", "GDPR_Ads"));
            SceneObjects.Set(gdpr.GetComponent<BaseGDPR>(), "analyticsToggle", ConsentToggle("Prefabs/GDPR/Vertical/Analytics", "GDPR_Analytics"));
            SceneObjects.Add("Prefabs/GDPR/Vertical/Links", typeof(PrivacyLinksView));
            Button accept = SceneObjects.Add("Prefabs/GDPR/Vertical/Accept", typeof(Image), typeof(Button)).GetComponent<Button>();
            accept.onClick.AddListener(BribeNor.SetGDPRCompleted);

            GDPRView view = gdpr.GetComponent<GDPRView>();
            SceneObjects.Set(view, "backgroundImageList", new List<Image> { background });
            SceneObjects.Set(view, "secondaryImageList", new List<Image> { accept.GetComponent<Image>() });
            SceneObjects.Set(view, "borderImageList", new List<Image>());
            SceneObjects.Set(view, "titleTextList", new List<Text> { title });
            SceneObjects.Set(view, "textList", new List<Text>
            {
                body,
                SceneObjects.Find("Prefabs/GDPR/Vertical/Ads/Label").GetComponent<Text>(),
                SceneObjects.Find("Prefabs/GDPR/Vertical/Analytics/Label").GetComponent<Text>(),
                Label("Prefabs/GDPR/Vertical/Accept/Label", "GDPR_Accept"),
            });
        }

        private static LionStudios.Suite.GDPR.Toggle ConsentToggle(string path, string keyword)
        {
            LionStudios.Suite.GDPR.Toggle toggle = SceneObjects.Add(path, typeof(LionStudios.Suite.GDPR.Toggle)).GetComponent<LionStudios.Suite.GDPR.Toggle>();
            toggle.on = SceneObjects.Add(path + "/On", typeof(Image));
            toggle.off = SceneObjects.Add(path + "/Off", typeof(Image));
            Label(path + "/Label", keyword);
            return toggle;
        }

        private static Text Label(string path, string keyword)
        {
            GameObject label = SceneObjects.Add(path, typeof(Text), typeof(LocalizeText));
            SceneObjects.Set(label.GetComponent<LocalizeText>(), "keyword", keyword);
            return label.GetComponent<Text>();
        }
    }
}
