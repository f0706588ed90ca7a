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
		private void Start()
		{
		}

		private void OnEnable()
		{
		}

		private void OnDisable()
		{
		}

		private void OnItemUnlockedWithCoins(ItemInfo itemInfo)
		{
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
