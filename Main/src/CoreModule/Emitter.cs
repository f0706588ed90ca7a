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

        /// <summary>
        /// The effect under Resources/VFX by its key, for as long as its particles last.
        /// </summary>
        public static void EmitVFX(string key, Vector3 position)
        {
            GameObject vfx = Object.Instantiate(Resources.Load<GameObject>("VFX/" + key), position, Quaternion.identity, null);
            Object.Destroy(vfx, vfx.GetComponent<ParticleSystem>().main.duration);
        }
    }
}
