using Main.LevelEditor;
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Runs before default-order scripts, so Instance and LevelUnpacked can be used from their
    /// Awake and OnEnable.
    /// </summary>
    [DefaultExecutionOrder(-1000)]
    public class LevelMapper : MonoBehaviour
    {
        public static LevelMapper Instance;
        /// <summary>
        /// Raised when map data is unpacked; MagnetPullHandler listens for it.
        /// </summary>
        public static System.Action LevelUnpacked;

        /// <summary>
        /// Flag for map packing still to be done, likely consumed in LateUpdate.
        /// </summary>
        private bool mapPackingPending;
        private Level level;

        private void Awake()
        {
        }

        private void Start()
        {
        }

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        private void OnActionPerformed(EditorAction action)
        {
        }

        private void UnpackMaps()
        {
        }

        private void PackMaps()
        {
        }

        private void UnpackMap(List<MapEntry> map)
        {
        }

        private void PackMap(List<MapEntry> map, Dictionary<Vector2Int, Entity> entities)
        {
        }

        private void LateUpdate()
        {
        }
    }
}
