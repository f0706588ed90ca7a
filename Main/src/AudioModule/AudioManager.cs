using UnityEngine;

namespace Main.AudioModule
{
    /// <summary>
    /// The sound effects' clips, found by key under Resources/SFX.
    /// </summary>
    public class AudioManager
    {
        public static AudioManager Instance { get; } = new AudioManager();

        public AudioClip GetSFX(string key)
        {
            return Resources.Load<AudioClip>("SFX/" + key);
        }
    }
}
