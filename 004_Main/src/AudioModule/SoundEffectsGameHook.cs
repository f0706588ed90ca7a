using System.Collections.Generic;
using UnityEngine;

namespace Main.AudioModule
{
    public class SoundEffectsGameHook : CoreModule.GameHook
    {
        /// <summary>
        /// Queued clip requests that LateUpdate plays later in the frame.
        /// </summary>
        private List<PlayClipQuery> playClipQueries;

        private void AddQuery(AudioClip clip, float volume, float pitch)
        {
        }

        private void LateUpdate()
        {
        }

        /// <summary>
        /// Holds one queued play request with its volume and pitch.
        /// </summary>
        private readonly struct PlayClipQuery
        {
            public readonly AudioClip Clip => default;
            public readonly float Volume => default;
            public readonly float Pitch => default;
            public PlayClipQuery(AudioClip clip, float volume, float pitch)
            {
            }
        }
    }
}
