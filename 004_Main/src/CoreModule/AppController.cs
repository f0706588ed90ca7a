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

        private void Awake()
        {
        }

        #region CustomMethods
        /// <summary>
        /// Single entry point for loading a level when the caller holds a LevelType value.
        /// </summary>
        public static void LoadLevelByType(LevelType levelType)
        {
        }
        
        public static void LoadLevel()
        {
        }

        public static void LoadGoldLevel()
        {
        }
        #endregion Custom Methods
    }
}
