/*
 * Level-editor tool for the Runway_Narrow_Side entity type. It is set up like the center runway
 * tool, but each clicked or pressed cell is doubled before pieces are looked up, placed or
 * removed. Clicks are refused on cells with a positive CoreModule.Ramp or CoreModule.Coinladder
 * value. A drag first finds the piece from the pressed cell and the piece's Number, then scans
 * Number passes of left and right bands to set state. Each OnGridDrag step repeats that lookup
 * from the drag start, then resizes the piece for state 1 or 2 or moves it for state 3.
 * OnGridDragEnd removes a piece whose Number compares as 0 and clears the selection.
 */
using System;
using System.Linq;
using Main.CoreModule;
using Main.Gameplay;
using UnityEngine;
using UnityEngine.Extensions;
using UnityEngine.UI;

namespace Main.LevelEditor;

public class RunwayNarrowSideTool : Tool
{
    private Type type;
    private Entity selectedRunway;
    private EntityModificationMode selectedRunwayModification;
    private int grabPosition;
    /// <summary>
    /// state is 0 when no band was hit, 1 for the left band only, 2 for the right band only, and 3
    /// for both. Only the last line of OnGridDragBegin writes it, so the early returns there leave
    /// the previous value in place.
    /// </summary>
    private int state;
    public override string Name => $"{ID}-Runway";
    private int ID => type.Metadata.Tile.ID % 1000;
    private Vector2Int DefaultGridSize { get; set; }
    
    private void Awake()
    {
        var registeredType = EntityTypes.Types.Find(match => match.Metadata.Name == "Runway_Narrow_Side");
        type = registeredType.Clone();
        // As in the center tool, the clone gets its own settings list before Number is given the
        // choices 1 to 36.
        type.Metadata.Settings = registeredType.Metadata.Settings.ToList();
        var setting = type.Metadata.Settings.Find(setting => setting.Name == "Number");
        type.Metadata.Settings[type.Metadata.Settings.IndexOf(setting)] = setting with
        {
            Options = Enumerable.Range(1, 36).Select(value =>
                new EntitySettingsOption(value.ToString(),
                    value.ToString(),
                    System.Type.GetType($"Main.CoreModule.EntityAvailableOptions`1[System.Int32]"),
                    Activator.CreateInstance(typeof(EntityAvailableOptions<int>), value)
                )
            ).ToList(),
        };

        var entityType = type;
        Icon = CloneTemplateImage();
        if (Icon != null)
        {
            Icon.type = Image.Type.Simple;
            Icon.color = Color.white;
        }
        foreach (var child in GetComponentsInChildren<Transform>())
        {
            if (child == transform) continue;
            if (child == transform.GetChild(0)) continue;
            Destroy(child.gameObject);
        }
        if (Application.isPlaying)
        {
            Destroy(GetComponent<Animator>());
        }
        {
            DefaultGridSize = new Vector2Int(2, 2);
            Placeholder = new GameObject("PlaceholderMesh").AddComponent<LineRenderer>();
            Placeholder.transform.SetParent(transform, false);
            Placeholder.loop = false;
            var linewidth = 0.06f;
            Placeholder.startWidth = linewidth;
            Placeholder.endWidth = linewidth;
            Placeholder.useWorldSpace = false;
            Placeholder.material = new Material(Shader.Find("Universal Render Pipeline/Unlit"));
            Placeholder.material.color = new Color(0.2158954f, 0.7924528f, 0.1916119f, 0.5019608f);
            var spriteRenderer = entityType.Metadata.Tile.Prefab.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
            {
                GetComponent<Image>().sprite = spriteRenderer.sprite;
            }
        }
    }

    public override void OnGridClick(Vector2Int position)
    {
        Tilemap tilemap = (Tilemap)Level.Current.Entities;
        // Both the bounds check and the Ramp and Coinladder reads use the clicked cell before
        // doubling.
        if (!tilemap.IsInOfBounds(position, DefaultGridSize) || 
            (tilemap.GetIntAt("CoreModule.Ramp", position)) > 0 ||
            (tilemap.GetIntAt("CoreModule.Coinladder", position)) > 0 
           )
            return;
        // Doubling maps the clicked cell onto this piece's grid, where pieces are found, placed
        // and removed.
        Vector2Int doubledCell = new Vector2Int(position.x * 2, position.y * 2);
        Entity entity = tilemap.GetEntityAt(doubledCell);
        if (entity != null && type.IsSameAs(entity.Type))
        {
            FindAnyObjectByType<RunwayPreview>().enabled = false;
            tilemap.RemoveEntityAt(doubledCell);
        }
        else
        {
            FindAnyObjectByType<RunwayPreview>().enabled = false;
            Entity entityToGrab = new Entity(type, EntityState.Alive, doubledCell, tilemap, DefaultGridSize, BuildSampleOptions(type));
            // This is the same fit test as the center tool, made at the doubled cell.
            bool obstructed = !tilemap.CanFit(doubledCell + new Vector2Int(0, 1), tilemap.RoundDownTileSize(entityToGrab.GridSize) - new Vector2Int(1, 1));
            if (!obstructed)
                tilemap.SwitchTile(doubledCell, entityToGrab);
            else
                tilemap.RemoveEntityAt(doubledCell);
            if (!obstructed && entityToGrab != null)
                InvokeSnapSound();
        }
    }
    
