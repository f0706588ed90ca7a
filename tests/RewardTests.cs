/*
 * Drives the Game scene in-process and through a host process to check the timed money features.
 * It covers offline earnings worked out from a saved timestamp, the free timed reward and how a
 * claim restarts it, and the gold-level TV offer that needs a ready rewarded ad. Each test first
 * seeds state, such as a written upgrades file, a static timestamp or a loaded ad. It then loads
 * the scene and advances frames with Program.Play. Shared files and static event lists are undone
 * in finally blocks, so later tests start from the same state.
 */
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
            // The upgrades file lives in the persistent data path, so it is written before the
            // scene loads and deleted in finally. The stamp sits ten and a half minutes back, so
            // the frames played before the read cannot push it below ten whole minutes.
            string upgrades = System.IO.Path.Combine(Application.persistentDataPath, "upgrades.json");
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(upgrades, "{\"OfflineEarnings\": 1, \"OfflineEarningsTimeStamp\": \"" + DateTime.UtcNow.AddMinutes(-10.5).ToString("o") + "\", \"OfflineEarningsEnabled\": true}");
            // The balance is read before the scene loads, so the claim can be checked as an exact
            // difference whatever earlier tests left in it.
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
                // Reloading the scene straight after the quit leaves almost no time since the
                // fresh stamp, so the popup must stay closed.
                SceneManager.LoadScene("Game");
                Program.Play(new[] { "frames 10" });
                Assert.False(OfflineEarnings.Instance.IsShowing);
            }
            finally
            {
                File.Delete(upgrades);
            }
        }
    
        [Fact]
        public void TheFreeRewardIsReadyAfterItsTimeAndAClaimRestartsItsTimerFromNow()
        {
            // With a 600-second period, a stamp 590 seconds back leaves 10 seconds. That is why
            // the remaining time lies between 9 and 10 after a couple of frames.
            RewardsInfo.TimedRewardTimeStamp = DateTime.UtcNow.AddSeconds(-590);
            int ready = 0;
            int claimed = 0;
            Action onReady = () => ready++;
            Action onClaimed = () => claimed++;
            // The events are static, so the handlers are removed in finally; left attached, they
            // would keep counting during every later test.
            TimedReward.RewardReady += onReady;
            TimedReward.RewardClaimed += onClaimed;
            try
            {
                Scenes.Register();
                SceneManager.LoadScene("Game");
                Program.Play(new[] { "frames 2" });
                Assert.False(TimedReward.Instance.IsRewardReady());
                Assert.InRange(TimedReward.Instance.SecondsUntilReward, 9, 10);
                // Not ready, an unlock by ad is no claim.
                Main.UIModule.Store.RandomItemUnlockedWithRV(new ItemInfo(ItemType.Popsicle, 1));
                Assert.Equal(0, claimed);

                // A stamp exactly 600 seconds back makes the reward ready on the next scene load,
                // and that load raises RewardReady once.
                RewardsInfo.TimedRewardTimeStamp = DateTime.UtcNow.AddSeconds(-600);
                SceneManager.LoadScene("Game");
                Program.Play(new[] { "frames 2" });
                Assert.True(TimedReward.Instance.IsRewardReady());
                Assert.Equal(1, ready);
                Main.UIModule.Store.RandomItemUnlockedWithRV(new ItemInfo(ItemType.Popsicle, 1));
                Program.Play(new[] { "frames 2" });
                Assert.Equal(1, claimed);
                Assert.False(TimedReward.Instance.IsRewardReady());
                // The claim stamps the time as now, so the full 600 seconds are back on the clock
                // and the stamp is at most a second old.
                Assert.InRange(TimedReward.Instance.SecondsUntilReward, 599, 600);
                Assert.InRange((DateTime.UtcNow - RewardsInfo.TimedRewardTimeStamp).TotalSeconds, 0, 1);
            }
            finally
            {
                TimedReward.RewardReady -= onReady;
                TimedReward.RewardClaimed -= onClaimed;
            }
        }
    
        [Fact]
        public void TheTVComesInWithAnAdReadyAndATapOnItWatchesTheAdAndLoadsTheGoldLevel()
        {
            string[] screens = HostProcess.PlayGame("gold-tv.txt");
            Assert.Contains("GoldLevelTV/Content", screens[1]);
            Assert.Contains("Log: MaxSdk: show HERE_GOES_YOUR_ANDROID_MAX_REWARDED_AD_UNIT_ID\nLog: MAXHandler: rewarded ad displayed\nGold level TV: clicked", screens[1]);
            // Only the text after the click is searched, so a gold level unpacked before the tap
            // would not pass.
            Assert.Contains("Level unpacked: Gold", screens[1].Split("Gold level TV: clicked")[1]);
        }

        [Fact]
        public void TheTVOfferEndsWithTheRun()
        {
            // A rewarded ad is ready, whatever the tests before did with theirs.
            MaxSdk.LoadRewardedAd("HERE_GOES_YOUR_ANDROID_MAX_REWARDED_AD_UNIT_ID");
            Scenes.Register();
            SceneManager.LoadScene("Game");
            // The touch and release start the run, and the 70 frames on each side give the TV time
            // to come in before its state is read.
            Program.Play(new[] { "frames 70", "touch 540 900", "frames 1", "release", "frames 70" });
            Assert.Equal(GoldLevelTV.TVState.AwaitingClick, GoldLevelTV.Instance.State);
            // Setting the state directly stands for the end of the run without playing the level
            // out.
            GameController.Instance.SetState(GameState.GameWin);
            Assert.Equal(GoldLevelTV.TVState.Cancelled, GoldLevelTV.Instance.State);
            Assert.False(SceneObjects.Find("GoldLevelTV/Content").activeSelf);
            // A tap where it stood does nothing.
            Program.Play(new[] { "touch 743 1141", "frames 1", "release", "frames 5" });
            Assert.Equal(GoldLevelTV.TVState.Cancelled, GoldLevelTV.Instance.State);
        }
    }
}
