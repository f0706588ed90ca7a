using System.Collections.Generic;
using LionStudios.Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>The scenes the code loads, built as their scene files would make them.</summary>
    public static class Scenes
    {
        public static void Register()
        {
            SceneManager.Register("Game", () => SceneObjects.Build(Game));
        }

        private static void Game()
        {
            Strings strings = SceneObjects.Add("Strings", typeof(Strings)).GetComponent<Strings>();
            SceneObjects.Set(strings, "availableLanguages", new List<SystemLanguage> { SystemLanguage.English, SystemLanguage.French });
            SceneObjects.Set(strings, "capslockBlackList", new List<SystemLanguage> { SystemLanguage.French });

            SceneObjects.Add("Canvas", typeof(Canvas));
            GameObject label = SceneObjects.Add("Canvas/Label", typeof(Text), typeof(LocalizeText));
            SceneObjects.Set(label.GetComponent<LocalizeText>(), "keyword", "Misc_Missing_Localization");
        }
    }
}
