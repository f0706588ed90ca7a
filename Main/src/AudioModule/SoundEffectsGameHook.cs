/*
 * Collects clip requests during the frame and plays them all through AudioPlayer.Instance in
 * LateUpdate, then empties the list so each request plays once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Main.AudioModule
{
    public class SoundEffectsGameHook : CoreModule.GameHook
    {
        private List<PlayClipQuery> playClipQueries;

        /// <summary>
        /// The list is made on the first request, so LateUpdate does nothing until one arrives.
        /// </summary>
        private void AddQuery(AudioClip clip, float volume, float pitch)
        {
            (playClipQueries ??= new List<PlayClipQuery>()).Add(new PlayClipQuery(clip, volume, pitch));
        }

        /// <summary>
        /// The frame's queued clips play together, once the frame's events are in.
        /// </summary>
        private void LateUpdate()
        {
            if (playClipQueries == null) return;
            playClipQueries.ForEach(query => AudioPlayer.Instance.PlayClip(query.Clip, query.Volume, query.Pitch));
            playClipQueries.Clear();
        }

        /// <summary>
        /// Holds one request's clip, volume and pitch until LateUpdate passes them to PlayClip.
        /// </summary>
        private readonly struct PlayClipQuery
        {
            public readonly AudioClip Clip { get; }
            public readonly float Volume { get; }
            public readonly float Pitch { get; }
            public PlayClipQuery(AudioClip clip, float volume, float pitch)
            {
                Clip = clip;
                Volume = volume;
                Pitch = pitch;
            }
        }
    }
}
