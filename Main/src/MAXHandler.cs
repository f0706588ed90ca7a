/*
 * Connects the AppLovin MAX SDK to the Lion suite's SDK, settings and ad-provider interfaces.
 * OnInitialize attaches the ad callbacks and starts the SDK. LoadAds waits for the SDK's
 * initialized event before loading anything. ShowAd either shows a ready ad or asks MAX to load
 * one. The shared callback handlers tell formats apart only by comparing the ad unit id with the
 * current platform's ids. Placement data from a show is kept in fields so later hidden or failed
 * callbacks can report it, and show timestamps drive a six-second load cool-down.
 */
using LionStudios.Suite.Communication;
using System;
using System.Collections.Generic;
using LionStudios.Suite.Ads;
using LionStudios.Suite.Core;
using MoreMountains.NiceVibrations;
using UnityEngine;
using Main.CoreModule;

public class MAXHandler : ILionSdk, ILionSettingsProvider, ILionAdProvider
{
    /// <summary>
    /// The suite edits these settings and hands them back through ApplySettings. Every ad unit has
    /// both an Android and an iOS id, and the running platform picks one each time it is used.
    /// </summary>
    [LabelOverride("AppLovin MAX")]
    public class ApplovinMaxSettings : ILionSettingsInfo
    {
        /// <summary>
        /// Passed to MaxSdk.SetSdkKey in OnInitialize, so it must hold the right key before the
        /// suite initializes this handler.
        /// </summary>
        [Header("SDK Key")]
        public string sdkKey = "HERE_GOES_YOUR_MAX_SDK_KEY";
        /// <summary>
        /// When rewardedAdsDisabled is true, LoadAds skips rewarded loading and instead sets the
        /// user's rewarded targeting eligibility to UNKNOWN.
        /// </summary>
        [Header("Rewarded Ads")]
        public bool rewardedAdsDisabled = false;
        public string rewardedAdUnitIdAndroid = "HERE_GOES_YOUR_ANDROID_MAX_REWARDED_AD_UNIT_ID";
        public string rewardedAdUnitIdIos = "HERE_GOES_YOUR_IOS_MAX_REWARDED_AD_UNIT_ID";
        
        [Header("Interstitials")]
        public bool interstitialsDisabled;
        public string interstitialAdUnitIdAndroid = "HERE_GOES_YOUR_ANDROID_MAX_INTERSTITIAL_AD_UNIT_ID";
        public string interstitialAdUnitIdIos = "HERE_GOES_YOUR_IOS_MAX_INTERSTITIAL_AD_UNIT_ID";
        
        [Header("Banners")]
        public string bannerAdUnitIdAndroid = "HERE_GOES_YOUR_ANDROID_BANNER_AD_UNIT_ID";
        public string bannerAdUnitIdIos = "HERE_GOES_YOUR_IOS_BANNER_AD_UNIT_ID";
        [Header("Cross Promo")]
        public string crossPromoAdUnitIdAndroid = "HERE_GOES_YOUR_ANDROID_CROSS_PROMO_AD_UNIT_ID";
        public string crossPromoAdUnitIdIos = "HERE_GOES_YOUR_IOS_CROSS_PROMO_AD_UNIT_ID";
        
        /// <summary>
        /// Applied with SetBannerBackgroundColor each time LoadBannerAd creates the banner.
        /// </summary>
        [Header("Optional Settings")]
        public Color bannerBackgroundColor = Color.black;
    }
    
    /// <summary>
    /// Raised from OnMaxInitialized through ?. so it may be left null.
    /// </summary>
    public static Action Initialized;
    /// <summary>
    /// Set in OnInitialize, so it stays null until the suite initializes this handler.
    /// </summary>
    public static MAXHandler Instance { get; private set; }

    /// <summary>
    /// Static, so every instance reads the same settings; it holds the defaults until ApplySettings
    /// receives an ApplovinMaxSettings.
    /// </summary>
    private static ApplovinMaxSettings _settings = new ApplovinMaxSettings();

