using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// The popsicles' effects' clock and the place their one-off effects appear.
    /// </summary>
    public class PopsicleVFXUpdater : MonoBehaviour
    {
        public static PopsicleVFXUpdater Instance;

        public float vfxDeltaTime;
        public Transform vfxTransform;

        private void Awake()
        {
            Instance = this;
        }

        private void Update()
        {
            vfxDeltaTime = Time.deltaTime;
        }
    }
}
