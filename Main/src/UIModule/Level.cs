/*
 * Shows the current level as "LEVEL n", visible only in the LevelIntro and Gameplay states. The
 * text is set once in Awake, and each enable hides the label until a state change reveals it.
 */
using Main.CoreModule;
using TMPro;
using UnityEngine;

namespace Main.UIModule
{
    public class Level : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI textMesh;

        void Awake()
        {
            textMesh.text = "LEVEL " + LevelManager.Level;
        }

        void OnEnable()
        {
            textMesh.gameObject.SetActive(false);
            GameController.StateUpdated += OnGameStateUpdated;
        }

        void OnDisable()
        {
            GameController.StateUpdated -= OnGameStateUpdated;
        }

        /// <summary>
        /// The level number shows through the intro and the run.
        /// </summary>
        void OnGameStateUpdated(GameState gameState)
        {
            textMesh.gameObject.SetActive(gameState == GameState.LevelIntro || gameState == GameState.Gameplay);
        }
    }
}
