using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Main.AudioModule
{
    public class AudioPlayer : MonoBehaviour
    {
        /// <summary>
        /// A single shared instance that other scripts call to play sounds.
        /// </summary>
        public static AudioPlayer Instance;
        private List<AudioSource> audioSources;

        private void Awake()
        {
        }

        /// <summary>
        /// Hands out a source reserved for one caller's use.
        /// </summary>
        public AudioSource GetDedicatedAudioSource()
        {
            return default;
        }

        public void PlayClip(AudioClip clip, float volume = 1f, float pitch = 1f)
        {
        }

        /// <summary>
        /// The clip waits through a coroutine on this component, so disabling or destroying it
        /// drops clips that have not started.
        /// </summary>
        public void PlayClipDelayed(float delay, AudioClip clip, float volume = 1f, float pitch = 1f)
        {
        }

        private AudioSource GetAudioSource()
        {
            return default;
        }

        private IEnumerator DelayRoutine(float delay, AudioClip clip, float volume, float pitch)
        {
            return default;
        }
    }
}
