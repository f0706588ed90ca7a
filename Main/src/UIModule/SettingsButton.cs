using UnityEngine;

namespace Main.UIModule
{
    /// <summary>
    /// The settings button is there at the level's intro, the game's menu, and while the settings
    /// are open.
    /// </summary>
    public class SettingsButton : MonoBehaviour
    {
        private void OnEnable()
        {
            Main.CoreModule.GameController.StateUpdated += OnGameStateUpdated;
            OnGameStateUpdated(Main.CoreModule.GameController.Instance.State);
        }

        private void OnDisable()
        {
            Main.CoreModule.GameController.StateUpdated -= OnGameStateUpdated;
        }

        private void OnGameStateUpdated(Main.CoreModule.GameState gameState)
        {
            bool shown = gameState == Main.CoreModule.GameState.LevelIntro || gameState == Main.CoreModule.GameState.Settings;
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(shown);
            }
        }
    }
}
