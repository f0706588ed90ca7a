using UnityEngine;
using Main.CoreModule;

namespace Main.LevelEditor
{
    /// <summary>
    /// Editor tool for topping dispensers: it places a dispenser with the current state and
    /// topping, and a drag along the flipped axis is undone on release.
    /// </summary>
    public class ToppingDispenserTool : Tool
    {
        System.Type type;
        Entity selectedEntity;
        int grabPosition;
        int state;
        int topping;

        public override string Name { get => "Dispenser (Topping)"; }
        int ID { get => (int)EntityID.ToppingDispenser; }
        Vector2Int DefaultGridSize
        {
            get;
            set;
        }

        /// <summary>
        /// Selecting the tool again moves on to the next topping.
        /// </summary>
        public override void OnToolToggled()
        {
            topping = (topping + 1) % System.Enum.GetValues(typeof(Topping)).Length;
        }
        public override void OnToolSelected()
        {
        }
        /// <summary>
        /// A click on an empty row puts a dispenser of the tool's topping across it; a click on a
        /// dispenser leaves it as it is.
        /// </summary>
        public override void OnGridClick(Vector2Int position)
        {
            selectedEntity = Find(ID, position);
            if (selectedEntity == null && EntitiesHandler.Instance.GetEntityAtCell(MapLayer.Surface, new Vector2Int(0, position.y)) == null)
            {
                selectedEntity = Place(ID, new Vector2Int(0, position.y), new System.Collections.Generic.List<int> { topping });
            }
        }
        public override void OnGridDragBegin(Vector2Int position)
        {
            selectedEntity = Find(ID, position);
            if (selectedEntity != null) grabPosition = position.y;
        }
        public override void OnGridDrag(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null && to != from)
            {
                // The dispenser follows the drag while it lasts.
                Preview(selectedEntity, new Vector2Int(0, to.y - grabPosition));
            }
        }
        public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null)
            {
                // On release the dispenser is moved by the rows dragged, where they are free;
                // otherwise it goes back.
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
