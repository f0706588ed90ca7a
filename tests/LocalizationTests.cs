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
    }
}
