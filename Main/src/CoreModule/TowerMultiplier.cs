/*
 * Labels a tower piece with its multiplier and tints it yellow or pink according to isEven. It can
 * also flash the piece white and enlarged for a tenth of a second, then restore the tint.
 */
using System.Collections;
using TMPro;
using UnityEngine;

namespace Main.CoreModule {
    public class TowerMultiplier : MonoBehaviour {
        [SerializeField] private Transform scaleTransform;
        [SerializeField] private TextMeshPro textMesh;
        [SerializeField] private MeshRenderer meshRenderer;
        
        private Color baseColor;
        
        public void Setup(int multiplier, bool isEven) {
            textMesh.text = "x" + multiplier;
            // baseColor is kept so the flash can restore it. If Flash runs before Setup, the flash
            // ends on the default all-zero colour.
            baseColor = isEven ? new Color(1f, 0.8f, 0.2f) : new Color(1f, 0.5f, 0.7f);
            // Reading material gives this renderer its own copy, so other towers that share the
            // asset keep their own tint.
            meshRenderer.material.SetColor("_BaseColor", baseColor);
        }
        
        public void Flash() {
            StartCoroutine(FlashRoutine());
        }

        /// <summary>
        /// White and a little bigger for a tenth of a second.
        /// </summary>
        private IEnumerator FlashRoutine() {
            meshRenderer.material.SetColor("_BaseColor", Color.white);
            scaleTransform.localScale = Vector3.one * 1.2f;
            yield return new WaitForSeconds(0.1f);
            meshRenderer.material.SetColor("_BaseColor", baseColor);
            scaleTransform.localScale = Vector3.one;
        }
    }
}
