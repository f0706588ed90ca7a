/*
 * On Awake, picks one wheel at random and sets its baked colour map as the _ColorMap texture on
 * the wheel's material.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule {
    public class WheelGenerator : MonoBehaviour {
        [SerializeField] private List<Wheel> wheels;
        [SerializeField] private MeshRenderer wheelMeshRenderer;

        private Wheel wheel;

        private void Awake() {
            // The integer Random.Range excludes the maximum, so any index from 0 to Count-1 can be
            // picked.
            wheel = wheels[Random.Range(0, wheels.Count)];
            GenerateMultipliers();
        }

        /// <summary>
        /// The wheel's segments become its colour map.
        /// </summary>
        private void GenerateMultipliers() {
            wheelMeshRenderer.material.SetTexture("_ColorMap", wheel.GenerateColorMap());
        }
    }
}
