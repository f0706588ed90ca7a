/*
 * Adds a character to a finish-line step: it plays "Catch" when the step triggers and "Sad" when
 * it fails.
 */
using UnityEngine;

namespace Main.CoreModule
{
	public class FinishLineStepWithCharacter : FinishLineStep
	{
		[SerializeField]
		private Animator characterAnimator;
		
		public override void Trigger()
		{
			base.Trigger();
			characterAnimator.SetTrigger("Catch");
		}
		
		public override void TriggerFailed()
		{
			base.TriggerFailed();
			characterAnimator.SetTrigger("Sad");
		}
	}
}
