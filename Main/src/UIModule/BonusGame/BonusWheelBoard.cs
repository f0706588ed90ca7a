using Main.CoreModule;
using UnityEngine;

namespace Main.UIModule.BonusGame
{
	/// <summary>
	/// The bonus game's board.
	/// </summary>
	public class BonusWheelBoard : MonoBehaviour
	{
		/// <summary>
		/// Leaving the bonus game goes back to the level.
		/// </summary>
		public void ExitGame()
		{
			AppController.LoadLevel();
		}
	}
}
