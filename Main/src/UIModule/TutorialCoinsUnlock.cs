using System.Collections.Generic;
using Main.CoreModule;
using UnityEngine;

namespace Main.UIModule
{
	/// <summary>
	/// The overlay and hand lists are assigned in the Inspector and may differ in length.
	/// </summary>
	public class TutorialCoinsUnlock : MonoBehaviour
	{
		/// <summary>
		/// Until the first item is unlocked with coins, the coins that pay for one bring the
		/// overlays and the pointing hands that lead to it.
		/// </summary>
		private void Start()
		{
			isShowing = RewardsInfo.RandomItemsPurchasedWithCoinsCount == 0 && ItemManager.Instance.GetMoney() >= Game.ItemUnlockCost;
			darkOverlays.ForEach(overlay => overlay.SetActive(isShowing));
			handObjects.ForEach(hand => hand.SetActive(isShowing));
		}

		private void OnEnable()
		{
			Store.RandomItemUnlockedWithCoins += OnItemUnlockedWithCoins;
		}

		private void OnDisable()
		{
			Store.RandomItemUnlockedWithCoins -= OnItemUnlockedWithCoins;
		}

		private void OnItemUnlockedWithCoins(ItemInfo itemInfo)
		{
			isShowing = false;
			darkOverlays.ForEach(overlay => overlay.SetActive(false));
			handObjects.ForEach(hand => hand.SetActive(false));
		}

		[SerializeField]
		private List<GameObject> darkOverlays;

		[SerializeField]
		private List<GameObject> handObjects;

		/// <summary>
		/// Not serialized, so it resets to false on every load.
		/// </summary>
		private bool isShowing;
	}
}