    /// <summary>
    /// Set to true when the first load of that format either succeeds or fails, so it means an
    /// answer came back, not that an ad is ready.
    /// </summary>
    public bool FirstInterstitialLoadRequestProcessed { get; private set; }
    public bool FirstRewardedAdLoadRequestProcessed { get; private set; }
    
    public int Priority => (int) LionStudiosSuite.LionSdkPriority.MAX;

    private bool gdprRequired;
    /// <summary>
    /// The iOS ad unit ids on iOS, the Android ones everywhere else.
    /// </summary>
    private static bool IsIos => Application.platform == RuntimePlatform.IPhonePlayer;
    private string InterstitialAdUnit => IsIos ? _settings.interstitialAdUnitIdIos : _settings.interstitialAdUnitIdAndroid;
    private string RewardedAdUnit => IsIos ? _settings.rewardedAdUnitIdIos : _settings.rewardedAdUnitIdAndroid;
    private string BannerAdUnit => IsIos ? _settings.bannerAdUnitIdIos : _settings.bannerAdUnitIdAndroid;
    private string CrossPromoAdUnit => IsIos ? _settings.crossPromoAdUnitIdIos : _settings.crossPromoAdUnitIdAndroid;

    // No ad has been shown yet, so the first loads are not held back by the cool-down.
    private float lastInterstitialTimeStamp = float.NegativeInfinity;
    private float lastRewardedTimeStamp = float.NegativeInfinity;
    /// <summary>
    /// Kept after the show so OnInterstitialHidden can report the placement and level; it stays set
    /// until the next interstitial show replaces it.
    /// </summary>
    private LionAdMetaData shownInterstitial;
    /// <summary>
    /// Read by OnAdDisplayFailed to label the show-failed event with the placement that ShowAd was
    /// given.
    /// </summary>
    private string shownRewardedPlacement;
    
    public void ApplySettings(ILionSettingsInfo newSettings)
    {
        // Settings of any other type are ignored and the current ones are kept.
        if (newSettings is ApplovinMaxSettings settings)
        {
            _settings = settings;
        }
    }
    
    public ILionSettingsInfo GetSettings()
    {
        return _settings;
    }

    public bool IsInitialized() { return true;}

    private void OnMaxInitialized(MaxSdkBase.SdkConfiguration sdkConfiguration)
    {
        Debug.Log("MAX - OnSdkInitializedEvent");
        Initialized?.Invoke();
    }
    
    /// <summary>
    /// Interstitial, rewarded and banner callbacks share the same load handlers, which tell the
    /// formats apart by ad unit id. Rewarded ads get no hidden handler here, and banners get only
    /// load events.
    /// </summary>
    public void OnInitialize(LionCoreContext ctx)
    { 
        Instance = this;

        MaxSdkCallbacks.Interstitial.OnAdLoadedEvent += OnAdLoaded;
        MaxSdkCallbacks.Interstitial.OnAdLoadFailedEvent += OnAdLoadFail;
        MaxSdkCallbacks.Interstitial.OnAdDisplayedEvent += OnAdDisplayed;
        MaxSdkCallbacks.Interstitial.OnAdDisplayFailedEvent += OnAdDisplayFailed;
        MaxSdkCallbacks.Interstitial.OnAdHiddenEvent += OnInterstitialHidden;

        MaxSdkCallbacks.Rewarded.OnAdLoadedEvent += OnAdLoaded;
        MaxSdkCallbacks.Rewarded.OnAdLoadFailedEvent += OnAdLoadFail;
        MaxSdkCallbacks.Rewarded.OnAdDisplayedEvent += OnAdDisplayed;
        MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent += OnAdDisplayFailed;

        MaxSdkCallbacks.Banner.OnAdLoadedEvent += OnAdLoaded;
        MaxSdkCallbacks.Banner.OnAdLoadFailedEvent += OnAdLoadFail;

        // Subscribed before InitializeSdk, so Initialized fires even when the SDK is up at once.
        MaxSdkCallbacks.OnSdkInitializedEvent += OnMaxInitialized;
        // Reads the key from the current settings, so ApplySettings has to run before this call
        // for a new key to take effect.
        MaxSdk.SetSdkKey(_settings.sdkKey);
        MaxSdk.InitializeSdk() ;
    }

