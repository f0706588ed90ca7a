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

        /// <summary>
        /// Reads the maps of the level to play (the current one, or the gold level) into the scene's Level.
        /// </summary>
        private void Awake()
        {
            Instance = this;
            level = GetComponent<Level>();
            JsonUtility.FromJsonOverwrite(LevelDatabase.GetLevelData(AppController.LoadedLevelType).text, level);
            SceneDatabase.ActiveLevel = level;
        }

        private void Start()
        {
            UnpackMaps();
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
            UnpackMap(level.RunwayMap);
            UnpackMap(level.SurfaceMap);
            LevelUnpacked?.Invoke();
        }

        private void PackMaps()
        {
        }

        /// <summary>
        /// Each entry's entity is made from its kind's prefab, placed on its cell and given its saved size, flip and settings.
        /// </summary>
        private void UnpackMap(List<MapEntry> map)
        {
            foreach (MapEntry entry in map)
            {
                EntityRepresentation representation = entry.EntityRepresentation;
                EntitySO entitySO = EntitySO.ByID(representation.ID);
                Vector3 position = representation.MapLayer.ToWorldPosition(entry.GridPosition, entitySO.offset);
                Entity entity = Instantiate(entitySO.Prefab, position, Quaternion.identity, transform).GetComponent<Entity>();
                entity.GridPosition = entry.GridPosition;
                entity.OverrideGridSize(representation.GridSize);
                entity.OverrideIsFlipped(representation.IsFlipped);
                entity.UnpackFlexData(representation.FlexData);
            }
        }

        private void PackMap(List<MapEntry> map, Dictionary<Vector2Int, Entity> entities)
        {
        }

        private void LateUpdate()
        {
        }
    }
}
