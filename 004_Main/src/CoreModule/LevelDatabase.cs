using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// The player's place in the progression and the shipped levels' map data (Resources/Levels).
    /// </summary>
    public static class LevelDatabase
    {
        private const string CurrentLevelKey = "CurrentLevelID";

        /// <summary>
        /// 0 for the first level; kept across starts.
        /// </summary>
        public static int GetCurrentLevelID()
        {
            return PlayerPrefs.GetInt(CurrentLevelKey, 0);
        }

        public static void SetCurrentLevelID(int levelID)
        {
            PlayerPrefs.SetInt(CurrentLevelKey, levelID);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// The gold level, or the current level; past the last shipped level the levels come round again.
        /// </summary>
        public static TextAsset GetLevelData(LevelType levelType)
        {
            if (levelType == LevelType.Gold)
            {
                return Resources.Load<TextAsset>("Levels/Gold");
            }
            TextAsset[] levels = Resources.LoadAll<TextAsset>("Levels/Normal");
            return levels[GetCurrentLevelID() % levels.Length];
        }
    }
}
