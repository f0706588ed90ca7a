using UnityEngine;
using Main.CoreModule;

namespace Main.LevelEditor
{
    /// <summary>
    /// Editor tool for texture-bomb spawners: it places a spawner carrying the tool's current bomb
    /// value, and clicking an existing spawner does nothing.
    /// </summary>
    public class TextureBombSpawnerTool : Tool
    {
        System.Type type;
        Entity selectedEntity;
        int textureBomb;

        public override string Name { get => "Spawner (Texture Bomb)"; }
        int ID { get => AssetsTable.TextureBombSpawner; }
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

            // The icon is a child of the preview object, so it follows the cursor with the
            // preview, raised slightly above it.
            var iconSpriteRenderer = new GameObject().AddComponent<SpriteRenderer>();
            iconSpriteRenderer.transform.SetParent(transform, false);
            iconSpriteRenderer.material = Core.Directory.DefaultSpriteMaterial;
            iconSpriteRenderer.sprite = AssetsTable.GetSprite(AssetsTable.TextureBombPreview);
            iconSpriteRenderer.transform.localPosition = new Vector3(0f, 0.1f, 0f);
            iconSpriteRenderer.transform.localScale = Vector3.one * .5f;

            var realIconSpriteRenderer = new GameObject().AddComponent<SpriteRenderer>();
            // The icon copy is parented to "Real" instead of the preview, so it stays with the
            // placed representation.
            realIconSpriteRenderer.transform.SetParent(root, false);
            realIconSpriteRenderer.material = Core.Directory.DefaultSpriteMaterial;
            // This copies the sorting settings from the preview icon renderer created just above,
            // so the two icons layer the same way.
            realIconSpriteRenderer.sortingLayerID = iconSpriteRenderer.GetComponent<SpriteRenderer>().sortingLayerID;
            realIconSpriteRenderer.sortingOrder = iconSpriteRenderer.GetComponent<SpriteRenderer>().sortingOrder;
            realIconSpriteRenderer.transform.localPosition = new Vector3(0f, 0.1f, 0f);
            realIconSpriteRenderer.transform.localScale = Vector3.one * .5f;
        }
        public override void OnGridClick(Vector2Int position)
        {
            var entity = WorldModel.Instance.GetGridEntityAt(position);
            // Clicking a spawner that is already there has no effect; it is neither replaced nor
            // changed.
            if (entity != null && entity.ID == ID)
            {

            }
            else
            {
                var gridEntity = new Entity
                {
                    ID = ID,
                    Position = position,
                    TextureBomb = textureBomb,
                    GridSize = DefaultGridSize
                };

                WorldModel.Instance.SetEntityAtGrid(position, gridEntity);
            }
        }
        public override void OnGridDragBegin(Vector2Int position)
        {
            selectedEntity = WorldModel.Instance.GetGridEntityAt(position);
            // The selected spawner is only recorded here, because drag and drag-end do nothing for
            // this tool.
            if (selectedEntity != null && selectedEntity.ID == ID)
            {
                type = selectedEntity.Type;
            }
            else selectedEntity = null;
        }
        public override void OnGridDrag(Vector2Int from, Vector2Int to)
        {

        }
        public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
        {

        }
        public override void OnDelete()
        {

        }
    }
}
