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
        /// Starts the run, as the first touch does, of the level that opens next: a retry presses it as the
        /// level loads again, so the run starts at once instead of waiting at the intro.
        /// </summary>
        public void TapToPlay()
        {
            GameController.PlayOnStart = true;
        }
    }
}
