/*
 * Checks buying with coins and with rewarded ads across the upgrades panel, the store, the
 * popsicles menu and the hand cells, and checks that purchases are saved. Most tests seed a save
 * with HostProcess.SaveData, run the game in a host process with scripted input, and cut the
 * output into screens at each marker. They then read the saved JSON from the environment's
 * GAME_DATA_DIR. The last test works in-process: it sets the balance through ItemManager and
 * restores it, along with the seeded upgrades file, in finally.
 */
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
            // With 250 coins and Shield at level 1, the 200-coin Shield buy leaves 50. The
            // offline-earnings upgrade is then bought through an ad, so the balance stays at 50.
            Dictionary<string, string> environment = HostProcess.SaveData(("PlayerPrefs.json", "{\"Money\": 250}"), ("upgrades.json", "{\"Shield\": 1, \"PopsicleValue\": 3}"));
            string[] screens = HostProcess.Run(environment, "Game", HostProcess.Input("upgrades.txt")).Split("--- screen ---");
            Assert.Contains("Canvas/Upgrades/Content/Shield/Button/Coins/Cost text=\"200\"", screens[1]);
            Assert.Contains("Canvas/Upgrades/Content/OfflineEarnings/Button/RV", screens[1]);
            Assert.Contains("Canvas/Upgrades/Content/PopsicleValue/Button/Maxed", screens[1]);
            Assert.Contains("Upgrade: Shield bought for 200 coins, balance 50", screens[1]);
            // Searching only after the Shield purchase line ties the ad show to the second
            // upgrade, the one paid with an ad.
            Assert.Contains("Log: MaxSdk: show HERE_GOES_YOUR_ANDROID_MAX_REWARDED_AD_UNIT_ID", screens[1].Split("Upgrade: Shield bought")[1]);
            Assert.Contains("Upgrade: OfflineEarnings bought with an ad, balance 50", screens[1]);
            Assert.Contains("Log: Adjust: event upgrade_purchased upgrade=Shield level=2 coins=200", screens[1]);
            Assert.Contains("Canvas/Upgrades/Content/Shield/Level text=\"LVL 3\"", screens[2]);
            // The saved file keeps the seeded PopsicleValue of 3 untouched and gains
            // OfflineEarnings, which was not in the seed.
            Assert.Contains("\"Shield\":2,\"OfflineEarnings\":1,\"PopsicleValue\":3", File.ReadAllText(Path.Combine(environment["GAME_DATA_DIR"], "upgrades.json")));
        }

        [Fact]
        public void TheStoreUnlocksWithCoinsTheFreeRewardOrAnAdRefusesShortCoinsAndKeepsTheUnlocks()
        {
            // The 600 coins pay for one unlock at 500, leaving the 100 that the coins button then
            // refuses.
            Dictionary<string, string> environment = HostProcess.SaveData(("PlayerPrefs.json", "{\"Money\": 600}"));
            string[] screens = HostProcess.Run(environment, "Game", HostProcess.Input("store.txt")).Split("--- screen ---");
            // The first unlock is paid; the free reward takes no ad, the next one does.
            Assert.Matches("Store: open\n(.*\n)*Store: Popsicle \\d unlocked with coins, balance 100\n(.*\n)*Store: Popsicle \\d unlocked with the ad button\n(.*\n)*Log: MaxSdk: show HERE_GOES_YOUR_ANDROID_MAX_REWARDED_AD_UNIT_ID\n(.*\n)*Store: Popsicle \\d unlocked with the ad button", screens[0]);
            // The text between the coin unlock and the first ad-button unlock covers the free
            // reward's claim, and no ad show may appear in it.
            Assert.DoesNotContain("Log: MaxSdk: show", screens[0].Split("with coins")[1].Split("unlocked with the ad button")[0]);
            // Each reaches the analytics' bus and attribution.
            Assert.Contains("Log: Adjust: event customization_menu_open", screens[0]);
            Assert.Matches("Log: Adjust: event store_random_item_unlocked_with_coins item=Popsicle \\d", screens[0]);
            Assert.Contains("Log: Adjust: event rv_show ad=store", screens[0]);
            // With 100 coins left the coins button is locked: a click shows why and unlocks nothing.
            Assert.Contains("Canvas/Store/Content/UnlockCoins/Error text=\"Not now\"", screens[1]);
            Assert.Contains("Canvas/Store/Content/UnlockRV/Content/Text text=\"00:10:00\"", screens[1]);
            // Split returns one more piece than there are matches, so a length of 4 means exactly
            // three unlocks.
            Assert.Equal(3, screens[0].Split("unlocked with").Length - 1);
            // Closed, the popsicle in use at the opening is back; the unlocks are kept.
            Assert.Contains("Store: closed, using popsicle 0 and hand 0", screens[1]);
            string saved = File.ReadAllText(Path.Combine(environment["GAME_DATA_DIR"], "PlayerPrefs.json"));
            Assert.Contains("\"UnlockedPopsicle1\": 1", saved);
            Assert.Contains("\"UnlockedPopsicle2\": 1", saved);
            Assert.Contains("\"UnlockedPopsicle3\": 1", saved);
            // A second host run on the same environment, with no input, reads the saved unlocks
            // back: the three unlocks plus the popsicle owned from the start make 4/4.
            Assert.Contains("Canvas/PopsiclesMenu/Content/Count text=\"4/4\"", HostProcess.Run(environment, "Game"));
        }

        [Fact]
        public void ThePopsiclesMenuUnlocksAPopsicleForCoinsAndPicksIt()
        {
            Dictionary<string, string> environment = HostProcess.SaveData(("PlayerPrefs.json", "{\"Money\": 600}"));
            // With the same 600-coin seed the unlock costs 500, so 100 shows on the money label
            // and the unlock button turns grey because 100 is short.
            string[] screens = HostProcess.Run(environment, "Game", HostProcess.Input("popsicles.txt")).Split("--- screen ---");
            Assert.Contains("Canvas/PopsiclesMenu/Content/Count text=\"1/4\"", screens[1]);
            Assert.Contains("Canvas/PopsiclesMenu/Content/Unlock image(fill=1.00, color=RGBA(0.30, 0.80, 0.30, 1.00))", screens[1]);
            Assert.Contains("Canvas/PopsiclesMenu/Content/Popsicle 0/Selected", screens[1]);
            // Unlocked and picked; the 100 coins left do not pay for another.
            Assert.Contains("Canvas/PopsiclesMenu/Content/Count text=\"2/4\"", screens[2]);
            Assert.Contains("Canvas/PopsiclesMenu/Content/Unlock image(fill=1.00, color=RGBA(0.50, 0.50, 0.50, 1.00))", screens[2]);
            Assert.DoesNotContain("Canvas/PopsiclesMenu/Content/Popsicle 0/Selected", screens[2]);
            Assert.Contains("Canvas/Money/Content/Text text=\"100\"", screens[2]);
            // The fourth screen shows popsicle 0 picked again, and that final pick is what the
            // saved ActivePopsicle holds.
            Assert.Contains("Canvas/PopsiclesMenu/Content/Popsicle 0/Selected", screens[3]);
            Assert.Contains("\"ActivePopsicle\": 0", File.ReadAllText(Path.Combine(environment["GAME_DATA_DIR"], "PlayerPrefs.json")));
        }

        [Fact]
        public void EachHandCellPicksItsOwnHandTheCellsFollowUnlocksAndPicksAndTheBlockerIsUpOnlyWithAnUnlockShown()
        {
            // Hand 1 is seeded as unlocked so its cell can be picked at once, while hand 2 still
            // needs an unlock paid from the 1100 coins.
            Dictionary<string, string> environment = HostProcess.SaveData(("PlayerPrefs.json", "{\"Money\": 1100, \"UnlockedHand1\": 1}"));
            string[] screens = HostProcess.Run(environment, "Game", HostProcess.Input("store-tabs.txt")).Split("--- screen ---");
            // Opening shows no blocker and sends no "maybe later".
            Assert.DoesNotContain("Canvas/Store/Content/Blocker", screens[1]);
            // Joining all screens checks that no trialItem line appears anywhere in the run.
            Assert.DoesNotContain("trialItem", string.Concat(screens));
            // Cell 1 picks hand 1; locked cell 2 is refused.
            Assert.Contains("Store: hand 1 selected\nLog: Adjust: event customization_menu_hand_selected hand=1\nStore: Hand 2 unlocked", screens[1]);
            Assert.Contains("Canvas/Store/Content/Blocker", screens[2]);
            Assert.Contains("Hands/Content/Cells/Cell 1 image(fill=1.00, color=RGBA(1.00, 1.00, 1.00, 1.00), sprite=backgroundSelectedSprite)", screens[2]);
            Assert.Contains("Hands/Content/Cells/Cell 2 image(fill=1.00, color=RGBA(1.00, 1.00, 1.00, 1.00), sprite=backgroundUnlockedSprite)", screens[2]);
            // The tab switch closed the unlock; the cells follow the pick of hand 2.
            Assert.DoesNotContain("Canvas/Store/Content/Blocker", screens[3]);
            Assert.DoesNotContain("Canvas/Store/Showcase/Content", screens[3]);
            Assert.Contains("Hands/Content/Cells/Cell 1 image(fill=1.00, color=RGBA(1.00, 1.00, 1.00, 1.00), sprite=backgroundUnlockedSprite)", screens[3]);
            Assert.Contains("Hands/Content/Cells/Cell 2 image(fill=1.00, color=RGBA(1.00, 1.00, 1.00, 1.00), sprite=backgroundSelectedSprite)", screens[3]);
            // The popsicles menu goes as the run starts.
            Assert.Contains("Canvas/PopsiclesMenu/Content", screens[3]);
            // The menu is still on the fourth screen and gone from the fifth, once the run has
            // started.
            Assert.DoesNotContain("Canvas/PopsiclesMenu/Content", screens[4]);
        }

        [Fact]
        public void AnUpgradeIsNotBoughtWithTooFewCoins()
        {
            string upgrades = Path.Combine(Application.persistentDataPath, "upgrades.json");
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(upgrades, "{\"Shield\": 1}");
            int balance = ItemManager.Instance.GetMoney();
            // Adding the difference sets the balance to exactly 150, below the 200 that a level-1
            // Shield costs. For a starting balance of 400, this adds -250.
            ItemManager.Instance.AddMoney(150 - balance);
            try
            {
                Scenes.Register();
                SceneManager.LoadScene("Game");
                Program.Play(new[] { "frames 5", "click Canvas/Upgrades/Content/Shield/Button", "frames 1" });
                // An unchanged balance and a Shield still at 1 show that the refused buy took no
                // coins and raised no level.
                Assert.Equal(150, ItemManager.Instance.GetMoney());
                Assert.Equal(1, UpgradesInfo.Shield);
            }
            finally
            {
                File.Delete(upgrades);
                // Adding back the difference restores the starting balance, so later tests see
                // their usual money. From 150 back to 400, this adds 250.
                ItemManager.Instance.AddMoney(balance - ItemManager.Instance.GetMoney());
            }
        }
    }
}
