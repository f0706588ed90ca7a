using System.Collections;
using TMPro;
using UnityEngine;

namespace Main.CoreModule {
    /// <summary>
    /// Shows one tower's score multiplier; the base color is kept so a flash can restore it.
    /// </summary>
    public class TowerMultiplier : MonoBehaviour {
        [SerializeField] private Transform scaleTransform;
        [SerializeField] private TextMeshPro textMesh;
        [SerializeField] private MeshRenderer meshRenderer;
        
        private Color baseColor;
        
        /// <summary>
        /// The isEven flag lets neighboring towers be styled differently.
        /// </summary>
        public void Setup(int multiplier, bool isEven) {
        }
        
        public void Flash() {
            StartCoroutine(FlashRoutine());
        }

        private IEnumerator FlashRoutine() {
            return null;
        }
    }
}
