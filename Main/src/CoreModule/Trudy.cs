using System;
using LionStudios.Suite.Ads;
using LionStudios.Suite.Analytics;

namespace Main.CoreModule
{
    /// <summary>
    /// The game's end of the ads: a reward granted, then the rewarded ad closed; an interstitial closed.
    /// </summary>
    public static class Trudy
    {
        public static Action RewardedAdCompleted;
        public static Action RewardedAdHidden;
        public static Action InterstitialAdHidden;

        /// <summary>
        /// The save data is read at start, before any screen asks.
        /// </summary>
        public static bool IsStorageDeserialized => true;

        public static bool HasRewardedAd()
        {
            return MAXHandler.Instance.IsAdReady(LionAdType.Rewarded);
        }

        public static void RequestAndShowAds(AdAnalyticSenderCause cause)
        {
            MAXHandler.Instance.ShowAd(LionAdType.Rewarded, cause.ToString());
        }

        /// <summary>
        /// Shows an interstitial; when none will show (ads removed, none ready), the listeners hear
        /// it closed at once, so a screen waiting for it goes on.
        /// </summary>
        public static void ForceInterstitialAd(AdAnalyticSenderCause cause)
        {
            bool willShow = !Main.PurchaseModule.PurchaseModule.Instance.AdsRemoved && MAXHandler.Instance.IsAdReady(LionAdType.Interstitial);
            MAXHandler.Instance.ShowAd(LionAdType.Interstitial, cause.ToString());
            if (!willShow)
            {
                InterstitialAdHidden?.Invoke();
            }
        }

        static Trudy()
        {
            MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent += (adUnitId, reward, adInfo) => RewardedAdCompleted?.Invoke();
            MaxSdkCallbacks.Rewarded.OnAdHiddenEvent += (adUnitId, adInfo) => RewardedAdHidden?.Invoke();
            MaxSdkCallbacks.Interstitial.OnAdHiddenEvent += (adUnitId, adInfo) => InterstitialAdHidden?.Invoke();
        }
    }
}
