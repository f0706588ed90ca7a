using System;
using UnityEngine;

namespace Main.AudioModule
{
    public static class AudioController
    {
        /// <summary>
        /// Receives the new audio state when audio is turned on or off.
        /// </summary>
        public static Action<bool> AudioStateUpdated;

        /// <summary>
        /// Kept across starts; on unless turned off.
        /// </summary>
        public static bool AudioEnabled { get; set; } = PlayerPrefs.GetInt("AudioEnabled", 1) == 1;

        /// <summary>
        /// Sound goes off or on, is kept so, and is heard so at once.
        /// </summary>
        public static void ToggleAudio()
        {
            AudioEnabled = !AudioEnabled;
            PlayerPrefs.SetInt("AudioEnabled", AudioEnabled ? 1 : 0);
            PlayerPrefs.Save();
            AudioListener.volume = AudioEnabled ? 1f : 0f;
            AudioStateUpdated?.Invoke(AudioEnabled);
        }
    }
}
