/*
 * Animates a character's head by scaling its transform in coroutines: opening stretches it upward,
 * closing brings it back to unit scale, and each chew squashes and restores it around whatever
 * scale it had when the chew began. Adding a fruit triggers a chew. The public methods only start
 * a coroutine and return at once, so the animation plays out over the following frames.
 */
using Main.CoreModule;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    public class BigBoy : MonoBehaviour
    {
        #region Fields
        [SerializeField] private Transform headTransform;
        [SerializeField] private Transform deliveryTarget;

        private SkinnedMeshRenderer smr;
        #endregion Fields

        #region Properties
        public Transform DeliveryTarget => deliveryTarget;
        #endregion Properties

        #region Methods
        private void Awake()
        {
            smr = GetComponentInChildren<SkinnedMeshRenderer>();
        }

        public void OpenMouth()
        {
            StartCoroutine(OpenMouthRoutine());
        }

        public void CloseMouth()
        {
            StartCoroutine(CloseMouthRoutine());
        }

        public void Chew()
        {
            StartCoroutine(ChewRoutine());
        }

        /// <summary>
        /// Fruit from a kitchen goes into the mouth.
        /// </summary>
        public void AddFruit(Fruit fruit)
        {
            Chew();
        }

        /// <summary>
        /// The head stretches up as the mouth opens.
        /// </summary>
        private IEnumerator OpenMouthRoutine()
        {
            // The timing uses elapsed seconds, not frames. For example, at t = 0.075 the y scale
            // is 1 + 0.5 * 0.2 = 1.1, while x and z are held at 1.
            for (float t = 0f; t < 0.15f; t += Time.deltaTime)
            {
                headTransform.localScale = new Vector3(1f, 1f + t / 0.15f * 0.2f, 1f);
                yield return null;
            }
            // The loop exits on the first frame past 0.15 s without writing that frame, so this
            // line snaps the head to the exact full stretch of 1.2.
            headTransform.localScale = new Vector3(1f, 1.2f, 1f);
        }

        private IEnumerator ChewRoutine()
        {
            // Yielding a nested IEnumerator makes Unity run it inside this coroutine, so the chew
            // ends when the squash ends.
            yield return ScaleHeadRoutine();
        }

        private IEnumerator CloseMouthRoutine()
        {
            for (float t = 0f; t < 0.15f; t += Time.deltaTime)
            {
                // This mirrors the opening, going from 1.2 down to 1. It always starts from 1.2,
                // whatever the current scale is.
                headTransform.localScale = new Vector3(1f, 1.2f - t / 0.15f * 0.2f, 1f);
                yield return null;
            }
            headTransform.localScale = Vector3.one;
        }

        /// <summary>
        /// One chew: the head squashes and comes back over a fifth of a second.
        /// </summary>
        private IEnumerator ScaleHeadRoutine()
        {
            // The starting scale is captured so a chew can play over an open or closed mouth and
            // put it back exactly. For example, from (1, 1.2, 1) the peak at t = 0.1 s is (1.1,
            // 1.08, 1).
            Vector3 from = headTransform.localScale;
            for (float t = 0f; t < 0.2f; t += Time.deltaTime)
            {
                headTransform.localScale = new Vector3(from.x * (1f + 0.1f * Mathf.Sin(t / 0.2f * Mathf.PI)), from.y * (1f - 0.1f * Mathf.Sin(t / 0.2f * Mathf.PI)), from.z);
                yield return null;
            }
            headTransform.localScale = from;
        }
        #endregion Methods
    }
}
