using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    public class GoldMaterialRemapper : MonoBehaviour
    {
        [SerializeField] private MeshRenderer meshRenderer;
        /// <summary>
        /// Replacement materials to apply to the mesh renderer.
        /// </summary>
        [SerializeField] private List<Material> materials;

        /// <summary>
        /// On the gold level the mesh takes its gold materials.
        /// </summary>
        private void Awake()
        {
            if (AppController.LoadedLevelType == LevelType.Gold)
            {
                meshRenderer.sharedMaterials = materials.ToArray();
            }
        }
    }
}