    public override void OnGridDragBegin(Vector2Int position)
    {
        var tilemap = Level.Current.Entities as Tilemap;
        var doubledCell = new Vector2Int(position.x * 2, position.y * 2);
        // The doubled cell must hold a piece of this type before the pressed cell is matched
        // against it.
        selectedRunway = tilemap.GetEntityAt(doubledCell);
        if (selectedRunway == null || !type.IsSameAs(selectedRunway.Type))
            return;
        // Number, read as an int, bounds both the offset search and the band scan below.
        var oldNumber = (int)selectedRunway.SettingsMap["Number"].CurrentValue;
        var vector2Int3 = new Vector2Int(-2, -2);
        var vector2Int4 = new Vector2Int(0, -2);
        var vector2Int5 = new Vector2Int(-2, 0);
        var vector2Int6 = new Vector2Int(0, 0);
        var vector2Int7 = new Vector2Int(0, 1);
        Vector2Int pieceOffset = Vector2Int.zero;
        // Only the diagonal entries are read, and each one is (0,0), so the test reduces to
        // position == doubledCell + (0,-index).
        Vector2Int[,] offsetTable = new Vector2Int[,]
        {
            {vector2Int6, vector2Int5, vector2Int5, vector2Int4, vector2Int3},
            {vector2Int7, vector2Int6, vector2Int5, vector2Int4, vector2Int3},
            {vector2Int7, vector2Int7, vector2Int6, vector2Int4, vector2Int3},
            {vector2Int7, vector2Int7, vector2Int7, vector2Int6, vector2Int5},
            {vector2Int7, vector2Int7, vector2Int7, vector2Int7, vector2Int6}
        };
        // index runs up to Number or 4, whichever is smaller. For example, position (0,2) doubles
        // to (0,4), matches at index 2 when Number is at least 2, and sets pieceOffset to (0,-2).
        for (var index = 0; index < Mathf.Min(oldNumber + 1, offsetTable.GetLength(0)); ++index)
        {
            for (var y = 0; y < index + 1; ++y)
            {
                if (position == doubledCell + new Vector2Int(0, -index) + offsetTable[index, index] + offsetTable[y, y])
                    pieceOffset = new Vector2Int(0, -index);
            }
        }
        // No match, or a match at index 0, leaves the offset at zero and ends the setup without
        // touching state.
        if (pieceOffset == Vector2Int.zero)
            return;
        // The piece is looked up again at the offset cell, (0,2) in the example, and it too must
        // be of this type.
        selectedRunway = Level.Current.Entities.GetEntityAt(doubledCell + pieceOffset);
        if (selectedRunway == null || !type.IsSameAs(selectedRunway.Type))
            return;
        var anchor = selectedRunway.Anchor;
        // The center is taken as one cell up and one cell right of the anchor, not read from the
        // piece.
        var center = anchor + new Vector2Int(1, 1);
        var minLeft = new Vector2Int(0, 0);
        var maxLeft = new Vector2Int(0, 0);
        var range = new Vector2Int(0, 0);
        var vector2Int9 = new Vector2Int(0, 0);
        var minRight = new Vector2Int(0, 0);
        var maxRight = new Vector2Int(0, 0);
        bool leftHit = false,  rightHit = false;
        // Each pass tests bands built from the range and vector2Int9 of the previous pass, because
        // those two are updated after the bounds. With Number 3, pass 0 uses a zero range, pass 1
        // uses range 4, and pass 2 uses range 5 with vector2Int9 (1,1).
        for (int index = 0; index < oldNumber; index++)
        {
            if (selectedRunway.Orientation == Orientation.Horizontal)
            {
                // For horizontal pieces, the left band covers x from anchor.x-1 to anchor.x and
                // rows up to vector2Int9.y above the anchor. The right band runs from the center
                // column to range.x+1 right of the anchor, and from one row below the anchor to
                // range.y above it.
                minLeft = anchor;
                maxLeft = anchor + new Vector2Int(range.x, vector2Int9.y);
                minRight = anchor + new Vector2Int(1, 0);
                maxRight = anchor + new Vector2Int(range.x + 1, range.y);
                vector2Int9 = new Vector2Int(index, index);
                range = new Vector2Int(oldNumber + 1 + index, oldNumber + 1 + index);
            }
            else if (selectedRunway.Orientation == Orientation.Vertical)
            {
                minLeft = anchor;
                maxLeft = anchor + new Vector2Int(range.x, vector2Int9.y);
                // For vertical pieces, the right band starts at the anchor row and reaches
                // range.y+2 rows above it.
                minRight = anchor + new Vector2Int(1, 1);
                maxRight = anchor + new Vector2Int(range.x + 1, range.y + 2);
                vector2Int9 = new Vector2Int(index, index);
                range = new Vector2Int(oldNumber + 1 + index, oldNumber + 1 + index);
            }
            // leftHit and rightHit record whether the left or right band was hit on any pass.
            if (position.x >= minLeft.x - 1 && position.x < center.x && position.y >= minLeft.y && position.y <= maxLeft.y && !leftHit)
            {
                // The left band wins on a pass where both match; the flags let a later pass record
                // the other side, which is how state 3 comes about.
                selectedRunwayModification = EntityModificationMode.ResizeLeft;
                leftHit = true;
            }
            else if (position.x >= center.x && position.x <= maxRight.x && position.y >= minRight.y - 1 && position.y <= maxRight.y && !rightHit)
            {
                selectedRunwayModification = EntityModificationMode.ResizeRight;
                rightHit = true;
            }
            else if (position.y == center.y)
                grabPosition = position.x - minLeft.x;
            else if (position.x == center.x)
                grabPosition = position.y - minLeft.y;
        }
        // Unfolded: both flags give 3, right only gives 2, left only gives 1, and neither gives 0.
        state = leftHit != true || rightHit != true ? (leftHit != false || rightHit != true ? (leftHit != true || rightHit != false ? 0 : 1) : 2) : 3;
    }

