using System;
using System.IO;
using Host;
using Main.CoreModule;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class RewardTests
    {
        [Fact]
        public void TimeAwayEarnsCoinsOnceAndTheClaimAddsThem()
        {
            string upgrades = System.IO.Path.Combine(Application.persistentDataPath, "upgrades.json");
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(upgrades, "{\"OfflineEarnings\": 1, \"OfflineEarningsTimeStamp\": \"" + DateTime.UtcNow.AddMinutes(-10.5).ToString("o") + "\", \"OfflineEarningsEnabled\": true}");
            int balance = ItemManager.Instance.GetMoney();
            try
            {
                Scenes.Register();
                SceneManager.LoadScene("Game");
                Program.Play(new[] { "frames 10" });
                // Ten whole minutes at the upgrade's two coins a minute.
                Assert.Equal("+20", SceneObjects.Find("Canvas/OfflineEarnings/Content/Earnings").GetComponent<TMPro.TextMeshProUGUI>().text);
                Program.Play(new[] { "click Canvas/OfflineEarnings/Content/Claim", "frames 60" });
                Assert.Equal(balance + 20, ItemManager.Instance.GetMoney());
                Assert.False(OfflineEarnings.Instance.IsShowing);
                Assert.Equal((balance + 20).ToString(), SceneObjects.Find("Canvas/Money/Content/Text").GetComponent<TMPro.TextMeshProUGUI>().text);
                // Quitting stamps the time; back at once, nothing is earned.
                Engine.Quit();
                SceneManager.LoadScene("Game");
                Program.Play(new[] { "frames 10" });
                Assert.False(OfflineEarnings.Instance.IsShowing);
            }
            finally
            {
                File.Delete(upgrades);
            }
        }
    }
}
