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
        int ID { get => AssetsTable.ToppingDispenser; }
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
            spriteRenderer.sprite = AssetsTable.GetSprite(AssetsTable.SpawnerPreview);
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
            // The real renderer is drawn at half scale.
            realSpriteRenderer.transform.localScale = Vector3.one * .5f;

            // The topping icon is a child of the preview, so it moves with the cursor, raised by
            // 0.1 and drawn at half scale.
            var iconSpriteRenderer = new GameObject().AddComponent<SpriteRenderer>();
            iconSpriteRenderer.transform.SetParent(transform, false);
            iconSpriteRenderer.material = Core.Directory.DefaultSpriteMaterial;
            iconSpriteRenderer.sprite = AssetsTable.GetSprite(AssetsTable.ToppingDispensersPreview);
            iconSpriteRenderer.transform.localPosition = new Vector3(0f, 0.1f, 0f);
            iconSpriteRenderer.transform.localScale = Vector3.one * .5f;

            var realIconSpriteRenderer = new GameObject().AddComponent<SpriteRenderer>();
            // The icon copy sits under "Real" and copies the preview icon's sorting, so it needs
            // the preview icon to exist first.
            realIconSpriteRenderer.transform.SetParent(root, false);
            realIconSpriteRenderer.material = Core.Directory.DefaultSpriteMaterial;
            realIconSpriteRenderer.sortingLayerID = iconSpriteRenderer.GetComponent<SpriteRenderer>().sortingLayerID;
            realIconSpriteRenderer.sortingOrder = iconSpriteRenderer.GetComponent<SpriteRenderer>().sortingOrder;
            realIconSpriteRenderer.transform.localPosition = new Vector3(0f, 0.1f, 0f);
            realIconSpriteRenderer.transform.localScale = Vector3.one * .5f;
        }
        public override void OnToolToggled()
        {
        }
        public override void OnToolSelected()
        {
        }
        public override void OnGridClick(Vector2Int position)
        {
            var entity = WorldModel.Instance.GetGridEntityAt(position);
            // Clicking a dispenser that is already there leaves it unchanged.
            if (entity != null && entity.ID == ID)
            {

            }
            else
            {
                var gridEntity = new Entity
                {
                    ID = ID,
                    Position = position,
                    State = state,
                    Topping = topping,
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
                // Only the flipped axis follows the cursor; the other coordinate stays fixed.
                if (selectedEntity.FlippedNS) selectedEntity.Position.y = to.y;
                else if (selectedEntity.FlippedWE) selectedEntity.Position.x = to.x;
            }
        }
        public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null)
            {
                // On release the coordinate recorded at drag start is restored.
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
