using System.Collections;
using Main.CoreModule;
using TMPro;
using UnityEngine;

namespace Main.UIModule
{
	/// <summary>
	/// The canvas group, text and animator are not serialized, so they start null on every load.
	/// </summary>
	public class TapToContinue : MonoBehaviour
	{
		private void Awake()
		{
		}

		private void OnEnable()
		{
		}

		private void OnDisable()
		{
		}

		private void OnGameStateUpdated(GameState gameState)
		{
		}

		/// <summary>
		/// Runs only as a Unity coroutine; stopping or disabling the object ends it early.
		/// </summary>
		private IEnumerator EnableRoutine()
		{
		    return default(IEnumerator);
		}

		private CanvasGroup canvasGroup;

		private TextMeshProUGUI textMesh;

		private SineWaveScaleAnimator scaleAnimator;
	}
}
