/*
 * Tests of the ad flow around MAXHandler, run against the game's host. The constructor sends
 * console output to a StringWriter, registers the scenes, loads "Game" and plays two frames, so
 * every test starts in a running scene and can search the log. Some tests drive the engine in the
 * same process with Program.Play commands such as "frames N" and "ad fail"; others call
 * HostProcess.Run with prepared save data and an input script and check the text it returns.
 * Handlers added to the static MaxSdkCallbacks events are removed in a finally block, so no count
 * carries over into another test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Host;
using LionStudios.Suite.Ads;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class AdsTests
    {
        private readonly StringWriter log = new StringWriter();

        public AdsTests()
        {
            // Debug writes each line to Console, so from here on every log line of the game
            // collects in log, and the Contains checks read it. The redirection applies to the
            // whole process.
            Console.SetOut(this.log);
            Scenes.Register();
            SceneManager.LoadScene("Game");
            // Two frames let the newly loaded scene run its start-up before a test calls into
            // MAXHandler.
            Program.Play(new[] { "frames 2" });
        }

        [Fact]
        public void RewardedAdRewardsAndHidesThenReloadsAndAFailedShowIsReported()
        {
            MAXHandler ads = MAXHandler.Instance;
            int rewards = 0;
            int hidden = 0;
            int failed = 0;
            // The handlers only count calls, so the asserts can check exactly how many of each
            // event arrived.
            Action<string, MaxSdkBase.Reward, MaxSdkBase.AdInfo> onReward = (unit, reward, info) => rewards++;
            Action<string, MaxSdkBase.AdInfo> onHidden = (unit, info) => hidden++;
            Action<string, MaxSdkBase.ErrorInfo, MaxSdkBase.AdInfo> onFailed = (unit, error, info) => failed++;
            MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent += onReward;
            MaxSdkCallbacks.Rewarded.OnAdHiddenEvent += onHidden;
            MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent += onFailed;
            try
            {
                Assert.True(ads.CanShowAd(LionAdType.Rewarded, 1));
                ads.ShowAd(LionAdType.Rewarded, "test");
                // The rewarded ad was used up by the show, so none is ready right after it.
                Assert.False(ads.IsAdReady(LionAdType.Rewarded));
                // The reward and hidden callbacks come within these three frames, exactly once
                // each.
                Program.Play(new[] { "frames 3" });
                Assert.Equal((1, 1), (rewards, hidden));
                // Only an interstitial that closes tells the listeners so.
                Assert.DoesNotContain("interstitial ad closed", this.log.ToString());

                // Not ready: showing loads one instead; the next show fails.
                ads.ShowAd(LionAdType.Rewarded, "test");
                Program.Play(new[] { "frames 1", "ad fail" });
                Assert.True(ads.IsAdReady(LionAdType.Rewarded));
                ads.ShowAd(LionAdType.Rewarded, "test");
                Program.Play(new[] { "frames 3" });
                // The failed show adds neither a reward nor a hidden event; only the failure count
                // moves from 0 to 1.
                Assert.Equal((1, 1, 1), (rewards, hidden, failed));
            }
            finally
            {
                MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent -= onReward;
                MaxSdkCallbacks.Rewarded.OnAdHiddenEvent -= onHidden;
                MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent -= onFailed;
            }
        }

        [Fact]
        public void InterstitialTellsItClosedWhenHiddenWithItsPlacement()
        {
            MAXHandler.Instance.ShowAd(LionAdType.Interstitial, "level end", 3);
            Program.Play(new[] { "frames 2" });
            // Two frames are not yet enough for the close message.
            Assert.DoesNotContain("interstitial ad closed", this.log.ToString());
            Program.Play(new[] { "frames 1" });
            // The close line carries the placement string and the level number given to ShowAd.
            Assert.Contains("Log: LionEvents: interstitial ad closed (placement 'level end', level 3)", this.log.ToString());
        }

        [Fact]
        public void IosGetsTheIosAdUnitsAndThePrivacyLinksComeFromTheConsentPlatform()
        {
            Environment.SetEnvironmentVariable("GAME_PLATFORM", "IPhonePlayer");
            try
            {
                // Application.platform reads GAME_PLATFORM on every access, so the iOS unit is
                // used for this call. The log line checked below was already written before the
                // variable is cleared.
                MAXHandler.Instance.ShowAd(LionAdType.Interstitial);
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_PLATFORM", null);
            }
            Assert.Contains("Log: MaxSdk: load HERE_GOES_YOUR_IOS_MAX_INTERSTITIAL_AD_UNIT_ID", this.log.ToString());
            Assert.Equal("https://privacy.example/privacy-policy", MAXHandler.Instance.GetPrivacyLinks()[0]);
        }

        [Fact]
        public void AFailedShowEndsAsAnAdClosedWithoutItsRewardSoEachScreenGoesOnAndOnlyTheAdShownForAnUpgradeGrantsIt()
        {
            Dictionary<string, string> intro = HostProcess.SaveData(("PlayerPrefs.json", "{\"Money\": 250}"));
            // The script's output is split on the screen marker into parts 0, 1 and 2, one for
            // each upgrade screen.
            string[] upgrades = HostProcess.Run(intro, "Game", HostProcess.Input("ad-fail-upgrade.txt")).Split("--- screen ---");
            Assert.Contains("Log: MAXHandler: rewarded ad failed to display = the ad could not be shown\nLog: Adjust: event rv_show_failed ad=upgrade", upgrades[0]);
            // Not blocked after the failure, nor by a press with no ad ready; the ad then shown buys the level once.
            Assert.DoesNotContain("AdLoadBlocker", upgrades[1]);
            Assert.DoesNotContain("AdLoadBlocker", upgrades[2]);
            Assert.DoesNotContain("Upgrade:", upgrades[0] + upgrades[1]);
            // Exactly one match is expected, so the level is bought only once.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(upgrades[2], "Upgrade: OfflineEarnings bought with an ad"));

            Dictionary<string, string> finish = HostProcess.SaveData(("PlayerPrefs.json", "{\"CurrentLevelID\": 3, \"Money\": 40}"));
            string meter = HostProcess.Run(finish, "Game", HostProcess.Input("ad-fail-meter.txt"));
            Assert.Contains("Log: Rewarded Ad Skipped", meter);
            // The reward is skipped, yet the level still goes from 3 to 4 in the saved
            // PlayerPrefs.
            Assert.DoesNotContain("Money: 300", meter);
            Assert.Contains("\"CurrentLevelID\": 4", File.ReadAllText(Path.Combine(finish["GAME_DATA_DIR"], "PlayerPrefs.json")));

            string tv = HostProcess.Run(HostProcess.SaveData(), "Game", HostProcess.Input("ad-fail-tv.txt"));
            // Only the output after the first failed show is checked.
            Assert.DoesNotContain("GoldLevelTV/Content", tv.Split("rv_show_failed")[1]);

            string pass = HostProcess.Run(HostProcess.SaveData(("PlayerPrefs.json", "{\"CurrentLevelID\": 2}")), "Game", HostProcess.Input("ad-fail-pass.txt"));
            // The level in the close line is empty for this placement.
            Assert.Contains("Log: MAXHandler: interstitial ad failed to display = the ad could not be shown\nLog: LionEvents: interstitial ad closed (placement 'EndOfLevelDefeat', level )\nFail: retry", pass);
        }

        [Fact]
        public void WithAdsRemovedNoBannerShowsAndPassStillRetriesTheLevel()
        {
            // NoAds set to 1 in the save should remove both the banner and every ad show.
            string output = HostProcess.Run(HostProcess.SaveData(("PlayerPrefs.json", "{\"CurrentLevelID\": 2, \"NoAds\": 1}")), "Game", HostProcess.Input("lose-pass.txt"));
            Assert.DoesNotContain("banner HERE_GOES_YOUR_ANDROID_BANNER_AD_UNIT_ID shown", output);
            Assert.DoesNotContain("MaxSdk: show", output);
            Assert.Contains("Fail: revive skipped\nLog: Adjust: event retry_skipped\nFail: retry", output);
            // The first intro reaches the analytics handler as the later ones do.
            Assert.Contains("Game state: LevelIntro\nLog: MaxSdk: event level_intro", output.Split("Fail: retry")[0]);
        }

        [Fact]
        public void ConsentPromptHelperStartsFacebookWhenTheAdSdkHasAConsentPlatform()
        {
            // Show alone is expected to initialize Facebook, as logged.
            GDPRHelper.Instance.Show();
            Assert.Contains("Log: Facebook: initialized", this.log.ToString());
        }
    }
}
