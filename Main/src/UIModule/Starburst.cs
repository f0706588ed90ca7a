/*
 * Spins about the Z axis at rotationSpeed degrees per unscaled second, unaffected by time scale.
 */
using UnityEngine;

namespace Main.UIModule
{
    public class Starburst : MonoBehaviour
    {
        [SerializeField] private float rotationSpeed = 75.0f;

        void Update()
        {
            transform.Rotate(new Vector3(0.0f, 0.0f, 1.0f), rotationSpeed * Time.unscaledDeltaTime);
        }
    }
}
