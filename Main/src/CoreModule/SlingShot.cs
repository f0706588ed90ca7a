/*
 * A component whose Start and Update hooks have empty bodies.
 */
using UnityEngine;

namespace Main.CoreModule {
    public class SlingShot : MonoBehaviour {
        private void Start() {
        }

        private void Update() {
        }
    }
}