    public void OnPostInitialize(LionCoreContext ctx)
    {
        
    }

    public void OnPreInitialize(LionCoreContext ctx)
    {
    }

    public string[] GetPrivacyLinks()
    {
        // The links are read from the CMP service once and cached; later calls reuse them even if
        // the service's info changes.
        if (_privacyLinks == null)
        {
            var privacyData = MaxSdk.CmpService.PrivacyPolicyInfo;
            _privacyLinks = new Dictionary<string, string>
            {
                {"privacyPolicy", privacyData.PrivacyPolicy},
                {"moreInfo", privacyData.PartnersUrl},
                {"cookiePolicy", privacyData.CookiePolicy},
                {"instructions", privacyData.IabInstructionsUrl}
            };
        }

        // Builds a new array on each call, always in the order privacy policy, partners, cookie
        // policy, IAB instructions, so callers can index it by position.
        return new[]
        {
            _privacyLinks["privacyPolicy"],
            _privacyLinks["moreInfo"],
            _privacyLinks["cookiePolicy"],
            _privacyLinks["instructions"]
        };
    }

    private Dictionary<string, string> _privacyLinks;

    #region Ads

    private void OnAdLoaded(string adUnit, MaxSdkBase.AdInfo adInfo)
    {
        // Checked before the switch, so if the cross promo id equals another format's id, the
        // event is logged as cross promo and no flag is set.
        if (adUnit == CrossPromoAdUnit)
        {
            Debug.Log($"{nameof(MAXHandler)}: cross promo ad loaded successfully");
            return;
        }

        // Each guard compares with the current platform's id, and the first match wins; an id that
        // matches none is ignored.
        switch (adUnit)
        {
            case var _ when adUnit == InterstitialAdUnit:
                FirstInterstitialLoadRequestProcessed = true;
                Debug.Log($"{nameof(MAXHandler)}: interstitial ad loaded successfully");
                break;
            
            case var _ when adUnit == RewardedAdUnit:
                FirstRewardedAdLoadRequestProcessed = true;
                Debug.Log($"{nameof(MAXHandler)}: rewarded ad loaded successfully");
                break;
            
            case var _ when adUnit == BannerAdUnit:
                Debug.Log($"{nameof(MAXHandler)}: banner ad loaded successfully");
                break;
        }
    }

    private void OnAdLoadFail(string adUnit, MaxSdkBase.ErrorInfo errorInfo)
    {
        if (adUnit == CrossPromoAdUnit)
        {
            Debug.Log($"{nameof(MAXHandler)}: cross promo ad failed to load");
            return;
        }

        switch (adUnit)
        {
            // A failure still marks the first request as processed, so code that waits on the flag
            // is not left waiting for a success.
            case var _ when adUnit == InterstitialAdUnit:
                FirstInterstitialLoadRequestProcessed = true;
                Debug.Log($"{nameof(MAXHandler)}: interstitial ad failed to load = {errorInfo.Message}");
                break;
            
            case var _ when adUnit == RewardedAdUnit:
                FirstRewardedAdLoadRequestProcessed = true;
                Debug.Log($"{nameof(MAXHandler)}: rewarded ad failed to load = {errorInfo.Message}");
                break;

            case var _ when adUnit == BannerAdUnit:
                Debug.Log($"{nameof(MAXHandler)}: banner ad failed to load");
                break;
        }
    }
    
    private void OnAdDisplayed(string adUnit, MaxSdkBase.AdInfo adInfo)
    {
        switch (adUnit)
        {
            case var _ when adUnit == InterstitialAdUnit:
                gdprRequired = false;
                Debug.Log($"{nameof(MAXHandler)}: interstitial ad displayed");
                break;
            
            case var _ when adUnit == RewardedAdUnit:
                Debug.Log($"{nameof(MAXHandler)}: rewarded ad displayed");
                break;
        }
    }
    
