using UnityEngine;
using Main.CoreModule;

namespace Main.LevelEditor
{
    /// <summary>
    /// Editor tool for sliding spikes: a slider goes across the clicked row, a click steps it one
    /// row along the run, and a drag moves it along the run.
    /// </summary>
    public class SpikesSliderTool : Tool
    {
        System.Type type;
        Entity selectedEntity;
        int grabPosition;

        public override string Name { get => "Spikes (Slider)"; }
        int ID { get => (int)EntityID.SpikesSlider; }
        Vector2Int DefaultGridSize
        {
            get;
            set;
        }

        public override void OnGridClick(Vector2Int position)
        {
            var entity = Find(ID, position);
            if (entity != null)
            {
                // Each click moves the spikes one row along the run, which they all face.
                selectedEntity = Modify(entity, Vector2Int.up, null);
            }
            else
            {
                // New sliders span the row they are put on.
                selectedEntity = Place(ID, new Vector2Int(0, position.y), new System.Collections.Generic.List<int>());
            }
        }
        public override void OnGridDragBegin(Vector2Int position)
        {
            selectedEntity = Find(ID, position);
            // The row grabbed: a slider spans the run, so it moves along it only.
            if (selectedEntity != null) grabPosition = position.y;
        }
        public override void OnGridDrag(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null && to != from)
            {
                Preview(selectedEntity, new Vector2Int(0, to.y - grabPosition));
            }
        }
        public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null)
            {
                // On release the slider is moved by the rows dragged, where they are free;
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
