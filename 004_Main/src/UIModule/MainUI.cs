using Main.CoreModule;
using UnityEngine;

namespace Main.UIModule
{
    /// <summary>
    /// The main screen over the level.
    /// </summary>
    public class MainUI : MonoBehaviour
    {
        /// <summary>
        /// Starts the run, as the first touch does.
        /// </summary>
        public void TapToPlay()
        {
            GameController.Instance.SetState(GameState.Gameplay);
        }
    }
}
