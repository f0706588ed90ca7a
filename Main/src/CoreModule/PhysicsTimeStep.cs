/*
 * Sets the physics step rate and vertical gravity from Inspector values on Awake. For example, 50
 * steps per second gives a fixed step of 0.02 s.
 */
using UnityEngine;

namespace Main.CoreModule
{
    public class PhysicsTimeStep : MonoBehaviour
    {
        [SerializeField]
        private int stepsPerSecond;
        [SerializeField]
        private float gravity;

        private void Awake()
        {
            Time.fixedDeltaTime = 1f / stepsPerSecond;
            Physics.gravity = new Vector3(0f, gravity, 0f);
        }
    }
}
