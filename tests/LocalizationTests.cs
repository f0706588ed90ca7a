using System;
using System.Diagnostics;
using System.IO;
using Host;
using LionStudios.Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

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
            Assert.Equal("Error: LocalizedText: Main_Menu was not found in this language." + Environment.NewLine, log.ToString());

            // Strings keeps its table for the whole run, so another language needs a new start.
            string french = Start("French");
            Assert.Contains("Canvas/Label text=\"Traduction manquante\"", french);
            Assert.DoesNotContain("Error", french);
        }

        private static string Start(string language)
        {
            ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
            {
                RedirectStandardOutput = true,
            };
            start.ArgumentList.Add(typeof(Program).Assembly.Location);
            start.ArgumentList.Add("Game");
            start.Environment["GAME_LANGUAGE"] = language;
            using Process process = Process.Start(start);
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }
}
