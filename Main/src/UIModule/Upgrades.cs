/*
 * Upgrades panel for shield, offline earnings and popsicle value; each is bought with coins or,
 * below level 1, by watching a rewarded ad. A purchase builds an UpgradePurchaseTransaction and
 * hands it to Pay. A coin purchase raises the level and notifies listeners at once, while an ad
 * purchase only shows the ad and waits for the completed or hidden callback. Rows refresh on game
 * state, offline earnings and store spending, and the panel hides once the game leaves the level
 * intro.
 */
using LionStudios.Suite.Communication;
using System;
using Main.CoreModule;
using Main.InputModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Main.UIModule
{
	public class Upgrades : MonoBehaviour
	{
		/// <summary>
		/// A level below 1 is bought by rewarded ad: the ad shows, and the purchase is raised when it
		/// rewards. Otherwise the coin cost is paid, if the balance allows it, and the level goes up.
		/// </summary>
		public void PurchaseShieldUpgrade()
		{
			int upgradeLevel = UpgradesInfo.Shield;
			// The cost is read even on the ad path, where Pay ignores it.
			UpgradePurchaseTransaction transaction = new UpgradePurchaseTransaction(UpgradeType.Shield, UpgradesUtils.GetUpgradeCost(UpgradesInfo.Shield), upgradeLevel < 1);
			if (!this.Pay(transaction))
			{
				return;
			}
			// Reached only for coin purchases, because Pay returns false for every ad purchase. Ad
			// purchases raise this event from OnRewardedAdCompleted.
			Upgrades.UpgradePurchased?.Invoke(transaction);
		}

		/// <summary>
		/// Same flow as the shield purchase, for offline earnings.
		/// </summary>
		public void PurchaseOfflineEarningsUpgrade()
		{
			int upgradeLevel = UpgradesInfo.OfflineEarnings;
			UpgradePurchaseTransaction transaction = new UpgradePurchaseTransaction(UpgradeType.OfflineEarnings, UpgradesUtils.GetUpgradeCost(UpgradesInfo.OfflineEarnings), upgradeLevel < 1);
			if (!this.Pay(transaction))
			{
				return;
			}
			Upgrades.UpgradePurchased?.Invoke(transaction);
		}

		/// <summary>
		/// Same flow as the shield purchase, for popsicle value.
		/// </summary>
		public void PurchasePopsicleValueUpgrade()
		{
			int upgradeLevel = UpgradesInfo.PopsicleValue;
			UpgradePurchaseTransaction transaction = new UpgradePurchaseTransaction(UpgradeType.PopsicleValue, UpgradesUtils.GetUpgradeCost(UpgradesInfo.PopsicleValue), upgradeLevel < 1);
			if (!this.Pay(transaction))
			{
				return;
			}
			Upgrades.UpgradePurchased?.Invoke(transaction);
		}

		private void Awake()
		{
			// The panel starts hidden.
			base.gameObject.SetActive(false);
		}

		private void OnEnable()
		{
			GameController.StateUpdated += this.OnGameStateUpdated;
			OfflineEarnings.OfflineEarningsCollected += this.OnOfflineEarningsCollected;
			Store.CoinsSpentViaStore += this.OnCoinsSpentInStore;
			Trudy.RewardedAdCompleted += this.OnRewardedAdCompleted;
			Trudy.RewardedAdHidden += this.OnRewardedAdHidden;
			// Rows are refreshed on every enable, so values changed while the panel was hidden are
			// shown.
			this.UpdateGUI();
		}

		private void OnDisable()
		{
			GameController.StateUpdated -= this.OnGameStateUpdated;
			OfflineEarnings.OfflineEarningsCollected -= this.OnOfflineEarningsCollected;
			Store.CoinsSpentViaStore -= this.OnCoinsSpentInStore;
			Trudy.RewardedAdCompleted -= this.OnRewardedAdCompleted;
			Trudy.RewardedAdHidden -= this.OnRewardedAdHidden;
		}

		/// <summary>
		/// The upgrades are on offer at the level's intro; the panel goes once it is over.
		/// </summary>
		private void OnGameStateUpdated(GameState gameState)
		{
			this.UpdateGUI();
			if (gameState != GameState.LevelIntro)
			{
				base.gameObject.SetActive(false);
			}
		}

		private void OnOfflineEarningsCollected()
		{
			this.UpdateGUI();
		}

		private void OnCoinsSpentInStore(int coinsSpent)
		{
			this.UpdateGUI();
		}

		/// <summary>
		/// Acts only while Pay waits on an ad, and clears that flag first so a repeated completion
		/// cannot raise the level twice. Both the Lion event bus and UpgradePurchased then get an
		/// ad-watched transaction with cost 0.
		/// </summary>
		private void OnRewardedAdCompleted()
		{
			if (this.awaitingAdCallback)
			{
				this.awaitingAdCallback = false;
				this.rewardedAdCompleted = true;
				this.adLoadRaycastBlocker.SetActive(false);
				this.RaiseLevel(this.rvUpgrade);
				LionEventBus<UpgradePurchaseTransaction>.Publish(LionInternalDataKeys.NEW_UPGRADE_PURCHASED, new UpgradePurchaseTransaction(this.rvUpgrade, 0, true));
				Upgrades.UpgradePurchased?.Invoke(new UpgradePurchaseTransaction(this.rvUpgrade, 0, true));
				this.rewardedAdCompleted = false;
			}
		}

		/// <summary>
		/// Either callback ends the wait, and whichever comes first wins. A hide after a completion
		/// does nothing, and a completion after a hide is ignored, so the level stays unchanged.
		/// </summary>
		private void OnRewardedAdHidden()
		{
			if (this.awaitingAdCallback)
			{
				this.awaitingAdCallback = false;
				this.adLoadRaycastBlocker.SetActive(false);
			}
		}

		/// <summary>
		/// An ad-bought level waits for the ad shown for it; a coin-bought one is paid now and its level raised.
		/// Short of coins, nothing is bought.
		/// </summary>
		private bool Pay(UpgradePurchaseTransaction transaction)
		{
			if (transaction.RVWatched)
			{
				// With no ad ready, ShowAd only loads one, so nothing waits for it.
				bool adReady = MAXHandler.Instance.IsAdReady(LionStudios.Suite.Ads.LionAdType.Rewarded);
				// Stored so that OnRewardedAdCompleted knows which level to raise.
				this.rvUpgrade = transaction.UpgradeType;
				this.awaitingAdCallback = adReady;
				// The blocker is shown only when an ad is ready and is hidden by either callback.
				this.adLoadRaycastBlocker.SetActive(adReady);
				MAXHandler.Instance.ShowAd(LionStudios.Suite.Ads.LionAdType.Rewarded, "upgrade");
				// False even when the ad shows, so the caller sends no event yet.
				return false;
			}
			// Equal money is enough: with 50 coins and a cost of 50 the purchase goes through and
			// leaves 0.
			if (ItemManager.Instance.GetMoney() < transaction.CoinsCost)
			{
				return false;
			}
			ItemManager.Instance.AddMoney(-transaction.CoinsCost);
			this.RaiseLevel(transaction.UpgradeType);
			LionEventBus<UpgradePurchaseTransaction>.Publish(LionInternalDataKeys.NEW_UPGRADE_PURCHASED, transaction);
			return true;
		}

		/// <summary>
		/// A type outside the three cases changes no level but still refreshes the rows.
		/// </summary>
		private void RaiseLevel(UpgradeType type)
		{
			switch (type)
			{
				case UpgradeType.Shield:
					UpgradesInfo.Shield++;
					break;
				case UpgradeType.OfflineEarnings:
					UpgradesInfo.OfflineEarnings++;
					break;
				case UpgradeType.PopsicleValue:
					UpgradesInfo.PopsicleValue++;
					break;
			}
			this.UpdateGUI();
		}

		private void UpdateGUI()
		{
			// Each row gets its state, its level and the effect at that level as text from
			// UpgradesUtils.
			this.shieldUpgrade.Setup(this.GetUpgradeState(UpgradesInfo.Shield), UpgradesInfo.Shield, UpgradesUtils.GetShieldDuration(UpgradesInfo.Shield).ToString());
			this.offlineEarningsUpgrade.Setup(this.GetUpgradeState(UpgradesInfo.OfflineEarnings), UpgradesInfo.OfflineEarnings, UpgradesUtils.GetOfflineEarningsMultiplier(UpgradesInfo.OfflineEarnings).ToString());
			this.popsicleValueUpgrade.Setup(this.GetUpgradeState(UpgradesInfo.PopsicleValue), UpgradesInfo.PopsicleValue, UpgradesUtils.GetPopsicleValue(UpgradesInfo.PopsicleValue).ToString());
		}

		/// <summary>
		/// Levels below 1 are bought by rewarded video, 1 and 2 by coins, and 3 or more are maxed.
		/// </summary>
		private UpgradeState GetUpgradeState(int upgradeLevel)
		{
			if (upgradeLevel < 1)
			{
				return UpgradeState.RewardedVideo;
			}
			if (upgradeLevel >= 3)
			{
				return UpgradeState.Maxed;
			}
			return UpgradeState.Coins;
		}

		/// <summary>
		/// Raised once per finished purchase, by coins or by ad, after the level has risen.
		/// </summary>
		public static Action<UpgradePurchaseTransaction> UpgradePurchased;

		[SerializeField]
		private GameObject content;

		[SerializeField]
		private Upgrade shieldUpgrade;

		[SerializeField]
		private Upgrade offlineEarningsUpgrade;

		[SerializeField]
		private Upgrade popsicleValueUpgrade;

		[SerializeField]
		private GameObject adLoadRaycastBlocker;

		/// <summary>
		/// The upgrade waiting on the rewarded ad; it only matters while awaitingAdCallback is
		/// true.
		/// </summary>
		private UpgradeType rvUpgrade;

		/// <summary>
		/// True from showing a ready ad until its completed or hidden callback.
		/// </summary>
		private bool awaitingAdCallback;

		private bool rewardedAdCompleted;
	}

	/// <summary>
	/// Record of one purchase with read-only fields. RVWatched marks the ad path, and the
	/// transactions sent after an ad finishes carry a cost of 0.
	/// </summary>
	public struct UpgradePurchaseTransaction
	{
		public UpgradePurchaseTransaction(UpgradeType type, int coinsCost, bool rvWatched)
		{
			this.UpgradeType = type;
			this.CoinsCost = coinsCost;
			this.RVWatched = rvWatched;
		}

		public readonly UpgradeType UpgradeType;

		public readonly int CoinsCost;

		public readonly bool RVWatched;
	}
}
