using UnityEngine;
using Main.CoreModule;

namespace Main.LevelEditor
{
    /// <summary>
    /// Editor tool for rotating spikes: a click places a rotator or flips its direction, and a drag
    /// reshapes it along an isometric diagonal.
    /// </summary>
    public class SpikesRotatorTool : Tool
    {
        System.Type type;
        Entity selectedEntity;
        int direction;
        int spikesCount;
        int grabPosition;

        public override string Name { get => "Spikes (Rotator)"; }
        int ID { get => AssetsTable.SpikesRotator; }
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
        public override void OnToolSelected()
        {
        }
        public override void OnToolToggled()
        {
        }
        public override void OnGridClick(Vector2Int position)
        {
            var entity = WorldModel.Instance.GetGridEntityAt(position);
            if (entity != null && entity.ID == ID)
            {
                // This toggle only alternates between two direction values, 0 and 1.
                entity.Direction = 1 - entity.Direction;
            }
            else
            {
                var gridEntity = new Entity
                {
                    ID = ID,
                    Position = position,
                    Direction = direction,
                    SpikesCount = spikesCount,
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
                // The anchor is a diagonal coordinate: x+y for North and x-y otherwise. For
                // example, a rotator at (3,1) facing North gives an anchor of 4.
                if (selectedEntity.Direction == Direction.North)
                    grabPosition = selectedEntity.Position.x + selectedEntity.Position.y;
                else
                    grabPosition = selectedEntity.Position.x - selectedEntity.Position.y;
            }
            else selectedEntity = null;
        }
        public override void OnGridDrag(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null && to != from)
            {
                // The diagonal coordinates are halved with integer division and then offset by
                // one; for example, to=(5,2) facing North gives (1,1)+(7,3)/2 = (4,2).
                if (selectedEntity.Direction == Direction.North)
                    selectedEntity.Position = Vector2Int.one + new Vector2Int(to.x + to.y, to.x - to.y) / 2;
                else
                    selectedEntity.Position = Vector2Int.one + new Vector2Int(to.x + to.y, to.y - to.x) / 2;

                // The count is the distance along x+y from the anchor, so it is never negative;
                // with an anchor of 4 and to=(5,2), the count is 3.
                selectedEntity.SpikesCount = Mathf.Abs(to.x + to.y - grabPosition);
                // The comparison uses x-y against an anchor that was computed from x+y when facing
                // North, so the direction can change partway through a drag.
                selectedEntity.Direction = to.x - to.y < grabPosition ? Direction.North : Direction.East;
            }

        }
        public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null)
            {

                // The final position is computed with the same formula as during the drag, so
                // releasing the drag keeps the last reshaped position.
                if (selectedEntity.Direction == Direction.North)
                    selectedEntity.Position = Vector2Int.one + new Vector2Int(to.x + to.y, to.x - to.y) / 2;
                else
                    selectedEntity.Position = Vector2Int.one + new Vector2Int(to.x + to.y, to.y - to.x) / 2;

                selectedEntity = null;
            }

        }
        public override void OnDelete()
        {
        }
    }
}
