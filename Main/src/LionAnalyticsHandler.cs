/*
 * Relays gameplay, store and rewarded-video events from the Lion event bus to the analytics
 * handlers. Start first sets up AdjustEventHandler and AppLovinEventHandler, then subscribes one
 * private method per event key. Each method passes its payload on to a single static call, mostly
 * on AdjustEventHandler, while game-state changes go to AppLovinEventHandler. Events with a
 * LionVoidActionData payload are wrapped in lambdas that drop the payload, and a few keys share
 * one target.
 */
using System;
using LionStudios.Suite.Analytics;
using LionStudios.Suite.Communication;
using Main.CoreModule;
using Main.UIModule;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Forwards in-game events from the Lion event bus to the Adjust and AppLovin event handlers, one
/// handler per event key. Starts before the game controller, so the first level's intro is heard.
/// </summary>
[DefaultExecutionOrder(-200)]
public class LionAnalyticsHandler : MonoBehaviour
{
	private void Start()
	{
		// Registered by payload type alone with no key, unlike every registration below.
		LionEventBus<GameState>.Register(new Action<GameState>(this.OnGameStateUpdated));
		// Placed ahead of the keyed registrations, so no keyed event reaches a forwarding method
		// before this call has set up both handlers.
		this.InitializeAnalytics();
		LionEventBus<int>.Register(LionInternalDataKeys.CUSTOMIZATION_MENU_POPSICLE_SELECTED, new Action<int>(this.OnCustomizationMenuPopsicleSelected));
		LionEventBus<int>.Register(LionInternalDataKeys.CUSTOMIZATION_MENU_HAND_SELECTED, new Action<int>(this.OnCustomizationMenuHandSelected));
		LionEventBus<LionVoidActionData>.Register(LionInternalDataKeys.SHOP_OPEN_EVENT, new Action<LionVoidActionData>(data => this.OnCustomizationMenuOpen()));
		LionEventBus<LionVoidActionData>.Register(LionInternalDataKeys.GOLD_LEVEL_TV_CLICKED, new Action<LionVoidActionData>(data => this.OnGoldLevelTVClicked()));
		// The payload struct is unpacked here, and the multiplier is passed before the coin count.
		LionEventBus<LionCoinsMultiplier>.Register(LionInternalDataKeys.COIN_MULT_CLICKED, new Action<LionCoinsMultiplier>(data => this.OnCoinsMultiplierClicked(data.Multiplier, data.Coins)));
		LionEventBus<int>.Register(LionInternalDataKeys.COINS_MULTIPLIER_SKIPPED, new Action<int>(this.OnCoinsMultiplierSkipped));
		LionEventBus<LionVoidActionData>.Register(LionInternalDataKeys.PB_CLAIMED, new Action<LionVoidActionData>(data => this.OnProgressionBoosterClaimed()));
		LionEventBus<LionVoidActionData>.Register(LionInternalDataKeys.PB_SKIPPED, new Action<LionVoidActionData>(data => this.OnProgressionBoosterSkipped()));
		LionEventBus<PurchaseEventArgs>.Register(LionInternalDataKeys.IAP_ADSREMOVED_NEW_PURCHASE, new Action<PurchaseEventArgs>(this.OnAdsRemovedNewPurchase));
		LionEventBus<ItemInfo>.Register(LionInternalDataKeys.STORE_RANDOM_ITEM_UNLOCKED_WITH_RV, new Action<ItemInfo>(this.OnStoreRandomItemUnlockedWithRV));
		LionEventBus<ItemInfo>.Register(LionInternalDataKeys.STORE_RANDOM_ITEM_UNLOCKED_WITH_COINS, new Action<ItemInfo>(this.OnStoreRandomItemUnlockedWithCoins));
		LionEventBus<ItemInfo>.Register(LionInternalDataKeys.STORE_SPECIFIC_ITEM_UNLOCKED_WITH_RV, new Action<ItemInfo>(this.OnStoreSpecificItemUnlockedWithRV));
		// End-of-level rewards are reported to Adjust as a skin claim.
		LionEventBus<ItemInfo>.Register(LionInternalDataKeys.EOLREWARD_UNLOCKED, new Action<ItemInfo>(this.OnEOLRewardUnlocked));
		LionEventBus<LionVoidActionData>.Register(LionInternalDataKeys.RV_MAGNET_CLAIMED, new Action<LionVoidActionData>(data => this.OnMagnetRVClaimed()));
		// Revive claims and skips are reported to Adjust as retry claims and skips, separate from
		// the plain RETRY key below.
		LionEventBus<LionVoidActionData>.Register(LionInternalDataKeys.REVIVE_CLAIMED, new Action<LionVoidActionData>(data => this.OnReviveClaimed()));
		LionEventBus<LionVoidActionData>.Register(LionInternalDataKeys.REVIVE_SKIPPED, new Action<LionVoidActionData>(data => this.OnReviveSkipped()));
		LionEventBus<LionVoidActionData>.Register(LionInternalDataKeys.RETRY, new Action<LionVoidActionData>(data => this.OnRetry()));
		// Banner rewards reuse the progression booster handlers, so Adjust gets the same call for
		// a banner reward as for a booster and cannot tell the two apart.
		LionEventBus<LionVoidActionData>.Register(LionInternalDataKeys.BANNER_REWARD_CLAIMED, new Action<LionVoidActionData>(data => this.OnProgressionBoosterClaimed()));
		LionEventBus<LionVoidActionData>.Register(LionInternalDataKeys.BANNER_REWARD_SKIPPED, new Action<LionVoidActionData>(data => this.OnProgressionBoosterSkipped()));
		LionEventBus<UpgradePurchaseTransaction>.Register(LionInternalDataKeys.NEW_UPGRADE_PURCHASED, new Action<UpgradePurchaseTransaction>(this.OnUpgradePurchased));
		// These four keys carry the ad label as a string, which is passed unchanged to the
		// matching Adjust rewarded-video call.
		LionEventBus<string>.Register(LionInternalDataKeys.RV_LABELED_SHOW, new Action<string>(this.OnLabeledRVShow));
		LionEventBus<string>.Register(LionInternalDataKeys.RV_LABELED_SHOW_FAILED, new Action<string>(this.OnLabeledRVShowFailed));
		LionEventBus<string>.Register(LionInternalDataKeys.RV_LABELED_ENDED, new Action<string>(this.OnLabeledRVEnded));
		LionEventBus<string>.Register(LionInternalDataKeys.RV_LABELED_CLICKED, new Action<string>(this.OnLabeledRVClicked));
	}

