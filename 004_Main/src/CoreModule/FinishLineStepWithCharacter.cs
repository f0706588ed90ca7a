using UnityEngine;

namespace Main.CoreModule
{
	/// <summary>
	/// Finish step that also drives a character Animator when triggered or failed.
	/// </summary>
	public class FinishLineStepWithCharacter : FinishLineStep
	{
		[SerializeField]
		private Animator characterAnimator;
		
		public override void Trigger()
		{
			
		}
		
		public override void TriggerFailed()
		{
			
		}
	}
}
