using Main.CoreModule;
using TMPro;
using UnityEngine;

namespace Main.UIModule
{
	/// <summary>
	/// The badge and reward text are separate TextMeshPro objects, each wired in the Inspector.
	/// </summary>
	public class StoreButton : MonoBehaviour
	{
		private void Start()
		{
		}

		/// <summary>
		/// Unity runs OnEnable before Start on first activation, and again on every later
		/// re-enable.
		/// </summary>
		private void OnEnable()
		{
		}

		private void OnDisable()
		{
		}

		private void OnGameStateUpdated(GameState gameState)
		{
		}

		private void OnItemsModified()
		{
		}

		private void OnTimedRewardReady()
		{
		}

		private void UpdateNotificationsBadge()
		{
		}

		[SerializeField]
		private GameObject notificationObject;

		[SerializeField]
		private TextMeshProUGUI rewardTextMesh;

		[SerializeField]
		private TextMeshProUGUI notificationsBadgeTextMesh;
	}
}
