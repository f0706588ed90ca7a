/*
 * Stores string values in PlayerPrefs by key. Every Save flushes to disk at once, and callers
 * check ExistsData before Load, as StateManager does.
 */
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Saved values by key, kept across starts.
    /// </summary>
    public static class SaveLoad
    {
        public static void Save(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
            PlayerPrefs.Save();
        }

        public static bool ExistsData(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public static string Load(string key)
        {
            return PlayerPrefs.GetString(key);
        }
    }
}
