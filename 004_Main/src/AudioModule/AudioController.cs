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

        public static bool AudioEnabled { get; set; }

        public static void ToggleAudio()
        {
        }
    }
}
