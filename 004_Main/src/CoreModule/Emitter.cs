using Main.AudioModule;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Plays a sound effect or spawns an effect for something that happens at a place in the level.
    /// </summary>
    public static class Emitter
    {
        public static void EmitAudio(string key, Vector3 position)
        {
            AudioPlayer.Instance.PlayClip(AudioManager.Instance.GetSFX(key));
        }
    }
}
