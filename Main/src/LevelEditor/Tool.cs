using System.Collections.Generic;
using Main.CoreModule;
using UnityEngine;

namespace Main.LevelEditor
{
    /// <summary>
    /// Base class for editor tools. The editor forwards selection, grid input and delete events to
    /// the active tool, and every handler defaults to doing nothing.
    /// </summary>
    public abstract class Tool : MonoBehaviour
    {
        public abstract string Name { get; }

        public virtual void OnToolSelected() { }
        public virtual void OnToolToggled() { }
        public virtual void OnToolDeselected() { }
        public virtual void OnGridClick(Vector2Int position) { }
        /// <summary>
        /// A drag arrives as Begin, then any number of Drag calls with from/to cells, then End.
        /// </summary>
        public virtual void OnGridDragBegin(Vector2Int from) { }
        public virtual void OnGridDrag(Vector2Int from, Vector2Int to) { }
        public virtual void OnGridDragEnd(Vector2Int from, Vector2Int to) { }
        public virtual void OnDelete() { }
        public virtual void OnContextualMenuInvoked(Vector2 inputPosition) { }

        /// <summary>
        /// The edit is made, goes in the editor's history and repacks the maps.
        /// </summary>
        protected static void Perform(EditorAction action)
        {
            action.Redo();
            EditorAction.ActionInitialized?.Invoke(action);
            EditorAction.ActionPerformed?.Invoke(action);
        }

        /// <summary>
        /// An entity of the kind goes on the surface at the cell, with its settings, where its cells
        /// are free; the one placed, or null (nothing recorded) where one is taken.
        /// </summary>
        protected static Entity Place(int id, Vector2Int position, List<int> flexData)
        {
            if (!LevelEditorUtils.IsPositionAvailable(EntitiesHandler.Instance.SurfaceLayerEntities, position, EntitySO.ByID(id).footprint))
            {
                return null;
            }
            Perform(new AddEntityAction(new EntityRepresentation(position, EntitySO.ByID(id).footprint, id, MapLayer.Surface, false, flexData)));
            return EntitiesHandler.Instance.GetEntityAtCell(MapLayer.Surface, position);
        }

        /// <summary>
        /// The entity, moved by the offset where its cells are free (otherwise it stays), or given
        /// new settings; the entity as it now stands.
        /// </summary>
        protected static Entity Modify(Entity entity, Vector2Int offset, List<int> flexData)
        {
            EntityRepresentation from = LevelEditorUtils.GetEntityRepresentation(entity);
            EntitiesHandler.Instance.SurfaceLayerEntities.Remove(from.GridPosition);
            bool free = LevelEditorUtils.IsPositionAvailable(EntitiesHandler.Instance.SurfaceLayerEntities, from.GridPosition + offset, from.GridSize);
            EntitiesHandler.Instance.SurfaceLayerEntities.Add(from.GridPosition, entity);
            if (!free)
            {
                return entity;
            }
            Perform(new ModifyEntityAction(from, new EntityRepresentation(from.GridPosition + offset, from.GridSize, from.ID, from.MapLayer, from.IsFlipped, flexData ?? from.FlexData)));
            return EntitiesHandler.Instance.GetEntityAtCell(MapLayer.Surface, from.GridPosition + offset);
        }

        /// <summary>
        /// While a drag lasts the entity shows offset from its cell; Vector2Int.zero puts it back.
        /// </summary>
        protected static void Preview(Entity entity, Vector2Int offset)
        {
            entity.transform.position = MapLayer.Surface.ToWorldPosition(entity.GridPosition + offset, entity.EntitySO.offset);
        }

        protected static void Delete(Entity entity)
        {
            Perform(new DeleteEntityAction(LevelEditorUtils.GetEntityRepresentation(entity)));
        }

        /// <summary>
        /// The entity of the kind at the cell, or null.
        /// </summary>
        protected static Entity Find(int id, Vector2Int position)
        {
            Entity entity = EntitiesHandler.Instance.GetEntityAtCell(MapLayer.Surface, position);
            return entity != null && entity.EntitySO.ID == id ? entity : null;
        }
    }
}
