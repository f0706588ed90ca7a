/*
 * Places save files in Unity's per-device persistent data folder.
 */
using UnityEngine;

namespace Main.CoreModule
{
    public static class FileHandler
    {
        public static string GetSaveDirectory()
        {
            return Application.persistentDataPath;
        }
    }
}