    public override void OnGridDrag(Vector2Int from, Vector2Int to)
    {
        var tilemap = Level.Current.Entities as Tilemap;
        // Each step recomputes the piece from the drag start with the same doubling and offset
        // search, rather than keeping the one found in OnGridDragBegin.
        var doubledCell = new Vector2Int(from.x * 2, from.y * 2);
        selectedRunway = tilemap.GetEntityAt(doubledCell);
        if (selectedRunway == null || !type.IsSameAs(selectedRunway.Type))
            return;
        var oldNumber = (int)selectedRunway.SettingsMap["Number"].CurrentValue;
        var vector2Int3 = new Vector2Int(-2, -2);
        var vector2Int4 = new Vector2Int(0, -2);
        var vector2Int5 = new Vector2Int(-2, 0);
        var vector2Int6 = new Vector2Int(0, 0);
        var vector2Int7 = new Vector2Int(0, 1);
        Vector2Int pieceOffset = Vector2Int.zero;
        Vector2Int[,] offsetTable = new Vector2Int[,]
        {
            {vector2Int6, vector2Int5, vector2Int5, vector2Int4, vector2Int3},
            {vector2Int7, vector2Int6, vector2Int5, vector2Int4, vector2Int3},
            {vector2Int7, vector2Int7, vector2Int6, vector2Int4, vector2Int3},
            {vector2Int7, vector2Int7, vector2Int7, vector2Int6, vector2Int5},
            {vector2Int7, vector2Int7, vector2Int7, vector2Int7, vector2Int6}
        };
        for (var index = 0; index < Mathf.Min(oldNumber + 1, offsetTable.GetLength(0)); ++index)
        {
            for (var y = 0; y < index + 1; ++y)
            {
                if (from == doubledCell + new Vector2Int(0, -index) + offsetTable[index, index] + offsetTable[y, y])
                    pieceOffset = new Vector2Int(0, -index);
            }
        }
        if (pieceOffset == Vector2Int.zero)
            return;
        selectedRunway = Level.Current.Entities.GetEntityAt(doubledCell + pieceOffset);
        // The step goes on only for this type and a nonzero state. State 1 also needs the pointer
        // right of the start or at least 12 columns right of the anchor. State 2 needs it left of
        // the start or at least 12 columns left of the anchor.
        if (selectedRunway == null || !(type.IsSameAs(selectedRunway.Type) && state != 0 && ((state != 1 || (to.x > from.x || to.x >= selectedRunway.Anchor.x + 12)) && (state != 2 || (to.x < from.x || to.x <= selectedRunway.Anchor.x - 12)))))
            return;
        var dragDelta = to - from;
        switch (state)
        {
            case 1:
                // Worked case: Number 3 with a drag from x 0 to x 2 gives -2, so the width is -2 +
                // 1 + 6 = 5.
                int leftDragDistance = -dragDelta.x;
                // Height runs from the anchor row to the drag start row, not to the pointer row,
                // and is at least 1.
                int leftHeight = from.y - selectedRunway.Anchor.y;
                var anchor = selectedRunway.Anchor;
                // Width adds one and twice Number to the drag distance, as in state 2; the anchor
                // is then put back.
                selectedRunway.Resize(new Vector2Int(leftDragDistance + 1 + oldNumber * 2, Mathf.Max(leftHeight, 1)));
                // Horizontal pieces keep the saved anchor column but take the row that Resize left
                // them on; vertical pieces return to the full saved anchor.
                if (selectedRunway.Orientation == Orientation.Horizontal)
                    selectedRunway.Move(new Vector2Int(anchor.x, selectedRunway.Anchor.y));
                else
                    selectedRunway.Move(new Vector2Int(anchor.x, anchor.y));
                break;
            case 2:
                // Worked case: Number 2 with a drag from x 5 to x 3 gives -2, so the width is -2 +
                // 1 + 4 = 3.
                int rightDragDistance = dragDelta.x;
                int rightHeight = from.y - selectedRunway.Anchor.y;
                var anchor1 = selectedRunway.Anchor;
                selectedRunway.Resize(new Vector2Int(rightDragDistance + 1 + oldNumber * 2, Mathf.Max(rightHeight, 1)));
                if (selectedRunway.Orientation == Orientation.Horizontal)
                    selectedRunway.Move(new Vector2Int(anchor1.x, selectedRunway.Anchor.y));
                else
                    selectedRunway.Move(new Vector2Int(anchor1.x, anchor1.y));
                break;
            case 3:
                // The new anchor is the pointer minus grabPosition along the piece's axis;
                // grabPosition was measured from the left band's start.
                if (selectedRunway.Orientation == Orientation.Horizontal)
                    tilemap.MoveEntity(selectedRunway, new Vector2Int(to.x - grabPosition, selectedRunway.Anchor.y), grabPosition);
                else
                    tilemap.MoveEntity(selectedRunway, new Vector2Int(selectedRunway.Anchor.x, to.y - grabPosition), grabPosition);
                break;
        }
    }
    
