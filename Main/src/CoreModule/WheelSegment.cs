/*
 * An asset describing one wheel segment: the degrees it spans, its colour and its multiplier, all
 * read-only to code.
 */
using UnityEngine;

namespace Main.CoreModule {
    [CreateAssetMenu(fileName = "Wheel_X", menuName = "ScriptableObjects/WheelSegment", order = 1)]
    public class WheelSegment : ScriptableObject {
        [SerializeField] private int degrees;
        public int Degrees => degrees;
        [SerializeField] private Color color;
        public Color Color => color;

        [SerializeField] private int multiplier;
        public int Multiplier => multiplier;
    }
}
