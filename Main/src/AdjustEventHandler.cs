/*
 * Sends the game's events to Adjust. InitializeIfNeeded starts the SDK at most once per run, using
 * the platform's app token from LionAdjustSdk's settings, and OnMaxInitialized is one route into
 * it. Each On method maps a game moment to a fixed event token and passes its arguments to Track,
 * which attaches them as string callback parameters.
 */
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
        // The flag is set before Adjust.start, so any later call returns early, including one from
        // OnMaxInitialized, and Adjust.start runs at most once.
        initialized = true;
        LionAdjustSdk.AdjustSettings settings = (LionAdjustSdk.AdjustSettings)LionAdjustSdk.Instance.GetSettings();
        // Only the iPhone player uses the iOS token. Android and every other platform, the Unity
        // editor included, get the Android one.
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
        // Sent as its own event with no callback parameters. The token is whatever GetRevenueToken
        // returns at call time, not a fixed string like the ones Track receives.
        Adjust.trackEvent(new AdjustEvent(LionAdjustSdk.Instance.GetRevenueToken()));
    }

    public static void OnCustomizationMenuOpen() => Track("customization_menu_open");

    public static void OnCustomizationMenuPopsicleSelected(int popsicleID) => Track("customization_menu_popsicle_selected", ("popsicle", popsicleID));

    public static void OnCustomizationMenuHandSelected(int handID) => Track("customization_menu_hand_selected", ("hand", handID));

    public static void OnGoldLevelTVClicked() => Track("gold_level_tv_clicked");

    /// <summary>
    /// For example, multiplier 3 and coins 150 send coins_multiplier_clicked with multiplier = "3"
    /// and coins = "150".
    /// </summary>
    public static void OnCoinsMultiplierClicked(int multiplier, int coins) => Track("coins_multiplier_clicked", ("multiplier", multiplier), ("coins", coins));

    public static void OnCoinsMultiplierSkipped(int coins) => Track("coins_multiplier_skipped", ("coins", coins));

    public static void OnProgressionBoosterClaimed() => Track("progression_booster_claimed");

    public static void OnProgressionBoosterSkipped() => Track("progression_booster_skipped");

    /// <summary>
    /// The item becomes one string of its type name and value, so a Popsicle item with Value 4 is
    /// sent as "Popsicle 4".
    /// </summary>
    public static void OnStoreRandomItemUnlockedWithCoins(Main.CoreModule.ItemInfo item) => Track("store_random_item_unlocked_with_coins", ("item", $"{item.ItemType} {item.Value}"));

    public static void OnStoreRandomItemUnlockedWithRV(Main.CoreModule.ItemInfo item) => Track("store_random_item_unlocked_with_rv", ("item", $"{item.ItemType} {item.Value}"));

    public static void OnStoreSpecificItemUnlockedWithRV(Main.CoreModule.ItemInfo item) => Track("store_specific_item_unlocked_with_rv", ("item", $"{item.ItemType} {item.Value}"));

    public static void OnSkinClaimed(Main.CoreModule.ItemInfo item) => Track("skin_claimed", ("item", $"{item.ItemType} {item.Value}"));

    public static void OnRVClaimed(RVType rvType) => Track("rv_claimed", ("type", rvType));

    public static void OnRetryClaimed() => Track("retry_claimed");

    public static void OnRetrySkipped() => Track("retry_skipped");

    /// <summary>
    /// The enum goes out by name, so an offline-earnings upgrade reads upgrade = "OfflineEarnings".
    /// </summary>
    public static void OnUpgradePurchased(Main.CoreModule.UpgradeType upgradeType, int upgradeLevel, int coins) => Track("upgrade_purchased", ("upgrade", upgradeType), ("level", upgradeLevel), ("coins", coins));

    public static void OnRVShow(string adName) => Track("rv_show", ("ad", adName));

    public static void OnRVShowFailed(string adName) => Track("rv_show_failed", ("ad", adName));

    public static void OnRVEnded(string adName) => Track("rv_ended", ("ad", adName));

    public static void OnRVClicked(string adName) => Track("rv_clicked", ("ad", adName));

    public static void OnRetry() => Track("retry");

    /// <summary>
    /// The event goes to Adjust with its values as callback parameters.
    /// </summary>
    private static void Track(string eventToken, params (string Key, object Value)[] values)
    {
        AdjustEvent adjustEvent = new AdjustEvent(eventToken);
        // With no values the loop is skipped and the event goes out bare. A null value, as from
        // OnRVShow(null), throws NullReferenceException at ToString before anything is sent.
        foreach ((string key, object value) in values)
        {
            adjustEvent.addCallbackParameter(key, value.ToString());
        }
        Adjust.trackEvent(adjustEvent);
    }
}
