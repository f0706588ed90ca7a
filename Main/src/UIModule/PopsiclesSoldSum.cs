/*
 * Shows the money earned so far while the player is waiting or moving. It hides the total for good
 * once the end-of-level sequence begins, since nothing here clears eolSequenceBegun. Each update
 * from MoneyTracker rewrites the text and pops the scale from 2 back to 1 over 0.15 s.
 */
using System.Collections;
using Main.CoreModule;
using Main.Extensions;
using Main.Managers;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;

namespace Main.UIModule
{
	public class PopsiclesSoldSum : MonoBehaviour
	{
		[SerializeField]
		private GameObject content;
		[SerializeField]
		private TextMeshProUGUI textMesh;
		private bool eolSequenceBegun;

		private void OnEnable()
		{
			Player.StateUpdated += this.OnPlayerStateUpdated;
			MoneyTracker.MoneyEarnedUpdated += this.OnMoneyUpdated;
			EndOfLevelManager.OnEolSequenceBegin += OnEOLSequenceBegin;
		}

		private void OnDisable()
		{
			Player.StateUpdated -= this.OnPlayerStateUpdated;
			MoneyTracker.MoneyEarnedUpdated -= this.OnMoneyUpdated;
			EndOfLevelManager.OnEolSequenceBegin -= this.OnEOLSequenceBegin;
		}

		private void OnPlayerStateUpdated(PlayerState state)
		{
			// Any other player state hides the total, and so does the end-of-level sequence once begun (the
			// player waits at the end of a level won).
			this.content.gameObject.SetActive(!this.eolSequenceBegun && (state == PlayerState.Waiting || state == PlayerState.Moving));
		}

		private void OnEOLSequenceBegin()
		{
			this.eolSequenceBegun = true;
			this.content.gameObject.SetActive(false);
		}

		/// <summary>
		/// Setting the scale to 2 before the routine shrinks it means an update that arrives
		/// mid-animation restarts the pop from full size.
		/// </summary>
		private void OnMoneyUpdated(float money)
		{
			this.textMesh.text = this.GetFormattedMoneyString(money);
			
			this.transform.localScale = Vector3.one * 2;
			this.StartCoroutine(this.AnimateScaleRoutine());
		}

		private IEnumerator AnimateScaleRoutine()
		{
			yield return this.transform.ScaleTo(Vector3.one, 0.15f);
		}
		
		private string GetFormattedMoneyString(float money)
		{
			return MoneyManager.Instance.Formatter.Format(money);
		}
	}
}
