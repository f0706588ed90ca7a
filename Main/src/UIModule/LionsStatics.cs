using UnityEngine;

namespace Main.UIModule
{
    public static class LionsStatics
    {
        /// <summary>
        /// The player's progress is written to the save data.
        /// </summary>
        public static void SaveProgress()
        {
            PlayerPrefs.Save();
        }
    }
}
