/*
 * Places texture bomb spawners in the level editor: a click on a row whose first cell is empty
 * puts one there with the tool's current texture bomb, and re-selecting the tool steps to the next
 * bomb. The spawner last clicked or grabbed is kept for a delete to remove.
 */
using UnityEngine;
using Main.CoreModule;

namespace Main.LevelEditor
{
    public class TextureBombSpawnerTool : Tool
    {
        System.Type type;
        Entity selectedEntity;
        int textureBomb;

        public override string Name { get => "Spawner (Texture Bomb)"; }
        int ID { get => (int)EntityID.TextureBombSpawner; }
        Vector2Int DefaultGridSize
        {
            get;
            set;
        }

        public override void OnToolSelected()
        {
        }
        /// <summary>
        /// Selecting the tool again moves on to the next texture bomb.
        /// </summary>
        public override void OnToolToggled()
        {
            // With n bomb values the index runs 0 to n-1, then wraps back to 0.
            textureBomb = (textureBomb + 1) % System.Enum.GetValues(typeof(TextureBomb)).Length;
        }
        public override void OnGridClick(Vector2Int position)
        {
            selectedEntity = Find(ID, position);
            // Only the row's first cell is checked; Place still gives null when other footprint
            // cells are taken.
            if (selectedEntity == null && EntitiesHandler.Instance.GetEntityAtCell(MapLayer.Surface, new Vector2Int(0, position.y)) == null)
            {
                selectedEntity = Place(ID, new Vector2Int(0, position.y), new System.Collections.Generic.List<int> { textureBomb });
            }
        }
        public override void OnGridDragBegin(Vector2Int position)
        {
            // Drags never move a spawner; grabbing one only selects it for deletion.
            selectedEntity = Find(ID, position);
        }
        public override void OnGridDrag(Vector2Int from, Vector2Int to)
        {

        }
        public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
        {

        }
        public override void OnDelete()
        {
            if (selectedEntity != null) Delete(selectedEntity);
            selectedEntity = null;
        }
    }
}
