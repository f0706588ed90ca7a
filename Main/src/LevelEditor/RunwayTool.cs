/*
 * Editor tool that places and removes plain runway pieces with a click, and resizes them from
 * either side or moves them by dragging. Awake prepares a private copy of the runway type whose
 * number setting offers 1 to 36, then builds the button icon and a line placeholder. A drag runs
 * OnGridDragBegin, then OnGridDrag for each step, then OnGridDragEnd. Begin picks the mode and
 * grab offset that the steps read, and the end removes a piece whose number compares equal to 0
 * and resets the selection, mode and offset. OnDelete acts only on a piece selected since the last
 * drag end.
 */
using System;
using System.Linq;
using Main.CoreModule;
using Main.Gameplay;
using UnityEngine;
using UnityEngine.Extensions;
using UnityEngine.UI;

namespace Main.LevelEditor;

/// <summary>
/// Editor tool for plain "Runway" pieces. Its setting is named lower-case "number", unlike the
/// narrow variants.
/// </summary>
public class RunwayTool : Tool
{
    /// <summary>
    /// The private clone of the registered "Runway" type; every type check compares against it, and
    /// placement builds its samples from it.
    /// </summary>
    private Type type;
    private Entity selectedRunway;
    private EntityModificationMode selectedRunwayModification;
    /// <summary>
    /// Offset from the anchor at which a move drag grabbed the piece, along the centre row or
    /// column; moves subtract it from the pointer so the piece keeps its place under the cursor.
    /// </summary>
    private int grabPosition;
    public override string Name => $"{ID}-Runway";
    /// <summary>
    /// The last three decimal digits of the tile ID, used as the prefix of Name; a tile ID of 2017
    /// gives "17-Runway".
    /// </summary>
    private int ID => type.Metadata.Tile.ID % 1000;
    private Vector2Int DefaultGridSize { get; set; }
    
    /// <summary>
    /// Must run before any grid callback, since each of them reads type or DefaultGridSize set
    /// here.
    /// </summary>
    private void Awake()
    {
        var registeredType = EntityTypes.Types.Find(match => match.Metadata.Name == "Runway");
        type = registeredType.Clone();
        // The clone gets its own list, so the replacement below changes only this tool's settings
        // and not the registered type's.
        type.Metadata.Settings = registeredType.Metadata.Settings.ToList();
        // If no setting is named "number", IndexOf gives -1 and the replacement throws.
        var setting = type.Metadata.Settings.Find(setting => setting.Name == "number");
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
        // GetComponentsInChildren also returns this object's own transform, hence the first skip;
        // only the first child survives.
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
            // This 2x2 size is used both for the bounds check on a click and as the size of each
            // newly placed piece.
            DefaultGridSize = new Vector2Int(2, 2);
            // The placeholder is an open line of width 0.06 in the tool's local space, drawn with
            // an unlit, half-transparent green material.
            Placeholder = new GameObject("PlaceholderMesh").AddComponent<LineRenderer>();
            Placeholder.transform.SetParent(transform, false);
            Placeholder.loop = false;
            var linewidth = 0.06f;
            Placeholder.startWidth = linewidth;
            Placeholder.endWidth = linewidth;
            Placeholder.useWorldSpace = false;
            Placeholder.material = new Material(Shader.Find("Universal Render Pipeline/Unlit"));
            Placeholder.material.color = new Color(0.2158954f, 0.7924528f, 0.1916119f, 0.5019608f);
            // The button keeps its own sprite when the prefab has no SpriteRenderer.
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
        if (!tilemap.IsInOfBounds(position, DefaultGridSize))
            return;
        Entity entity = tilemap.GetEntityAt(position);
        // A click on an entity of another type falls through to placement.
        if (entity != null && type.IsSameAs(entity.Type))
        {
            tilemap.RemoveEntityAt(position);
        }
        else
        {
            Entity entityToGrab = new Entity(type, EntityState.Alive, position, tilemap, DefaultGridSize, BuildSampleOptions(type));
            // If the area one row above the click, sized to the sample's rounded-down size less
            // one, is not free, whatever sits at the click is removed instead.
            bool obstructed = !tilemap.CanFit(position + new Vector2Int(0, 1), tilemap.RoundDownTileSize(entityToGrab.GridSize) - new Vector2Int(1, 1));
            if (!obstructed)
                tilemap.SwitchTile(position, entityToGrab);
            else
                tilemap.RemoveEntityAt(position);
            if (!obstructed && entityToGrab != null)
                InvokeSnapSound();
        }
    }
    
    public override void OnGridDragBegin(Vector2Int position)
    {
        // A press on an empty cell leaves the selection as the last drag end left it, which is
        // null.
        Entity entity = Level.Current.Entities.GetEntityAt(position);
        if (entity == null)
            return;
        var gridSize = entity.GridSize;
        var anchor = entity.Anchor;

        // The entity is selected before the type check, so a press on a piece of another type
        // still leaves it selected until the drag ends.
        selectedRunway = entity;
        if (!type.IsSameAs(selectedRunway.Type))
            return;
        var center = selectedRunway.Center;
        gridSize = selectedRunway.GridSize;
        // The hit box is one wider than the grid size: for size (3,2) it is (4,2), so the left
        // band reaches anchor.x+4.
        var hitWidth = gridSize[0] + 1;
        gridSize = selectedRunway.GridSize;
        int hitHeight = gridSize[1];
        Vector2Int hitSize = new Vector2Int(hitWidth, hitHeight);
        var minLeft = anchor;
        var maxLeft = anchor + new Vector2Int(hitSize.x, hitSize.y - 1);
        var minRight = anchor + new Vector2Int(1, 0);
        var maxRight = anchor + new Vector2Int(hitSize.x + 1, hitSize.y);
        // For a piece of size (3,2) anchored at (4,4), the left band accepts x from 3 up to, but
        // not including, center.x, and y from 4 to 5.
        if (position.x >= minLeft.x - 1 && position.x < center.x && position.y >= minLeft.y && position.y <= maxLeft.y)
        {
            selectedRunwayModification = EntityModificationMode.ResizeLeft;
        }
        else
        {
            // Outside the right band the press selects move mode, recording the offset along the
            // centre row or, failing that, the centre column.
            if (position.x <= center.x || position.x > maxRight.x || position.y < minRight.y - 1 || position.y > maxRight.y)
            {
                if (position.y == center.y)
                {
                    grabPosition = position.x - minLeft.x;
                    return;
                }

                if (position.x == center.x)
                    grabPosition = position.y - minLeft.y;

                // No move branch sets selectedRunwayModification, so move mode relies on
                // OnGridDragEnd having reset it; a press off both centre lines keeps grabPosition
                // at its reset value of 0.
                return;
            }
            // For the same (3,2) piece at (4,4), the right band takes x beyond center.x up to 9
            // and y from 3 to 6.
            selectedRunwayModification = EntityModificationMode.ResizeRight;
        }
    }
    