	private void InitializeAnalytics()
	{
		AdjustEventHandler.InitializeIfNeeded();
		AppLovinEventHandler.InitializeIfNeeded();
	}

	/// <summary>
	/// Only LevelIntro and NoPath are forwarded; every other GameState is ignored.
	/// </summary>
	private void OnGameStateUpdated(GameState gameState)
	{
		if (gameState == GameState.LevelIntro)
		{
			AppLovinEventHandler.OnLevelIntro();
		}
		else if (gameState == GameState.NoPath)
		{
			AppLovinEventHandler.OnNoPath();
		}
	}

	private void OnCustomizationMenuOpen()
	{
		AdjustEventHandler.OnCustomizationMenuOpen();
	}

	private void OnCustomizationMenuPopsicleSelected(int popsicleID)
	{
		AdjustEventHandler.OnCustomizationMenuPopsicleSelected(popsicleID);
	}

	private void OnCustomizationMenuHandSelected(int handID)
	{
		AdjustEventHandler.OnCustomizationMenuHandSelected(handID);
	}

	private void OnGoldLevelTVClicked()
	{
		AdjustEventHandler.OnGoldLevelTVClicked();
	}

	private void OnCoinsMultiplierClicked(int multiplier, int coins)
	{
		AdjustEventHandler.OnCoinsMultiplierClicked(multiplier, coins);
	}

	private void OnCoinsMultiplierSkipped(int coins)
	{
		AdjustEventHandler.OnCoinsMultiplierSkipped(coins);
	}

	private void OnProgressionBoosterClaimed()
	{
		AdjustEventHandler.OnProgressionBoosterClaimed();
	}

	private void OnProgressionBoosterSkipped()
	{
		AdjustEventHandler.OnProgressionBoosterSkipped();
	}

	/// <summary>
	/// Same forwarding as the private method of the same name in LionAdjustSdk; here it is reached
	/// through the IAP_ADSREMOVED_NEW_PURCHASE key.
	/// </summary>
	private void OnAdsRemovedNewPurchase(PurchaseEventArgs args)
	{
		AdjustEventHandler.OnAdsRemovedNewPurchase(args);
	}

	private void OnStoreRandomItemUnlockedWithCoins(ItemInfo item)
	{
		AdjustEventHandler.OnStoreRandomItemUnlockedWithCoins(item);
	}

	private void OnStoreRandomItemUnlockedWithRV(ItemInfo item)
	{
		AdjustEventHandler.OnStoreRandomItemUnlockedWithRV(item);
	}

	private void OnStoreSpecificItemUnlockedWithRV(ItemInfo item)
	{
		AdjustEventHandler.OnStoreSpecificItemUnlockedWithRV(item);
	}

	private void OnEOLRewardUnlocked(ItemInfo item)
	{
		AdjustEventHandler.OnSkinClaimed(item);
	}

	/// <summary>
	/// The magnet key has no payload, so the RV type is fixed to Magnet here.
	/// </summary>
	private void OnMagnetRVClaimed()
	{
		AdjustEventHandler.OnRVClaimed(RVType.Magnet);
	}

	private void OnReviveClaimed()
	{
		AdjustEventHandler.OnRetryClaimed();
	}

	private void OnReviveSkipped()
	{
		AdjustEventHandler.OnRetrySkipped();
	}

	private void OnUpgradePurchased(UpgradePurchaseTransaction transaction)
	{
		// The upgrade type is mapped to an UpgradesInfo value by two checks: Shield gives
		// UpgradesInfo.Shield, OfflineEarnings gives UpgradesInfo.OfflineEarnings, and any other
		// value falls through to PopsicleValue. For example, a Shield purchase costing 300 coins
		// becomes the call with UpgradeType.Shield, UpgradesInfo.Shield and 300.
		AdjustEventHandler.OnUpgradePurchased(transaction.UpgradeType, (transaction.UpgradeType == UpgradeType.Shield ? UpgradesInfo.Shield : transaction.UpgradeType == UpgradeType.OfflineEarnings ? UpgradesInfo.OfflineEarnings : UpgradesInfo.PopsicleValue), transaction.CoinsCost);
	}

	private void OnLabeledRVShow(string adName)
	{
		AdjustEventHandler.OnRVShow(adName);
	}

	private void OnLabeledRVShowFailed(string adName)
	{
		AdjustEventHandler.OnRVShowFailed(adName);
	}

	private void OnLabeledRVEnded(string adName)
	{
		AdjustEventHandler.OnRVEnded(adName);
	}

	private void OnLabeledRVClicked(string adName)
	{
		AdjustEventHandler.OnRVClicked(adName);
	}

	/// <summary>
	/// Reached only from the RETRY key registered in Start.
	/// </summary>
	private void OnRetry()
	{
		AdjustEventHandler.OnRetry();
	}

	private static LionAnalyticsHandler instance;
}
