using UnityEngine;
using Main.CoreModule;

namespace Main.LevelEditor
{
    /// <summary>
    /// Editor tool for rotating spikes: a click places a rotator or flips its direction, and a drag
    /// from it sets its spikes and direction.
    /// </summary>
    public class SpikesRotatorTool : Tool
    {
        System.Type type;
        Entity selectedEntity;
        int direction;
        int spikesCount;
        int grabPosition;

        public override string Name { get => "Spikes (Rotator)"; }
        int ID { get => (int)EntityID.SpikesRotator; }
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
                // This toggle only alternates between the two turns, 1 and -1.
                var flexData = entity.PackFlexData();
                selectedEntity = Modify(entity, Vector2Int.zero, new System.Collections.Generic.List<int> { flexData[0], -flexData[1] });
            }
            else
            {
                // Direction 0 (North) turns one way, 1 (East) the other.
                selectedEntity = Place(ID, position, new System.Collections.Generic.List<int> { spikesCount, 1 - 2 * direction });
            }
        }
        public override void OnGridDragBegin(Vector2Int position)
        {
            selectedEntity = Find(ID, position);
            if (selectedEntity != null)
            {
                // The anchor is a diagonal coordinate: x+y for North and x-y otherwise. For
                // example, a rotator at (3,1) facing North gives an anchor of 4.
                if (selectedEntity.PackFlexData()[1] == 1)
                    grabPosition = selectedEntity.GridPosition.x + selectedEntity.GridPosition.y;
                else
                    grabPosition = selectedEntity.GridPosition.x - selectedEntity.GridPosition.y;
            }
        }
        public override void OnGridDrag(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null && to != from)
            {
                // The count is the distance along x+y from the anchor, so it is never negative;
                // with an anchor of 4 and to=(5,2), the count is 3.
                spikesCount = Mathf.Abs(to.x + to.y - grabPosition);
                // The comparison uses x-y against an anchor that was computed from x+y when facing
                // North, so the direction can change partway through a drag.
                direction = to.x - to.y < grabPosition ? 0 : 1;
            }

        }
        public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null)
            {

                // The rotator stays on its cell and takes the shape of the drag, which the next
                // rotators placed take too.
                selectedEntity = Modify(selectedEntity, Vector2Int.zero, new System.Collections.Generic.List<int> { spikesCount, 1 - 2 * direction });
            }

        }
        public override void OnDelete()
        {
            if (selectedEntity != null) Delete(selectedEntity);
            selectedEntity = null;
        }
    }
}
