using System;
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
            Console.SetOut(this.log);
            Scenes.Register();
            SceneManager.LoadScene("Game");
            Program.Play(new[] { "frames 2" });
        }

        [Fact]
        public void RewardedAdRewardsAndHidesThenReloadsAndAFailedShowIsReported()
        {
            MAXHandler ads = MAXHandler.Instance;
            int rewards = 0;
            int hidden = 0;
            int failed = 0;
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
                Assert.False(ads.IsAdReady(LionAdType.Rewarded));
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
            Assert.DoesNotContain("interstitial ad closed", this.log.ToString());
            Program.Play(new[] { "frames 1" });
            Assert.Contains("Log: LionEvents: interstitial ad closed (placement 'level end', level 3)", this.log.ToString());
        }

        [Fact]
        public void IosGetsTheIosAdUnitsAndThePrivacyLinksComeFromTheConsentPlatform()
        {
            Environment.SetEnvironmentVariable("GAME_PLATFORM", "IPhonePlayer");
            try
            {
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
        public void ConsentPromptHelperStartsFacebookWhenTheAdSdkHasAConsentPlatform()
        {
            GDPRHelper.Instance.Show();
            Assert.Contains("Log: Facebook: initialized", this.log.ToString());
        }
    }
}
