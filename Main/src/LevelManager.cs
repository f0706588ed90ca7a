using System.Linq;
using Main.CoreModule;
using UnityEngine;

namespace Main
{
    /// <summary>
    /// The level being played: its number and where its run ends.
    /// </summary>
    public class LevelManager : MonoBehaviour
    {
        public static LevelManager Instance;

        /// <summary>
        /// The level's number as shown, 1 for the first.
        /// </summary>
        public static int Level => LevelDatabase.GetCurrentLevelID() + 1;

        public static bool IsPlaying => GameController.Instance.State == GameState.Gameplay;

        /// <summary>
        /// Raised as a level opens on its intro, the game's main menu.
        /// </summary>
        public static event System.Action ReturnedToMainMenu;

        /// <summary>
        /// Raised as a level starts loading.
        /// </summary>
        public System.Action LoadSceneStarted;

        /// <summary>
        /// Raised as a level is won, before the next one starts.
        /// </summary>
        public System.Action PreStartLevel;

        /// <summary>
        /// The world z where the runway ends.
        /// </summary>
        public float zMax;

        private void Awake()
        {
            Instance = this;
        }

        private void OnEnable()
        {
            LevelMapper.LevelUnpacked += OnLevelUnpacked;
            GameController.StateUpdated += OnGameStateUpdated;
        }

        private void OnDisable()
        {
            LevelMapper.LevelUnpacked -= OnLevelUnpacked;
            GameController.StateUpdated -= OnGameStateUpdated;
        }

        public bool IsInMainMenu()
        {
            return GameController.Instance.State == GameState.LevelIntro;
        }

        /// <summary>
        /// The level starts again from its intro.
        /// </summary>
        public void ReturnToMainMenu()
        {
            AppController.LoadLevel();
        }

        private void OnGameStateUpdated(GameState gameState)
        {
            if (gameState == GameState.LevelIntro)
            {
                ReturnedToMainMenu?.Invoke();
            }
            else if (gameState == GameState.GameWin)
            {
                PreStartLevel?.Invoke();
            }
        }

        private void OnLevelUnpacked()
        {
            zMax = SceneDatabase.ActiveLevel.RunwayMap.Max(entry => entry.GridPosition.y + entry.EntityRepresentation.GridSize.y) - 0.5f;
        }
    }
}
