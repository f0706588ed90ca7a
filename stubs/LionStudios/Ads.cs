// Stand-in for the LionStudios suite's ads layer: ad types, the provider interface and the ad events (each call is logged).
using System;
using UnityEngine;

namespace LionStudios.Suite.Ads
{
    public enum LionAdType
    {
        Banner,
        Interstitial,
        Rewarded,
    }

    [Flags]
    public enum LionAdTypeFlag
    {
        Interstitial = 1,
        Rewarded = 2,
        Banner = 4,
    }

    public interface ILionAdProvider
    {
        void LoadAds(LionAdTypeFlag adType);
    }

    public class LionAdMetaData
    {
        public string placement;
        public string level;
    }

    public static class LionEvents
    {
        public static void CallInterstitialAdClosed(LionAdMetaData metaData)
        {
            Debug.Log($"LionEvents: interstitial ad closed (placement '{metaData.placement}', level {metaData.level})");
        }
    }
}
