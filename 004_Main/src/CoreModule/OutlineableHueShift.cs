using EPOOutline;
using UnityEngine;

namespace Main.CoreModule
{
    public class OutlineableHueShift : MonoBehaviour
    {
        /// <summary>
        /// Static fields, so every outline shares one hue and speed.
        /// </summary>
        private static float speed;
        private static Color color;
        /// <summary>
        /// Guards the shared color so it is set once per frame, not per instance.
        /// </summary>
        private static bool colorSet;

        [SerializeField]
        private Outlinable outlinable;

        private void Update()
        {
        }

        private void LateUpdate()
        {
        }
    }
}
