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

        /// <summary>
        /// A new frame: the shared colour is due again.
        /// </summary>
        private void Update()
        {
            colorSet = false;
        }

        /// <summary>
        /// The first outline of the frame moves the shared hue on; every outline takes it.
        /// </summary>
        private void LateUpdate()
        {
            if (!colorSet)
            {
                color = Color.HSVToRGB(Time.time * speed % 1f, 1f, 1f);
                colorSet = true;
            }
            outlinable.OutlineParameters.Color = color;
        }
    }
}
