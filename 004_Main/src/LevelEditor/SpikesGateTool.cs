using UnityEngine;
using Main.CoreModule;

namespace Main.LevelEditor
{
    /// <summary>
    /// Editor tool for spike gates: a click on an empty cell places a gate and a click on an
    /// existing gate cycles its pattern; a drag moves a flipped gate along one axis only.
    /// </summary>
    public class SpikesGateTool : Tool
    {
        System.Type type;
        Entity selectedEntity;
        int grabPosition;
        int pattern;

        public override string Name { get => "Spikes (Gate)"; }
        int ID { get => AssetsTable.SpikesGate; }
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
            // The preview sprite follows the cursor; a RefreshRate of 0 is handed to the iso
            // component rather than left at its default.
            var isoComponent = gameObject.AddComponent<IsoComponent>();
            var spriteRenderer = gameObject.AddComponent<SpriteRenderer>();
            spriteRenderer.material = Core.Directory.DefaultSpriteMaterial;
            spriteRenderer.sprite = AssetsTable.GetSprite(AssetsTable.SpikesPreview);
            isoComponent.SortingLayer = GridMap.kSortingLayer;
            isoComponent.SortingOrderOffset = GridMap.kSortingOrder;
            isoComponent.RefreshRate = 0;

            // A sibling object named "Real" is created under the tool's parent, so it does not
            // inherit the preview's transform, and it starts with the same active state as the
            // preview.
            var root = new GameObject().transform;
            root.name = "Real";
            root.SetParent(transform.parent, false);
            root.gameObject.SetActive(gameObject.activeSelf);

            var realSpriteRenderer = root.gameObject.AddComponent<SpriteRenderer>();
            realSpriteRenderer.material = Core.Directory.DefaultSpriteMaterial;
            // This reads the preview renderer added above, so it must stay after that AddComponent
            // call.
            realSpriteRenderer.sortingLayerID = gameObject.GetComponent<SpriteRenderer>().sortingLayerID;
            realSpriteRenderer.sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
        }
        public override void OnGridClick(Vector2Int position)
        {
            var entity = WorldModel.Instance.GetGridEntityAt(position);
            if (entity != null && entity.ID == ID)
            {
                // The pattern wraps with modulo, so clicking an existing gate walks it through 0
                // to SpikesGatePatterns-1 and back to 0, always starting from the tool's stored
                // pattern rather than the entity's current one.
                entity.Pattern = (pattern + 1) % AssetsTable.SpikesGatePatterns;
            }
            else
            {
                // With auto-fill on, each newly placed gate takes the next pattern; for example,
                // with 4 patterns and a stored pattern of 3, the next gate gets pattern 0.
                var next = Core.PlayerData.Settings.PatternAutoFill ? (pattern + 1) % AssetsTable.SpikesGatePatterns : pattern;

                var gridEntity = new Entity
                {
                    ID = ID,
                    Position = position,
                    Pattern = next,
                    Variation = AssetsTable.Random(),
                    GridSize = DefaultGridSize
                };

                WorldModel.Instance.SetEntityAtGrid(position, gridEntity);

                // The stored pattern only advances after placement succeeds, so the next click
                // continues the sequence.
                if (Core.PlayerData.Settings.PatternAutoFill) pattern = next;
            }
        }
        public override void OnGridDragBegin(Vector2Int position)
        {
            selectedEntity = WorldModel.Instance.GetGridEntityAt(position);
            if (selectedEntity != null && selectedEntity.ID == ID)
            {
                type = selectedEntity.Type;
                // Only one axis is recorded: y for NS-flipped gates and x for WE-flipped gates. A
                // gate flipped in neither way keeps the previous grabPosition.
                if (selectedEntity.FlippedNS) grabPosition = selectedEntity.Position.y;
                else if (selectedEntity.FlippedWE) grabPosition = selectedEntity.Position.x;
            }
            else selectedEntity = null;
        }
        public override void OnGridDrag(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null && to != from)
            {
                // This writes through Position.y, which only changes the entity if Position is a
                // field that can be assigned this way.
                if (selectedEntity.FlippedNS) selectedEntity.Position.y = to.y;
                else if (selectedEntity.FlippedWE) selectedEntity.Position.x = to.x;
            }
        }
        public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
        {
            if (selectedEntity != null)
            {
                // On release the moved axis goes back to the coordinate recorded at drag start, so
                // a drag never leaves the gate displaced.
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
