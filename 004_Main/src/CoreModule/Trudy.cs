using System;

namespace Main.CoreModule
{
    /// <summary>
    /// The game's end of the rewarded ads: a reward granted, then the ad closed.
    /// </summary>
    public static class Trudy
    {
        public static Action startListeningToAds;
        public static Action endListeningToAds;

        static Trudy()
        {
            MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent += (adUnitId, reward, adInfo) => startListeningToAds?.Invoke();
            MaxSdkCallbacks.Rewarded.OnAdHiddenEvent += (adUnitId, adInfo) => endListeningToAds?.Invoke();
        }
    }
}
