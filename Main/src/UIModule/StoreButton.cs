/*
 * Keeps the store button's badge in step with what the player can claim: Start sets it once, and
 * while the component is enabled each game state change, item change or ready timed reward
 * recomputes it from the reward and the coin balance.
 */
using Main.CoreModule;
using TMPro;
using UnityEngine;

namespace Main.UIModule
{
	public class StoreButton : MonoBehaviour
	{
		private void Start()
		{
			UpdateNotificationsBadge();
		}

		private void OnEnable()
		{
			GameController.StateUpdated += OnGameStateUpdated;
			// ItemManager.Instance must already exist when this object is enabled, because the
			// handler is added through it here and removed the same way in OnDisable.
			ItemManager.Instance.ItemsModifiedEvent += OnItemsModified;
			TimedReward.RewardReady += OnTimedRewardReady;
		}

		private void OnDisable()
		{
			GameController.StateUpdated -= OnGameStateUpdated;
			ItemManager.Instance.ItemsModifiedEvent -= OnItemsModified;
			TimedReward.RewardReady -= OnTimedRewardReady;
		}

		private void OnGameStateUpdated(GameState gameState)
		{
			UpdateNotificationsBadge();
		}

		private void OnItemsModified()
		{
			UpdateNotificationsBadge();
		}

		private void OnTimedRewardReady()
		{
			UpdateNotificationsBadge();
		}

		/// <summary>
		/// The badge counts the unlocks on offer: the free timed reward, and one for the coins when
		/// they pay for an item.
		/// </summary>
		private void UpdateNotificationsBadge()
		{
			// Each source adds at most one, so the count is 0, 1 or 2; with the reward ready and
			// coins at or above the unlock cost the badge reads 2.
			int notifications = (TimedReward.Instance.IsRewardReady() ? 1 : 0) + (ItemManager.Instance.GetMoney() >= Game.ItemUnlockCost ? 1 : 0);
			notificationObject.SetActive(notifications > 0);
			notificationsBadgeTextMesh.text = notifications.ToString();
		}

		[SerializeField]
		private GameObject notificationObject;

		[SerializeField]
		private TextMeshProUGUI rewardTextMesh;

		[SerializeField]
		private TextMeshProUGUI notificationsBadgeTextMesh;
	}
}
