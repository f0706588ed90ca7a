using Main.CoreModule;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Exposes a delivery target and mouth actions (open, chew, close), each with its own
    /// coroutine.
    /// </summary>
    public class BigBoy : MonoBehaviour
    {
        #region Fields
        /// <summary>
        /// Assigned in the Inspector; private fields marked SerializeField are still saved with the
        /// scene or prefab.
        /// </summary>
        [SerializeField] private Transform headTransform;
        [SerializeField] private Transform deliveryTarget;

        private SkinnedMeshRenderer smr;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Read-only access, so callers cannot replace the serialized target.
        /// </summary>
        public Transform DeliveryTarget => deliveryTarget;
        #endregion Properties

        #region Methods
        private void Awake()
        {
        }

        public void OpenMouth()
        {
        }

        public void CloseMouth()
        {
        }

        public void Chew()
        {
        }

        /// <summary>
        /// Fruit from a kitchen goes into the mouth.
        /// </summary>
        public void AddFruit(Fruit fruit)
        {
            Chew();
        }

        /// <summary>
        /// Coroutine: as written it yields once and resumes on the next frame.
        /// </summary>
        private IEnumerator OpenMouthRoutine()
        {
            yield return null;
        }

        private IEnumerator ChewRoutine()
        {
            yield return null;
        }

        private IEnumerator CloseMouthRoutine()
        {
            yield return null;
        }

        /// <summary>
        /// Also yields a single frame before finishing.
        /// </summary>
        private IEnumerator ScaleHeadRoutine()
        {
            yield return null;
        }
        #endregion Methods
    }
}
