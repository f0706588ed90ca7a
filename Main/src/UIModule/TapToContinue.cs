/*
 * Shows a pulsing prompt after a win. It starts hidden, a GameWin state starts a one-second wait
 * and then a 0.3-second fade-in, and any other state hides it again.
 */
using System.Collections;
using Main.CoreModule;
using TMPro;
using UnityEngine;

namespace Main.UIModule
{
	/// <summary>
	/// Fades in its pulsing "tap to continue" a second after a level is won.
	/// </summary>
	public class TapToContinue : MonoBehaviour
	{
		private void Awake()
		{
			canvasGroup.alpha = 0f;
			scaleAnimator.enabled = false;
		}

		private void OnEnable()
		{
			GameController.StateUpdated += OnGameStateUpdated;
		}

		private void OnDisable()
		{
			GameController.StateUpdated -= OnGameStateUpdated;
		}

		private void OnGameStateUpdated(GameState gameState)
		{
			// Stopping first lets a state change during the wait or the fade cancel it, and a
			// repeated GameWin restarts the delay.
			StopAllCoroutines();
			if (gameState == GameState.GameWin)
			{
				StartCoroutine(EnableRoutine());
				return;
			}
			canvasGroup.alpha = 0f;
			scaleAnimator.enabled = false;
		}

		private IEnumerator EnableRoutine()
		{
			yield return new WaitForSeconds(1f);
			scaleAnimator.enabled = true;
			for (float t = 0f; t < 0.3f; t += Time.deltaTime)
			{
				// Alpha rises linearly; for example, 0.15 seconds into the fade it is 0.5.
				canvasGroup.alpha = t / 0.3f;
				yield return null;
			}
			// The loop ends with t just below 0.3, so the alpha is set to exactly 1 here.
			canvasGroup.alpha = 1f;
		}

		[SerializeField]
		private CanvasGroup canvasGroup;

		[SerializeField]
		private TextMeshProUGUI textMesh;

		[SerializeField]
		private SineWaveScaleAnimator scaleAnimator;
	}
}
