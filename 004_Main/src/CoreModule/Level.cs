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
    }
}
