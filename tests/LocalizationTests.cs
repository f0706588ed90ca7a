using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using LionStudios.Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void LabelShowsTheDeviceLanguageWithItsCapsRuleAndMissingKeysAreMarked()
        {
            Environment.SetEnvironmentVariable("GAME_LANGUAGE", "English");
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            Scenes.Register();
            SceneManager.LoadScene("Game");
            Engine.Frame();

            // English is not on the scene's caps-lock black list: the whole label is upper-cased.
            Assert.Equal("MISSING LOCALIZATION", SceneObjects.Find("Canvas/Label").GetComponent<Text>().text);
            Assert.Equal("Missing localization[Main_Menu]", Strings.Get(" Main Menu "));
            Assert.Equal(new[] { "Error: LocalizedText: Main_Menu was not found in this language." },
                log.ToString().Split(Environment.NewLine).Where(line => line.StartsWith("Error")));

            // Strings keeps its table for the whole run, so another language needs a new start.
            string french = HostProcess.Run(new Dictionary<string, string> { ["GAME_LANGUAGE"] = "French", ["GAME_DATA_DIR"] = Path.GetTempPath() + Guid.NewGuid() }, "Game");
            Assert.Contains("Canvas/Label text=\"Traduction manquante\"", french);
            Assert.DoesNotContain("Error", french);
        }

        /// <summary>The game's Strings read a file of the test's own (device language as given), with English and French as the game's.</summary>
        private static void Parse(string language, string name, string csv)
        {
            Scenes.Register();
            SceneManager.LoadScene("Game");
            Environment.SetEnvironmentVariable("GAME_LANGUAGE", language);
            Resources.Register(name, new TextAsset(csv));
            Strings.ParseStringsFile(new List<SystemLanguage> { SystemLanguage.English, SystemLanguage.French }, name);
        }

        [Fact]
        public void AQuotedCellWithALineBreakIsOneCell()
        {
            Parse("English", "TwoLines", "ID,English,French\nTest_Two_Lines,\"First line\nSecond line\",Deux lignes\nTest_After,After,Après\n");
            Assert.Equal("First line\nSecond line", Strings.Get("Test_Two_Lines"));
            Assert.Equal("After", Strings.Get("Test_After"));
        }

        [Fact]
        public void ALabelWithAnEmptyCellInItsLanguageStaysEmpty()
        {
            try
            {
                // French is on the scene's caps-lock black list: a label raises only its first letter.
                Parse("French", "Untranslated", "ID,English,French\nTest_Untranslated,Later,\n");
                GameObject label = SceneObjects.Add("Canvas/Untranslated", typeof(Text), typeof(LocalizeText));
                SceneObjects.Set(label.GetComponent<LocalizeText>(), "keyword", "Test_Untranslated");
                label.GetComponent<LocalizeText>().Localize();
                Assert.Equal("", label.GetComponent<Text>().text);
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_LANGUAGE", "English");
            }
        }
    }
}
