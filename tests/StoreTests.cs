using System.Collections.Generic;
using System.IO;
using Host;
using Main.CoreModule;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Path = System.IO.Path;

namespace Tests
{
    public class StoreTests
    {
        [Fact]
        public void UpgradesAreBoughtWithCoinsOrTheFirstLevelWithAnAdAndKept()
        {
            Dictionary<string, string> environment = HostProcess.SaveData(("PlayerPrefs.json", "{\"Money\": 250}"), ("upgrades.json", "{\"Shield\": 1, \"PopsicleValue\": 3}"));
            string[] screens = HostProcess.Run(environment, "Game", HostProcess.Input("upgrades.txt")).Split("--- screen ---");
            Assert.Contains("Canvas/Upgrades/Content/Shield/Button/Coins/Cost text=\"200\"", screens[1]);
            Assert.Contains("Canvas/Upgrades/Content/OfflineEarnings/Button/RV", screens[1]);
            Assert.Contains("Canvas/Upgrades/Content/PopsicleValue/Button/Maxed", screens[1]);
            Assert.Contains("Upgrade: Shield bought for 200 coins, balance 50\nLog: MaxSdk: show HERE_GOES_YOUR_ANDROID_MAX_REWARDED_AD_UNIT_ID", screens[1]);
            Assert.Contains("Upgrade: OfflineEarnings bought with an ad, balance 50", screens[1]);
            Assert.Contains("Canvas/Upgrades/Content/Shield/Level text=\"LVL 3\"", screens[2]);
            Assert.Contains("\"Shield\":2,\"OfflineEarnings\":1,\"PopsicleValue\":3", File.ReadAllText(Path.Combine(environment["GAME_DATA_DIR"], "upgrades.json")));
        }

        [Fact]
        public void AnUpgradeIsNotBoughtWithTooFewCoins()
        {
            string upgrades = Path.Combine(Application.persistentDataPath, "upgrades.json");
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(upgrades, "{\"Shield\": 1}");
            int balance = ItemManager.Instance.GetMoney();
            ItemManager.Instance.AddMoney(150 - balance);
            try
            {
                Scenes.Register();
                SceneManager.LoadScene("Game");
                Program.Play(new[] { "frames 5", "click Canvas/Upgrades/Content/Shield/Button", "frames 1" });
                Assert.Equal(150, ItemManager.Instance.GetMoney());
                Assert.Equal(1, UpgradesInfo.Shield);
            }
            finally
            {
                File.Delete(upgrades);
                ItemManager.Instance.AddMoney(balance - ItemManager.Instance.GetMoney());
            }
        }
    }
}
