using System;
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// The meshes that mold pickups take in turn, each with the yaw it is shown at.
    /// </summary>
    public class MoldMeshProvider : MonoBehaviour
    {
        public static MoldMeshProvider Instance;

        [SerializeField] private List<MoldMesh> meshes;

        public List<MoldMesh> Meshes => meshes;

        private void Awake()
        {
            Instance = this;
        }

        [Serializable]
        public class MoldMesh
        {
            public Mesh mesh;
            public float rotation;
        }
    }
}