    public override void OnGridDrag(Vector2Int from, Vector2Int to)
    {
        Tilemap entities = Level.Current.Entities as Tilemap;
        // The piece is looked up again at from on every step instead of reusing the selection from
        // drag begin, so the step does nothing unless a runway covers that cell.
        var entityAt = entities.GetEntityAt(from);
        if (entityAt == null || !type.IsSameAs(entityAt.Type))
            return;
        var settingsMap = entityAt.SettingsMap;
        // CurrentValue is unboxed to int, which throws if the setting holds a value of another
        // type.
        int oldNumber = (int)settingsMap["number"].CurrentValue;
        selectedRunway = entityAt;
        // The drag is skipped while the pointer is in the anchor's column during a resize, which
        // keeps the width from collapsing to the raw offset.
        if (!type.IsSameAs(selectedRunway.Type) || selectedRunway.Anchor.x == to.x && (selectedRunwayModification == EntityModificationMode.ResizeLeft || selectedRunwayModification == EntityModificationMode.ResizeRight))
            return;
        if (selectedRunwayModification == EntityModificationMode.ResizeLeft)
        {
            int dragDistance = -(to.x - from.x);
            int height = to.y - selectedRunway.Anchor.y;
            var anchor = selectedRunway.Anchor;
            // Dragging left 5 with Number 3 gives a width of 5+1+6 = 12, as the right resize does.
            selectedRunway.Resize(new Vector2Int(dragDistance + 1 + oldNumber * 2, Mathf.Max(height, 1)));
            // A horizontal piece keeps the y the resize gave it and gets back only its x; a
            // vertical piece gets back its whole anchor.
            if (selectedRunway.Orientation == Orientation.Horizontal)
                selectedRunway.Move(new Vector2Int(anchor.x, selectedRunway.Anchor.y));
            else
                selectedRunway.Move(new Vector2Int(anchor.x, anchor.y));
        }
        else if (selectedRunwayModification == EntityModificationMode.ResizeRight)
        {
            // Dragging right by 4 with number 2 gives a width of 4+1+4 = 9.
            int dragDistance = to.x - from.x;
            int height = to.y - selectedRunway.Anchor.y;
            var anchor = selectedRunway.Anchor;
            selectedRunway.Resize(new Vector2Int(dragDistance + 1 + oldNumber * 2, Mathf.Max(height, 1)));
            if (selectedRunway.Orientation == Orientation.Horizontal)
                selectedRunway.Move(new Vector2Int(anchor.x, selectedRunway.Anchor.y));
            else
                selectedRunway.Move(new Vector2Int(anchor.x, anchor.y));
        }
        else if (selectedRunway.Orientation == Orientation.Horizontal)
            entities.MoveEntity(selectedRunway, new Vector2Int(to.x - grabPosition, selectedRunway.Anchor.y), grabPosition);
        else
            entities.MoveEntity(selectedRunway, new Vector2Int(selectedRunway.Anchor.x, to.y - grabPosition), grabPosition);
    }
    
    public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
    {
        // Looks the setting up by "number" to match Awake.
        bool shouldDelete = selectedRunway != null && type.IsSameAs(selectedRunway.Type) && selectedRunway.Metadata.Settings.Find(setting => setting.Name == "number").CompareValue == 0;
        Tilemap tilemap = Level.Current.Entities as Tilemap;
        if (shouldDelete)
        {
            tilemap.ClearEntity(selectedRunway);
            tilemap.RemoveEntity(selectedRunway);
            // Every narrowing wall on the map is destroyed through ConstructTilemapTool, not only
            // those next to the removed piece.
            var narrow = tilemap.GetEntitiesOfType(EntityTypes.Types.Find(type => type.Metadata.Name== "Narrowings_Narrow_Full_Vertical_V2"));
            foreach (var wall in narrow)
                FindAnyObjectByType<ConstructTilemapTool>().DestroyEntity(wall.Anchor, false);
            FindAnyObjectByType<RunwayPreview>().enabled = false;
        }
        InvokeSnapSound();
        // Clearing the selection here makes a later OnDelete do nothing until another drag begins.
        selectedRunway = null;
        selectedRunwayModification = EntityModificationMode.Move;
        grabPosition = 0;
    }

    public override void OnDelete()
    {
        if (selectedRunway != null)
        {
            Tilemap tilemap = (Tilemap)Level.Current.Entities;
            // The piece's cells are cleared before the entity itself is removed from the tilemap.
            tilemap.ClearEntity(selectedRunway);
            tilemap.RemoveEntity(selectedRunway);
        }
    }
}
