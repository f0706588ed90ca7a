using System;
using LionStudios.Suite.Ads;
using Main.CoreModule;

namespace Main.AdsModule
{
    /// <summary>
    /// Shows a rewarded ad and tells the caller, once the ad closes, whether it rewarded.
    /// </summary>
    public class LionAdsManager
    {
        public static LionAdsManager Instance { get; } = new LionAdsManager();

        /// <summary>
        /// Raised as each rewarded ad closes.
        /// </summary>
        public event Action AdCallbackReceived;

        /// <summary>
        /// With no ad ready, ShowAd only loads one: the caller hears at once that nothing rewarded,
        /// and no later ad answers for this one.
        /// </summary>
        public void ShowRewardedAd(Action<bool> success)
        {
            if (!MAXHandler.Instance.IsAdReady(LionAdType.Rewarded))
            {
                MAXHandler.Instance.ShowAd(LionAdType.Rewarded);
                success(false);
                AdCallbackReceived?.Invoke();
                return;
            }
            bool rewarded = false;
            Action onRewarded = () => rewarded = true;
            Action onClosed = null;
            onClosed = () =>
            {
                Trudy.RewardedAdCompleted -= onRewarded;
                Trudy.RewardedAdHidden -= onClosed;
                success(rewarded);
                AdCallbackReceived?.Invoke();
            };
            Trudy.RewardedAdCompleted += onRewarded;
            Trudy.RewardedAdHidden += onClosed;
            MAXHandler.Instance.ShowAd(LionAdType.Rewarded);
        }
    }
}
