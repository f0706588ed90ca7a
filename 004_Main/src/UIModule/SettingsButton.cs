using UnityEngine;

namespace Main.UIModule
{
    /// <summary>
    /// Subscribes to game state changes, but the handler is empty, so state changes have no effect
    /// on this object.
    /// </summary>
    public class SettingsButton : MonoBehaviour
    {
        private void OnEnable()
        {
            Main.CoreModule.GameManager.GameStateUpdatedEvent += OnGameStateUpdated;
            OnGameStateUpdated(Main.CoreModule.GameManager.GameState);
        }

        private void OnDisable()
        {
            Main.CoreModule.GameManager.GameStateUpdatedEvent -= OnGameStateUpdated;
        }

        private void OnGameStateUpdated(Main.CoreModule.GameState gameState)
        {
        }
    }
}
