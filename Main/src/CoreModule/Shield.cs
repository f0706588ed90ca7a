using UnityEngine;

namespace Main.CoreModule {
    /// <summary>
    /// Drives a shield's show and hide animations; the renderer is exposed so callers can change
    /// its material.
    /// </summary>
    public class Shield : MonoBehaviour {
        
        [SerializeField] private MeshRenderer meshRenderer;
        public MeshRenderer MeshRenderer => meshRenderer;
        
        public void AnimateOut() {
            // Each call starts a new coroutine, so overlapping calls run side by side.
            StartCoroutine(AnimateOutRoutine());
        }

        public void AnimateIn() {
            StartCoroutine(AnimateInRoutine());
        }

        /// <summary>
        /// The shield grows to its size over a quarter of a second.
        /// </summary>
        private System.Collections.IEnumerator AnimateInRoutine() {
            for (float t = 0f; t < 0.25f; t += Time.deltaTime) {
                transform.localScale = Vector3.one * (t / 0.25f);
                yield return null;
            }
            transform.localScale = Vector3.one;
        }

        /// <summary>
        /// The shield shrinks away over a quarter of a second.
        /// </summary>
        private System.Collections.IEnumerator AnimateOutRoutine() {
            for (float t = 0f; t < 0.25f; t += Time.deltaTime) {
                transform.localScale = Vector3.one * (1f - t / 0.25f);
                yield return null;
            }
            transform.localScale = Vector3.zero;
        }
    }
}
