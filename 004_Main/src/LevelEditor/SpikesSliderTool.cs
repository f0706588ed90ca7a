using UnityEngine;
using Main.CoreModule;

namespace Main.LevelEditor
{
    /// <summary>
    /// Editor tool for sliding spikes: placement always faces North, a click steps the spikes one
    /// cell along their direction, and a drag along the flipped axis is undone on release.
    /// </summary>
    public class SpikesSliderTool : Tool
    {
        System.Type type;
        Entity selectedEntity;
        int grabPosition;

        public override string Name { get => "Spikes (Slider)"; }
        int ID { get => AssetsTable.SpikesSlider; }
        Vector2Int DefaultGridSize
        {
            get;
            set;
        }

        void Awake()
        {
            var isoComponent = gameObject.AddComponent<IsoComponent>();
            var spriteRenderer = gameObject.AddComponent<SpriteRenderer>();
            spriteRenderer.material = Core.Directory.DefaultSpriteMaterial;
            spriteRenderer.sprite = AssetsTable.GetSprite(AssetsTable.SpikesPreview);
            isoComponent.SortingLayer = GridMap.kSortingLayer;
            isoComponent.SortingOrderOffset = GridMap.kSortingOrder;
            isoComponent.RefreshRate = 0;

            var root = new GameObject().transform;
            root.name = "Real";
            root.SetParent(transform.parent, false);
            root.gameObject.SetActive(gameObject.activeSelf);

            var realSpriteRenderer = root.gameObject.AddComponent<SpriteRenderer>();
            realSpriteRenderer.material = Core.Directory.DefaultSpriteMaterial;
            realSpriteRenderer.sortingLayerID = gameObject.GetComponent<SpriteRenderer>().sortingLayerID;
            realSpriteRenderer.sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
        }
        public override void OnGridClick(Vector2Int position)
        {
            var entity = WorldModel.Instance.GetGridEntityAt(position);
            if (entity != null && entity.ID == ID)
            {
                // Each click moves the spikes one cell, with North mapped to left and East mapped
                // to up. A direction outside these four cases leaves the position unchanged.
                switch (entity.Direction)
                {
                    case Direction.North:
                        entity.Position += Vector2Int.left;
                        break;
                    case Direction.South:
                        entity.Position += Vector2Int.right;
                        break;
                    case Direction.East:
                        entity.Position += Vector2Int.up;
                        break;
                    case Direction.West:
                        entity.Position += Vector2Int.down;
                        break;
                }
            }
            else
            {
                // New sliders always start facing North, whatever was placed before.
                var gridEntity = new Entity
                {
                    ID = ID,
                    Position = position,
                    Direction = Direction.North,
                    GridSize = DefaultGridSize
                };

                WorldModel.Instance.SetEntityAtGrid(position, gridEntity);
            }
        }
        public override void OnGridDragBegin(Vector2Int position)
        {
            selectedEntity = WorldModel.Instance.GetGridEntityAt(position);
            if (selectedEntity != null && selectedEntity.ID == ID)
            {
                type = selectedEntity.Type;
                // The recorded axis is y when flipped NS and x when flipped WE. If neither flag is
                // set, the previous grab value stays.
                if (selectedEntity.FlippedNS) grabPosition = selectedEntity.Position.y;
                else if (selectedEntity.FlippedWE) grabPosition = selectedEntity.Position.x;
            }
            else selectedEntity = null;
        }
        public override void OnGridDrag(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null && to != from)
            {
                if (selectedEntity.FlippedNS) selectedEntity.Position.y = to.y;
                else if (selectedEntity.FlippedWE) selectedEntity.Position.x = to.x;
            }
        }
        public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null)
            {
                // On release the coordinate recorded at drag start is restored, so the drag only
                // previews the move.
                if (selectedEntity.FlippedNS) selectedEntity.Position.y = grabPosition;
                else if (selectedEntity.FlippedWE) selectedEntity.Position.x = grabPosition;
                selectedEntity = null;
            }
        }
        public override void OnDelete()
        {

        }
    }
}
