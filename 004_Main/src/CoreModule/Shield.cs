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

        private System.Collections.IEnumerator AnimateInRoutine() {
            return null;
        }

        private System.Collections.IEnumerator AnimateOutRoutine() {
            return null;
        }
    }
}
