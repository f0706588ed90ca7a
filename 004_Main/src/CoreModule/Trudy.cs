using System;

namespace Main.CoreModule
{
    /// <summary>
    /// The game's end of the ads: a reward granted, then the rewarded ad closed; an interstitial closed.
    /// </summary>
    public static class Trudy
    {
        public static Action startListeningToAds;
        public static Action endListeningToAds;
        public static Action StopListeningToInterstitialAds;

        /// <summary>
        /// The save data is read at start, before any screen asks.
        /// </summary>
        public static bool IsStorageDeserialized => true;

        static Trudy()
        {
            MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent += (adUnitId, reward, adInfo) => startListeningToAds?.Invoke();
            MaxSdkCallbacks.Rewarded.OnAdHiddenEvent += (adUnitId, adInfo) => endListeningToAds?.Invoke();
            MaxSdkCallbacks.Interstitial.OnAdHiddenEvent += (adUnitId, adInfo) => StopListeningToInterstitialAds?.Invoke();
        }
    }
}
