using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule {
    /// <summary>
    /// Picks one wheel from the list and shows its segments on the renderer.
    /// </summary>
    public class WheelGenerator : MonoBehaviour {
        [SerializeField] private List<Wheel> wheels;
        [SerializeField] private MeshRenderer wheelMeshRenderer;

        private Wheel wheel;

        private void Awake() {
        }

        private void GenerateMultipliers() {
        }
    }
}
