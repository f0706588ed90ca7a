using com.adjust.sdk;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The game's attribution: starts Adjust with LionAdjustSdk's settings and sends it the game's events.
/// </summary>
public static class AdjustEventHandler
{
    private static bool initialized;

    public static void InitializeIfNeeded()
    {
        if (initialized)
        {
            return;
        }
        initialized = true;
        LionAdjustSdk.AdjustSettings settings = (LionAdjustSdk.AdjustSettings)LionAdjustSdk.Instance.GetSettings();
        string appToken = Application.platform == RuntimePlatform.IPhonePlayer ? settings.iOSAppToken : settings.androidAppToken;
        Adjust.start(new AdjustConfig(appToken, settings.environment));
    }

    /// <summary>
    /// Attribution starts once the ad SDK is up.
    /// </summary>
    public static void OnMaxInitialized()
    {
        InitializeIfNeeded();
    }

    public static void OnAdsRemovedNewPurchase(PurchaseEventArgs args)
    {
        Adjust.trackEvent(new AdjustEvent(LionAdjustSdk.Instance.GetRevenueToken()));
    }
}
