/*
 * Base class for grid-placed map entities: it holds the map layer, grid size and flip flag, and
 * offers flex data hooks that subclasses override to save and restore their own settings as int
 * lists. Grid size and flip can be changed only on expandable entities, and a size change calls
 * OnGridSizeOverride so that subclasses can rebuild their geometry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    public class Entity : MonoBehaviour
    {
        [SerializeField] private MapLayer mapLayer;

        [SerializeField] private bool isExpandable;
        [SerializeField] private Vector2Int gridSize;
        [SerializeField, HideInInspector] private bool isFlipped;

        public bool IsFlipped => isFlipped;

        /// <summary>
        /// Instance IDs are unique among live objects but are not kept across sessions.
        /// </summary>
        public int ID => GetInstanceID();

        public Vector2Int GridPosition { get; set; }

        /// <summary>
        /// The kind of entity it is, set where the editor places it.
        /// </summary>
        public EntitySO EntitySO { get; set; }

        public virtual Vector2Int GridSize => gridSize;

        public MapLayer MapLayer => mapLayer;

        public void OverrideGridSize(Vector2Int targetSize)
        {
            if (!isExpandable) return;
            gridSize = targetSize;
            OnGridSizeOverride();
        }

        public void OverrideIsFlipped(bool isFlipped)
        {
            if (!isExpandable) return;
            this.isFlipped = isFlipped;
        }

        /// <summary>
        /// A null result means the entity has no extra data to save.
        /// </summary>
        public virtual List<int> PackFlexData()
        {
            return null;
        }

        public virtual void UnpackFlexData(List<int> flexData)
        {
        }

        protected virtual void OnGridSizeOverride()
        {
        }

        /// <summary>
        /// A selected entity is outlined.
        /// </summary>
        public void Select()
        {
            Outline outline = GetComponent<Outline>();
            if (outline == null)
            {
                // The Outline component is added on first selection and reused after that.
                outline = gameObject.AddComponent<Outline>();
            }
            outline.enabled = true;
        }

        public void Deselect()
        {
            Outline outline = GetComponent<Outline>();
            if (outline != null)
            {
                outline.enabled = false;
            }
        }
    }
}
