// Stand-in for Unity's particle systems, rigidbodies, audio, sprites and animation curves: nothing is simulated, drawn or heard; they keep what is set on them, and a played sound is logged.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public MainModule main { get; } = new MainModule();

        public EmissionModule emission { get; } = new EmissionModule();

        public TextureSheetAnimationModule textureSheetAnimation { get; } = new TextureSheetAnimationModule();

        public VelocityOverLifetimeModule velocityOverLifetime { get; } = new VelocityOverLifetimeModule();

        public bool isPlaying { get; private set; }

        /// <summary>
        /// No particle is ever emitted: particleCount and GetParticles always give 0 and
        /// SetParticles does nothing, while Unity reports live particles.
        /// </summary>
        public int particleCount => 0;

        public void Play()
        {
            this.isPlaying = true;
        }

        public int GetParticles(Particle[] particles) => 0;

        public void SetParticles(Particle[] particles, int size)
        {
        }

        public struct Particle
        {
        }

        public struct MinMaxCurve
        {
            public float constant;

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve { constant = constant };
        }

        public class MainModule
        {
            public float duration { get; set; } = 1f;

            public MinMaxCurve startLifetime { get; set; } = 1f;

            public int maxParticles { get; set; } = 1000;
        }

        public class EmissionModule
        {
            public bool enabled { get; set; } = true;
        }

        public class TextureSheetAnimationModule
        {
            private readonly Dictionary<int, Sprite> sprites = new Dictionary<int, Sprite>();

            public void SetSprite(int index, Sprite sprite)
            {
                this.sprites[index] = sprite;
            }
        }

        public class VelocityOverLifetimeModule
        {
            public MinMaxCurve z { get; set; }
        }
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public enum ForceMode
    {
        VelocityChange,
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Starts kinematic here, whereas a Unity Rigidbody's default is false.
        /// </summary>
        public bool isKinematic { get; set; } = true;

        public Vector3 velocity { get; set; }

        public Vector3 angularVelocity { get; set; }

        /// <summary>
        /// The force is added to velocity whatever the mode and even on a kinematic body, which
        /// Unity would leave unmoved; it matches only VelocityChange.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            this.velocity += force;
        }

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            this.angularVelocity += torque;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
        public float length { get; set; } = 0.5f;
    }

    /// <summary>A sound "plays" for its clip's length; each play is logged.</summary>
    public class AudioSource : Behaviour
    {
        private float playingUntil = float.MinValue;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public float pitch { get; set; } = 1f;

        public bool isPlaying => Time.time < this.playingUntil;

        public void Play()
        {
            this.playingUntil = Time.time + (this.clip != null ? this.clip.length : 0f);
            Debug.Log("Audio: " + (this.clip != null ? this.clip.name : "no clip") + (AudioListener.volume == 0f ? " (muted)" : ""));
        }
    }

    /// <summary>What hears the sounds: its volume scales them all.</summary>
    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    [System.Serializable]
    public class AnimationCurve
    {
    }
}
