/*
 * An asset that holds an ordered list of segments, exposed read-only. It can bake them into a
 * 360-by-1 texture where pixel x holds the colour of the segment covering degree x.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace Main.CoreModule {
    [CreateAssetMenu(fileName = "Wheel_X", menuName = "ScriptableObjects/Wheel", order = 1)]
    public class Wheel : ScriptableObject {
        [SerializeField] private List<WheelSegment> segments;

        public ReadOnlyCollection<WheelSegment> Segments => segments.AsReadOnly();

        /// <summary>
        /// One pixel a degree, round the wheel: each segment's colour over its degrees.
        /// </summary>
        public Texture2D GenerateColorMap() {
            var colorMap = new Texture2D(360, 1);
            var degree = 0;
            foreach (var segment in segments) {
                // Segments fill degrees in list order, and anything past 360 is dropped. For
                // example, segments of 90 and 270 degrees fill pixels 0–89 and 90–359.
                for (var i = 0; i < segment.Degrees && degree < 360; i++, degree++) {
                    colorMap.SetPixel(degree, 0, segment.Color);
                }
            }
            colorMap.Apply();
            return colorMap;
        }
    }
}
