using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Spawns the popsicles' effects, each from its prefab under Resources/VFX.
    /// </summary>
    public static class VFXManager
    {
        public enum VFXType
        {
            ORNAMENT,
            SAUCE_DROP,
            SAUCE_DRIP,
            SQUASH,
            MESH_PARTICLES,
            SAUCE_PARTICLES,
            TOPPING_STECK,
            TOPPING_DRIP,
        }

        /// <summary>
        /// A one-off effect at a place, tinted; it goes when its particles are done.
        /// </summary>
        public static void Spawn(VFXType type, Vector3 position, Quaternion rotation, Color color = default)
        {
            GameObject vfx = Object.Instantiate(Prefab(type), position, rotation, null);
            vfx.GetComponent<ParticleSystemRenderer>().material.SetColor("_BaseColor", color);
            Object.Destroy(vfx, vfx.GetComponent<ParticleSystem>().main.duration);
        }

        /// <summary>
        /// An effect that stays on a part of a popsicle.
        /// </summary>
        public static GameObject Spawn(VFXType type, Transform parent)
        {
            return Object.Instantiate(Prefab(type), parent);
        }

        private static GameObject Prefab(VFXType type)
        {
            return Resources.Load<GameObject>("VFX/" + type);
        }
    }
}