    /// <summary>
    /// A show that fails ends as a close with no reward, so nothing waits for it.
    /// </summary>
    private void OnAdDisplayFailed(string adUnit, MaxSdkBase.ErrorInfo errorInfo, MaxSdkBase.AdInfo adInfo)
    {
        switch (adUnit)
        {
            case var _ when adUnit == InterstitialAdUnit:
                Debug.Log($"{nameof(MAXHandler)}: interstitial ad failed to display = {errorInfo.Message}");
                // Going through OnInterstitialHidden raises the same close event as a normal hide,
                // with the stored placement metadata.
                OnInterstitialHidden(adUnit, adInfo);
                Trudy.InterstitialAdHidden?.Invoke();
                break;
            
            case var _ when adUnit == RewardedAdUnit:
                Debug.Log($"{nameof(MAXHandler)}: rewarded ad failed to display = {errorInfo.Message}");
                // Uses the placement stored by ShowAd, since this callback carries no placement of
                // its own.
                LionEventBus<string>.Publish(LionInternalDataKeys.RV_LABELED_SHOW_FAILED, shownRewardedPlacement);
                Trudy.RewardedAdHidden?.Invoke();
                break;
        }
    }

    private void OnInterstitialHidden(string adUnit, MaxSdkBase.AdInfo adInfo)
    {
        // If no interstitial was shown through ShowAd, the event gets empty metadata rather than
        // null.
        LionEvents.CallInterstitialAdClosed(shownInterstitial ?? new LionAdMetaData());
    }
    
    public void LoadAds(LionAdTypeFlag adType)
    {
        // Loading waits for the SDK's initialized event, and each call adds one more handler. The
        // flags can be combined: for example, Interstitial | Banner loads both.
        MaxSdkCallbacks.OnSdkInitializedEvent += sdkConfiguration =>
        {
            if ((adType & LionAdTypeFlag.Interstitial) != 0)
            {
                LoadInterstitialAd();
            }
            
            // Rewarded ads load only when MAX reports the user's eligibility as YES; UNKNOWN or NO
            // skips them.
            if ((adType & LionAdTypeFlag.Rewarded) != 0 && MaxSdk.IsUserRewardedTargetingEligible() == MaxSdk.YesNoUnknown.YES)
            {
                if (_settings.rewardedAdsDisabled)
                {
                    MaxSdk.SetUserRewardedTargetingEligible(MaxSdk.YesNoUnknown.UNKNOWN);
                }
                else
                {
                    LoadRewardedAd();
                }
            }
            
            if ((adType & LionAdTypeFlag.Banner) != 0)
            {
                LoadBannerAd();
            }
        };
    }

    private void LoadBannerAd()
    {
        var adUnit = BannerAdUnit;
        // The banner is created at bottom centre and shown as soon as it is created, unless the
        // ads are removed.
        MaxSdk.CreateBanner(adUnit, MaxSdkBase.BannerPosition.BottomCenter);

        MaxSdk.SetBannerBackgroundColor(adUnit, _settings.bannerBackgroundColor);

        // Show banner at start
        if (!Main.PurchaseModule.PurchaseModule.Instance.AdsRemoved)
            MaxSdk.ShowBanner(adUnit);
    }

    private void LoadInterstitialAd()
    {
        // Skips when an ad is already ready or the last show was six seconds ago or less. For
        // example, a show at 100 s blocks a load at 104 s (4 ≤ 6) but not one at 107 s.
        if (IsAdReady(LionAdType.Interstitial) || (Time.realtimeSinceStartup - lastInterstitialTimeStamp) <= 6)
            return;

        MaxSdk.LoadInterstitial(InterstitialAdUnit);
    }

