using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace Main.CoreModule {
    [CreateAssetMenu(fileName = "Wheel_X", menuName = "ScriptableObjects/Wheel", order = 1)]
    public class Wheel : ScriptableObject {
        [SerializeField] private List<WheelSegment> segments;

        /// <summary>
        /// The list is handed out read-only, so callers cannot add or remove segments.
        /// </summary>
        public ReadOnlyCollection<WheelSegment> Segments => segments.AsReadOnly();

        public Texture2D GenerateColorMap() {
            return null;
        }
    }
}
