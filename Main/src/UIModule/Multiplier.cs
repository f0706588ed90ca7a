/*
 * Shows a multiplier label on every popsicle sale, and logs an analytics event when the multiplier
 * is 2, 4 or 8. The label scales in and is turned each frame for 1.2 seconds. Only Awake hides it,
 * so it stays shown after the routine ends.
 */
using System.Collections;
using LionStudios.Suite.Analytics;
using Main.CoreModule;
using Main.Extensions;
using Main.UIModule;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;

namespace Main.UIModule
{
	public class Multiplier : MonoBehaviour
	{
		[SerializeField]
		private TextMeshPro textMesh;
	
		private void Awake()
		{
			Assert.IsNotNull(this.textMesh);
			this.textMesh.enabled = false;
		}

		private void OnEnable()
		{
			Player.PopsicleSold += this.OnPopsicleSold;
		}

		private void OnDisable()
		{
			Player.PopsicleSold -= this.OnPopsicleSold;
		}

		private void OnPopsicleSold(Popsicle popsicle, int multiplier)
		{
			// Other multipliers still play the animation but log nothing.
			switch (multiplier)
			{
				case 2 : LionAnalytics.NewStarGameEvent("Upgrade_Multiplier_2", "Multiplied");
					break;
				case 4 : LionAnalytics.NewStarGameEvent("Upgrade_Multiplier_4", "Multiplied");
					break;
				case 8 : LionAnalytics.NewStarGameEvent("Upgrade_Multiplier_8", "Multiplied");
					break;
			}
			
			this.StartCoroutine(this.AnimateRoutine());
		}

		private IEnumerator AnimateRoutine()
		{
			Transform textTransform = this.textMesh.transform;
			
			float timelapse = 1.2f;
			float timestamp = Time.time;

			this.textMesh.enabled = true;
			this.textMesh.transform.localScale = Vector3.zero;
			// The label grows in from nothing while it turns.
			this.StartCoroutine(this.textMesh.transform.ScaleTo(Vector3.one, 0.2f));

			// The target is the label's own position moved to this object's z. LookAt aims the
			// forward axis there, then a half turn about Y points the opposite face at it.
			while (Time.time <= timestamp + timelapse)
			{
				Vector3 target = textTransform.position;
				
				target.z = this.transform.position.z;
				
				this.textMesh.transform.LookAt(target);
				this.textMesh.transform.Rotate(new Vector3(0f, 180f, 0f));
				
				yield return null;
			}
		}
	}
}
