using UnityEngine;

namespace Main.CoreModule
{
    public class AppController : MonoBehaviour
    {
        #region CustomRegion
        /// <summary>
        /// Only this class can set the loaded level type, because the setter is private; other code
        /// can only read it.
        /// </summary>
        public static LevelType LoadedLevelType { get; private set; }
        #endregion Custom Region

        /// <summary>
        /// The app's object (with its transitions and splash) lives through every level load.
        /// </summary>
        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        #region CustomMethods
        /// <summary>
        /// Single entry point for loading a level when the caller holds a LevelType value.
        /// </summary>
        public static void LoadLevelByType(LevelType levelType)
        {
            LoadedLevelType = levelType;
            LevelManager.Instance?.LoadSceneStarted?.Invoke();
            TransitionsHandler.Instance.Transition(levelType);
        }
        
        /// <summary>
        /// Loads the current level of the progression, or restarts it.
        /// </summary>
        public static void LoadLevel()
        {
            LoadLevelByType(LevelType.Normal);
        }

        public static void LoadGoldLevel()
        {
            LoadLevelByType(LevelType.Gold);
        }
        #endregion Custom Methods
    }
}
