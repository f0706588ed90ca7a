// Stand-in for the AppLovin MAX SDK: no network. An ad is ready the frame after it is loaded; a shown ad raises
// displayed (and, for a rewarded ad, the reward) and hidden on the following frames; each call is logged.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MaxSdkBase
{
    public class SdkConfiguration
    {
    }

    public class AdInfo
    {
    }

    public class Reward
    {
    }

    public class ErrorInfo
    {
        public ErrorInfo(string message)
        {
            this.Message = message;
        }

        public string Message { get; }
    }

    public enum BannerPosition
    {
        BottomCenter,
    }
}

public class MaxSdk : MaxSdkBase
{
    private static readonly HashSet<string> ready = new HashSet<string>();
    private static YesNoUnknown rewardedTargeting = YesNoUnknown.YES;
    private static bool failNextShow;

    public enum YesNoUnknown
    {
        YES,
        NO,
        UNKNOWN,
    }

    /// <summary>The consent platform the SDK is set up with.</summary>
    public static class CmpService
    {
        /// <summary>
        /// Fixed at true here, while the real SDK reports whether a supported consent platform is
        /// integrated.
        /// </summary>
        public static bool HasSupportedCmp => true;

        public static PolicyInfo PrivacyPolicyInfo => new PolicyInfo();

        public class PolicyInfo
        {
            public string PrivacyPolicy => "https://privacy.example/privacy-policy";

            public string PartnersUrl => "https://privacy.example/partners";

            public string CookiePolicy => "https://privacy.example/cookie-policy";

            public string IabInstructionsUrl => "https://privacy.example/iab-instructions";
        }
    }

    public static void SetSdkKey(string sdkKey)
    {
        Debug.Log("MaxSdk: SDK key " + sdkKey);
    }

    /// <summary>Nothing to wait for here: the SDK is initialized at once.</summary>
    public static void InitializeSdk()
    {
        // OnSdkInitializedEvent is raised synchronously, before InitializeSdk returns, whereas the
        // real SDK initializes asynchronously and raises it later.
        Debug.Log("MaxSdk: initialized");
        MaxSdkCallbacks.RaiseSdkInitialized();
    }

    public static YesNoUnknown IsUserRewardedTargetingEligible() => rewardedTargeting;

    public static void SetUserRewardedTargetingEligible(YesNoUnknown value)
    {
        rewardedTargeting = value;
    }

    /// <summary>
    /// Banner calls only log: no banner view is made or drawn, and the Banner callbacks are never
    /// raised here.
    /// </summary>
    public static void CreateBanner(string adUnitId, BannerPosition position)
    {
        Debug.Log($"MaxSdk: banner {adUnitId} created at {position}");
    }

    public static void SetBannerBackgroundColor(string adUnitId, Color color)
    {
        Debug.Log($"MaxSdk: banner {adUnitId} background {color}");
    }

    public static void ShowBanner(string adUnitId)
    {
        Debug.Log($"MaxSdk: banner {adUnitId} shown");
    }

    public static void TrackEvent(string name)
    {
        Debug.Log("MaxSdk: event " + name);
    }

    public static void ShowMediationDebugger()
    {
        Debug.Log("MaxSdk: mediation debugger shown");
    }

    public static void HideBanner(string adUnitId)
    {
        Debug.Log($"MaxSdk: banner {adUnitId} hidden");
    }

    public static void LoadInterstitial(string adUnitId) => Load(adUnitId, MaxSdkCallbacks.Interstitial);

    public static bool IsInterstitialReady(string adUnitId) => ready.Contains(adUnitId);

    public static void ShowInterstitial(string adUnitId) => Show(adUnitId, MaxSdkCallbacks.Interstitial, false);

    public static void HideInterstitial(string adUnitId)
    {
        Debug.Log($"MaxSdk: interstitial {adUnitId} hidden");
    }

    public static void LoadRewardedAd(string adUnitId) => Load(adUnitId, MaxSdkCallbacks.Rewarded);

    public static bool IsRewardedAdReady(string adUnitId) => ready.Contains(adUnitId);

    public static void ShowRewardedAd(string adUnitId) => Show(adUnitId, MaxSdkCallbacks.Rewarded, true);

    public static void HideRewardedAd(string adUnitId)
    {
        Debug.Log($"MaxSdk: rewarded ad {adUnitId} hidden");
    }

    /// <summary>Host ("ad fail"): the next show fails.</summary>
    public static void FailNextShow()
    {
        failNextShow = true;
    }

    /// <summary>
    /// Every load succeeds one frame later, so OnAdLoadFailedEvent is never raised here, unlike the
    /// real SDK, whose loads can fail.
    /// </summary>
    private static void Load(string adUnitId, MaxSdkCallbacks.AdEvents events)
    {
        Debug.Log($"MaxSdk: load {adUnitId}");
        Engine.Later(1, () =>
        {
            ready.Add(adUnitId);
            events.OnAdLoadedEvent?.Invoke(adUnitId, new AdInfo());
        });
    }

    private static void Show(string adUnitId, MaxSdkCallbacks.AdEvents events, bool rewarded)
    {
        Debug.Log($"MaxSdk: show {adUnitId}");
        if (!ready.Remove(adUnitId) || failNextShow)
        {
            failNextShow = false;
            Engine.Later(1, () => events.OnAdDisplayFailedEvent?.Invoke(adUnitId, new ErrorInfo("the ad could not be shown"), new AdInfo()));
            return;
        }
        Engine.Later(1, () => events.OnAdDisplayedEvent?.Invoke(adUnitId, new AdInfo()));
        if (rewarded)
        {
            Engine.Later(2, () => events.OnAdReceivedRewardEvent?.Invoke(adUnitId, new Reward(), new AdInfo()));
        }
        Engine.Later(3, () => events.OnAdHiddenEvent?.Invoke(adUnitId, new AdInfo()));
    }
}

public static class MaxSdkCallbacks
{
    public static readonly AdEvents Interstitial = new AdEvents();
    public static readonly AdEvents Rewarded = new AdEvents();
    public static readonly AdEvents Banner = new AdEvents();

    public static event Action<MaxSdkBase.SdkConfiguration> OnSdkInitializedEvent;

    internal static void RaiseSdkInitialized()
    {
        OnSdkInitializedEvent?.Invoke(new MaxSdkBase.SdkConfiguration());
    }

    public class AdEvents
    {
        public Action<string, MaxSdkBase.AdInfo> OnAdLoadedEvent;
        public Action<string, MaxSdkBase.ErrorInfo> OnAdLoadFailedEvent;
        public Action<string, MaxSdkBase.AdInfo> OnAdDisplayedEvent;
        public Action<string, MaxSdkBase.ErrorInfo, MaxSdkBase.AdInfo> OnAdDisplayFailedEvent;
        public Action<string, MaxSdkBase.Reward, MaxSdkBase.AdInfo> OnAdReceivedRewardEvent;
        public Action<string, MaxSdkBase.AdInfo> OnAdHiddenEvent;
    }
}
