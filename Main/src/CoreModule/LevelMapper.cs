using Main.LevelEditor;
using System.Collections.Generic;
using System.IO;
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
        /// Flag for map packing still to be done, consumed in LateUpdate.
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
            EditorAction.ActionPerformed += OnActionPerformed;
        }

        private void OnDisable()
        {
            EditorAction.ActionPerformed -= OnActionPerformed;
        }

        /// <summary>
        /// An edit in the editor marks the maps for packing at the end of the frame.
        /// </summary>
        private void OnActionPerformed(EditorAction action)
        {
            mapPackingPending = true;
        }

        private void UnpackMaps()
        {
            UnpackMap(level.RunwayMap);
            UnpackMap(level.SurfaceMap);
            LevelUnpacked?.Invoke();
        }

        /// <summary>
        /// The editor's entities become the level's maps, and the level is saved where the game loads it from.
        /// </summary>
        private void PackMaps()
        {
            PackMap(level.RunwayMap, EntitiesHandler.Instance.RunwayLayerEntities);
            PackMap(level.SurfaceMap, EntitiesHandler.Instance.SurfaceLayerEntities);
            File.WriteAllText(LevelDatabase.GetEditedLevelPath(), JsonUtility.ToJson(level));
        }

        /// <summary>
        /// Each entry's entity is made from its kind's prefab, placed on its cell and given its saved size, flip and settings.
        /// </summary>
        private void UnpackMap(List<MapEntry> map)
        {
            foreach (MapEntry entry in map)
            {
                EntityRepresentation representation = entry.EntityRepresentation;
                // In the editor, its entities handler places the entity and keeps it.
                if (EntitiesHandler.Instance != null)
                {
                    EntitiesHandler.Instance.AddEntity(representation);
                    continue;
                }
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
            map.Clear();
            foreach (KeyValuePair<Vector2Int, Entity> entity in entities)
            {
                map.Add(new MapEntry(entity.Key, LevelEditorUtils.GetEntityRepresentation(entity.Value)));
            }
        }

        private void LateUpdate()
        {
            if (mapPackingPending)
            {
                mapPackingPending = false;
                PackMaps();
            }
        }
    }
}
