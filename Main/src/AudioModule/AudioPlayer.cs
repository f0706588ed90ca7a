/*
 * Plays clips on AudioSources added to its own GameObject, reusing a pooled source once it stops
 * and adding one only when all are busy, so the pool grows to the most clips heard at once and is
 * never trimmed. Awake sets the static Instance and applies the saved on/off state to the listener
 * volume; delayed play waits in a coroutine, then takes the same path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Main.AudioModule
{
    public class AudioPlayer : MonoBehaviour
    {
        public static AudioPlayer Instance;
        private List<AudioSource> audioSources;

        private void Awake()
        {
            Instance = this;
            audioSources = new List<AudioSource>();
            AudioListener.volume = AudioController.AudioEnabled ? 1f : 0f;
        }

        /// <summary>
        /// Not added to the pool, so GetAudioSource never hands it to another clip; the caller
        /// keeps it.
        /// </summary>
        public AudioSource GetDedicatedAudioSource()
        {
            return gameObject.AddComponent<AudioSource>();
        }

        public void PlayClip(AudioClip clip, float volume = 1f, float pitch = 1f)
        {
            AudioSource audioSource = GetAudioSource();
            audioSource.clip = clip;
            audioSource.volume = volume;
            audioSource.pitch = pitch;
            audioSource.Play();
        }

        public void PlayClipDelayed(float delay, AudioClip clip, float volume = 1f, float pitch = 1f)
        {
            StartCoroutine(DelayRoutine(delay, clip, volume, pitch));
        }

        /// <summary>
        /// A pooled source that is not playing, or a new one for the pool.
        /// </summary>
        private AudioSource GetAudioSource()
        {
            AudioSource audioSource = audioSources.Find(source => !source.isPlaying);
            if (audioSource == null)
            {
                audioSource = gameObject.AddComponent<AudioSource>();
                audioSources.Add(audioSource);
            }
            return audioSource;
        }

        private IEnumerator DelayRoutine(float delay, AudioClip clip, float volume, float pitch)
        {
            yield return new WaitForSeconds(delay);
            PlayClip(clip, volume, pitch);
        }
    }
}
