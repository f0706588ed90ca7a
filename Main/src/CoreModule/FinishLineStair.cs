/*
 * Sets up one finish-line stair: Setup moves it along z only, stretches its scalable part
 * vertically, tints it and labels it with its multiplier.
 */
using TMPro;
using UnityEngine;

namespace Main.CoreModule
{
    public class FinishLineStair : MonoBehaviour
    {
        [SerializeField] 
        private Transform scalableTransform;
        
        [SerializeField] 
        private MeshRenderer meshRenderer;
        
        [SerializeField] 
        private TextMeshProUGUI textMesh;

        public void Setup(float z, float height, Color color, int multiplier)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, z);
            scalableTransform.localScale = new Vector3(1f, height, 1f);
            // Going through material rather than sharedMaterial tints only this renderer's own
            // copy.
            meshRenderer.material.SetColor("_BaseColor", color);
            textMesh.text = "x" + multiplier;
        }
    }
}
