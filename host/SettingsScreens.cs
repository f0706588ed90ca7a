/*
 * Builds the settings screen's objects under the canvas and wires each button's click to a method
 * of its component. It covers the settings panel with its haptics toggle, social links, restore
 * and privacy buttons, plus the button that opens it, the remove-ads button and the
 * restoring-purchases toast. Each object is added by path and handed to the named field of its
 * component, so each name here must match that component's field. A path is looked up with Find
 * only after it has been added above.
 */
using Main.UIModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>The settings panel and its button, the remove-ads button and the restoring-purchases toast: blank art.</summary>
    internal static class SettingsScreens
    {
        public static void Build()
        {
            // The panel's component is made first because every button below takes one of its
            // methods as its click handler.
            Settings settings = SceneObjects.Add("Canvas/Settings", typeof(Settings)).GetComponent<Settings>();
            GameObject content = SceneObjects.Add("Canvas/Settings/Content", typeof(Image));
            SceneObjects.Set(settings, "content", content);
            SceneObjects.Set(settings, "hapticsImage", SceneObjects.Add("Canvas/Settings/Content/Haptics", typeof(Image), typeof(Button)).GetComponent<Image>());
            SceneObjects.Find("Canvas/Settings/Content/Haptics").GetComponent<Button>().onClick.AddListener(settings.ToggleHaptics);
            // Both haptics sprites are blank and told apart only by name.
            SceneObjects.Set(settings, "hapticsEnabledSprite", new Sprite { name = "haptics on" });
            SceneObjects.Set(settings, "hapticsDisabledSprite", new Sprite { name = "haptics off" });
            Button(settings, "Close", settings.Hide);
            Button(settings, "Facebook", settings.LoadSocialFacebook);
            Button(settings, "Twitter", settings.LoadSocialTwitter);
            Button(settings, "Instagram", settings.LoadSocialInstagram);
            Button(settings, "Youtube", settings.LoadSocialYoutube);
            Button(settings, "Website", settings.LoadSocialLionWebsite);
            // The restore and privacy buttons are wired and also stored on the panel, using the
            // objects that Button returns.
            SceneObjects.Set(settings, "restorePurchaseObject", Button(settings, "RestorePurchases", settings.RestorePurchases));
            SceneObjects.Set(settings, "gdprButtonObject", Button(settings, "Privacy", settings.ShowGDPR));

            GameObject settingsButton = SceneObjects.Add("Canvas/SettingsButton", typeof(SettingsButton));
            // The settings button's click opens the panel, so the panel must already exist.
            SceneObjects.Add("Canvas/SettingsButton/Button", typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(settings.Show);

            RemoveAdsButton removeAds = SceneObjects.Add("Canvas/RemoveAds", typeof(RemoveAdsButton)).GetComponent<RemoveAdsButton>();
            GameObject removeAdsContent = SceneObjects.Add("Canvas/RemoveAds/Content", typeof(Image), typeof(Button));
            removeAdsContent.GetComponent<Button>().onClick.AddListener(removeAds.OnClick);
            SceneObjects.Set(removeAds, "content", removeAdsContent);
            // The rect transform stored is the content's, the same object that takes the click,
            // not the RemoveAds root.
            SceneObjects.Set(removeAds, "rectTransform", removeAdsContent.GetComponent<RectTransform>());
            SceneObjects.Set(removeAds, "iconTransform", SceneObjects.Add("Canvas/RemoveAds/Content/Icon", typeof(CanvasGroup)).transform);
            SceneObjects.Set(removeAds, "iconCanvasGroup", SceneObjects.Find("Canvas/RemoveAds/Content/Icon").GetComponent<CanvasGroup>());

            RestoringPurchases restoring = SceneObjects.Add("Canvas/RestoringPurchases", typeof(RestoringPurchases)).GetComponent<RestoringPurchases>();
            SceneObjects.Set(restoring, "textMesh", SceneObjects.Add("Canvas/RestoringPurchases/Text", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            // The toast's text is filled in first, then its object is switched off so the toast
            // starts hidden.
            SceneObjects.Find("Canvas/RestoringPurchases/Text").GetComponent<TextMeshProUGUI>().text = "Restoring purchases";
            SceneObjects.Find("Canvas/RestoringPurchases/Text").SetActive(false);
        }

        /// <summary>
        /// Adds an image button of the given name under the panel's content, wires its click and
        /// returns its object so the caller can store it.
        /// </summary>
        private static GameObject Button(Settings settings, string name, UnityEngine.Events.UnityAction onClick)
        {
            GameObject button = SceneObjects.Add("Canvas/Settings/Content/" + name, typeof(Image), typeof(Button));
            button.GetComponent<Button>().onClick.AddListener(onClick);
            return button;
        }
    }
}
