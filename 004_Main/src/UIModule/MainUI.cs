using Main.CoreModule;
using Main.LevelEditor;
using UnityEngine;

namespace Main.UIModule
{
    /// <summary>
    /// The main screen over the level.
    /// </summary>
    public class MainUI : MonoBehaviour
    {
        /// <summary>
        /// What a drag does to an entity in the level editor.
        /// </summary>
        public static EntityModificationMode SelectedEntityModification { get; set; }

        /// <summary>
        /// Starts the run, as the first touch does.
        /// </summary>
        public void TapToPlay()
        {
            GameController.Instance.SetState(GameState.Gameplay);
        }
    }
}
