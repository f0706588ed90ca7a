using System;
using LionStudios.Suite.Communication;

namespace Main.AdsModule
{
    /// <summary>
    /// News of the ads: the no-ads purchase and the labelled rewarded ads.
    /// </summary>
    public class FenbeMexLogManager
    {
        public static FenbeMexLogManager Instance { get; } = new FenbeMexLogManager();

        public Action NoAdsBought;

        /// <summary>
        /// The player asked for the labelled rewarded ad.
        /// </summary>
        public void LogRewardedAdStarted(string source)
        {
            LionEventBus<string>.Publish(LionInternalDataKeys.RV_LABELED_CLICKED, source);
        }

        /// <summary>
        /// The labelled rewarded ad ended with its reward.
        /// </summary>
        public void LogRewardedAdFinished(string source)
        {
            LionEventBus<string>.Publish(LionInternalDataKeys.RV_LABELED_ENDED, source);
        }
    }
}
