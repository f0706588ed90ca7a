using UnityEngine;
using Main.CoreModule;

namespace Main.LevelEditor
{
    /// <summary>
    /// Editor tool for spike gates: a click on an empty row places a gate across it and a click on
    /// an existing gate cycles its pattern; a drag moves a gate along the run.
    /// </summary>
    public class SpikesGateTool : Tool
    {
        System.Type type;
        Entity selectedEntity;
        int grabPosition;
        int pattern;

        public override string Name { get => "Spikes (Gate)"; }
        int ID { get => (int)EntityID.SpikesGate; }
        Vector2Int DefaultGridSize
        {
            get;
            set;
        }

        public override void OnToolSelected()
        {

        }
        public override void OnToolToggled()
        {

        }
        public override void OnGridClick(Vector2Int position)
        {
            var entity = Find(ID, position);
            if (entity != null)
            {
                // The pattern wraps with modulo, so clicking an existing gate walks it from its
                // own pattern through the patterns and back to the first.
                Modify(entity, Vector2Int.zero, new System.Collections.Generic.List<int> { (entity.PackFlexData()[0] + 1) % System.Enum.GetValues(typeof(SpikesGatePattern)).Length });
            }
            else if (EntitiesHandler.Instance.GetEntityAtCell(MapLayer.Surface, new Vector2Int(0, position.y)) == null)
            {
                // Each newly placed gate takes the tool's pattern.
                Place(ID, new Vector2Int(0, position.y), new System.Collections.Generic.List<int> { pattern });
            }
            selectedEntity = Find(ID, position);
        }
        public override void OnGridDragBegin(Vector2Int position)
        {
            selectedEntity = Find(ID, position);
            // The row grabbed: a gate spans the run, so it moves along it only.
            if (selectedEntity != null) grabPosition = position.y;
        }
        public override void OnGridDrag(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null && to != from)
            {
                // The gate follows the drag while it lasts.
                Preview(selectedEntity, new Vector2Int(0, to.y - grabPosition));
            }
        }
        public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null)
            {
                // On release the gate is moved by the rows dragged, where they are free; otherwise
                // it goes back.
                Preview(selectedEntity, Vector2Int.zero);
                Modify(selectedEntity, new Vector2Int(0, to.y - grabPosition), null);
                selectedEntity = null;
            }
        }
        public override void OnDelete()
        {
            if (selectedEntity != null) Delete(selectedEntity);
            selectedEntity = null;
        }
    }
}
