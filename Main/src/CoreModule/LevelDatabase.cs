using System.IO;
using Main.LevelEditor;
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

        /// <summary>
        /// Where the level editor saves the current level.
        /// </summary>
        public static string GetEditedLevelPath()
        {
            return System.IO.Path.Combine(EditorFileSystem.LevelsDirectory, $"Level{GetCurrentLevelID() + 1:00}.json");
        }

        public static void SetCurrentLevelID(int levelID)
        {
            PlayerPrefs.SetInt(CurrentLevelKey, levelID);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// The gold level, or the current level (as the level editor saved it, if it did); past the last shipped
        /// level the levels come round again.
        /// </summary>
        public static TextAsset GetLevelData(LevelType levelType)
        {
            if (levelType == LevelType.Gold)
            {
                return Resources.Load<TextAsset>("Levels/Gold");
            }
            if (File.Exists(GetEditedLevelPath()))
            {
                return new TextAsset(File.ReadAllText(GetEditedLevelPath()));
            }
            TextAsset[] levels = Resources.LoadAll<TextAsset>("Levels/Normal");
            return levels[GetCurrentLevelID() % levels.Length];
        }
    }
}
