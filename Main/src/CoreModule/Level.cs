using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// The level being played: its maps, one per layer, as saved.
    /// </summary>
    public class Level : MonoBehaviour
    {
        [SerializeField] private List<MapEntry> runwayMap = new List<MapEntry>();
        [SerializeField] private List<MapEntry> surfaceMap = new List<MapEntry>();

        public List<MapEntry> RunwayMap => runwayMap;
        public List<MapEntry> SurfaceMap => surfaceMap;

        /// <summary>
        /// The entity a tutorial points at, and how strongly (0 for none).
        /// </summary>
        public Entity TutorialTarget { get; private set; }
        public float TutorialValue { get; private set; }

        public void SetTutorial(Entity target, float value = 0f)
        {
            TutorialTarget = value > 0f ? target : null;
            TutorialValue = value;
        }
    }
}
