/*
 * Passes an exit request to the assigned bonus wheel board's ExitGame.
 */
using UnityEngine;

namespace Main.UIModule.BonusGame
{
	public class ExitBonusGame : MonoBehaviour
	{
		public void Exit()
		{
			this.bonusBoard.ExitGame();
		}

		[SerializeField]
		private BonusWheelBoard bonusBoard;
	}
}