    public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
    {
        // The end-of-drag rule matches the center tool: a piece whose Number compares as 0 is
        // removed along with every Narrowings_Narrow_Full_Vertical_V2 entity.
        bool shouldDelete = selectedRunway != null && type.IsSameAs(selectedRunway.Type) && selectedRunway.Metadata.Settings.Find(setting => setting.Name == "Number").CompareValue == 0;
        Tilemap tilemap = Level.Current.Entities as Tilemap;
        if (shouldDelete)
        {
            tilemap.ClearEntity(selectedRunway);
            tilemap.RemoveEntity(selectedRunway);
            var narrow = tilemap.GetEntitiesOfType(EntityTypes.Types.Find(type => type.Metadata.Name == "Narrowings_Narrow_Full_Vertical_V2"));
            foreach (var wall in narrow)
                FindAnyObjectByType<ConstructTilemapTool>().DestroyEntity(wall.Anchor, false);
            FindAnyObjectByType<RunwayPreview>().enabled = false;
        }
        InvokeSnapSound();
        // state is left as it is here; the next OnGridDragBegin that reaches its last line
        // overwrites it.
        selectedRunway = null;
        selectedRunwayModification = EntityModificationMode.Move;
        grabPosition = 0;
    }

    public override void OnDelete()
    {
        // selectedRunway holds whatever the last drag lookup found, possibly a piece of another
        // type, until OnGridDragEnd clears it.
        if (selectedRunway != null)
        {
            Tilemap tilemap = (Tilemap)Level.Current.Entities;
            tilemap.ClearEntity(selectedRunway);
            tilemap.RemoveEntity(selectedRunway);
        }
    }
}
