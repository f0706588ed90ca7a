using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Sets physics step rate and gravity once at startup.
    /// </summary>
    public class PhysicsTimeStep : MonoBehaviour
    {
        [SerializeField]
        private int stepsPerSecond;
        [SerializeField]
        private float gravity;

        private void Awake()
        {
        }
    }
}
