/*
 * Spins its transform at speed degrees per second about direction, optionally starting from a
 * random z angle.
 */
using UnityEngine;

namespace Main.CoreModule
{
    public class RotateTransform : MonoBehaviour
    {
        [SerializeField] private Vector3 direction;
        [SerializeField] private bool randomOffset;
        [SerializeField] private float speed;
    
        private void OnEnable()
        {
            if (randomOffset)
            {
                var angle = transform.eulerAngles;
                // The integer overload of Range excludes its upper bound, so the angle is 0 to
                // 359.
                angle.z = Random.Range(0, 360);
                transform.eulerAngles = angle;
            }
        }

        private void Update()
        {
            transform.Rotate(direction * (speed * Time.deltaTime));
        }
    }
}