    private void LoadRewardedAd()
    {
        // Uses the same ready check and six-second cool-down as interstitials, timed from the last
        // rewarded show.
        if (IsAdReady(LionAdType.Rewarded) || (Time.realtimeSinceStartup - lastRewardedTimeStamp) <= 6)
            return;

        MaxSdk.LoadRewardedAd(RewardedAdUnit);
    }

    public void ShowAd(LionAdType adType, string placement = "", int? level = null, 
        Dictionary<string, object> additionalData = null)
    {
        // With the ads removed, only the rewarded ads the player asks for still show.
        if (adType != LionAdType.Rewarded && Main.PurchaseModule.PurchaseModule.Instance.AdsRemoved)
            return;
        // Banners always count as ready, so a banner request always goes to ShowBanner.
        if (IsAdReady(adType))
        {
            switch (adType)
            {
                case LionAdType.Banner:
                    MaxSdk.ShowBanner(BannerAdUnit);
                    break;
                
                case LionAdType.Interstitial:
                    // Listeners are told the interstitial closed when the SDK hides it.
                    shownInterstitial = new LionAdMetaData {placement = placement, level = level?.ToString()};
                    MaxSdk.ShowInterstitial(InterstitialAdUnit);
                    // The timestamp is taken after the show call and starts the cool-down that
                    // LoadInterstitialAd checks.
                    lastInterstitialTimeStamp = Time.realtimeSinceStartup;
                    break;
                
                case LionAdType.Rewarded:
                    shownRewardedPlacement = placement;
                    // The show event is published before the SDK call, and a later display failure
                    // is paired with it through shownRewardedPlacement.
                    LionEventBus<string>.Publish(LionInternalDataKeys.RV_LABELED_SHOW, placement);
                    MaxSdk.ShowRewardedAd(RewardedAdUnit);
                    lastRewardedTimeStamp = Time.realtimeSinceStartup;
                    break;
            }
        }
        else
        {
            // Nothing is shown on this path, so the caller has to call ShowAd again once the ad
            // has loaded. These loads skip the ready check and cool-down that LoadInterstitialAd
            // and LoadRewardedAd apply.
            switch (adType)
            {
                case LionAdType.Banner:
                    LoadBannerAd();
                    break;
                case LionAdType.Interstitial:
                    MaxSdk.LoadInterstitial(InterstitialAdUnit);
                    break;
                
                case LionAdType.Rewarded:
                    MaxSdk.LoadRewardedAd(RewardedAdUnit);
                    break;
            }
        }
    }

    public bool CanShowAd(LionAdType adType, int level)
    {
        // The level is ignored; readiness alone decides.
        return IsAdReady(adType);
    }


    public void HideAd(LionAdType adType, string placement = "", int? level = null,
        Dictionary<string, object> additionalData = null)
    {
        // Banners are always ready, so a banner hide always reaches HideBanner.
        if (IsAdReady(adType))
        {
            switch (adType)
            {
                case LionAdType.Banner:
                    MaxSdk.HideBanner(BannerAdUnit);
                    break;
                
                case LionAdType.Interstitial:
                    MaxSdk.HideInterstitial(InterstitialAdUnit);
                    break;
                
                case LionAdType.Rewarded:
                    MaxSdk.HideRewardedAd(RewardedAdUnit);
                    break;
            }
        }
        else if (adType == LionAdType.Interstitial)
        {
            // When no interstitial is ready to hide, listeners are still told it closed.
            LionEvents.CallInterstitialAdClosed(new LionAdMetaData { placement = placement, level = level?.ToString()});
        }
    }
    
    /// <summary>
    /// Banners report ready without asking MAX, and any ad type not listed returns false.
    /// </summary>
    public bool IsAdReady(LionAdType adType)
    {
        switch (adType)
        {
            case LionAdType.Banner:
                return true;
            
            case LionAdType.Interstitial:
                return MaxSdk.IsInterstitialReady(InterstitialAdUnit);
            
            case LionAdType.Rewarded:
                return MaxSdk.IsRewardedAdReady(RewardedAdUnit);
        }

        return false;
    }

    #endregion
}
