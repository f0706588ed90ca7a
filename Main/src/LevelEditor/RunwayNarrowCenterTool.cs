/*
 * Level-editor tool for the Runway_Narrow_Center entity type. Awake clones the registered type
 * with Number choices 1 to 36 and sets up the tool's icon and a line placeholder, and the grid
 * callbacks then add, remove, resize and move pieces of that type in the current level's tilemap.
 * A click adds a piece at the cell, or removes one of this type that is already there. A drag runs
 * through three calls: OnGridDragBegin picks the piece and chooses a left resize, a right resize
 * or a move with a grab offset; OnGridDrag applies that choice on each step; OnGridDragEnd deletes
 * the piece when its Number compares as 0 and resets the shared drag fields.
 */
using System;
using System.Linq;
using Main.CoreModule;
using Main.Gameplay;
using UnityEngine;
using UnityEngine.Extensions;
using UnityEngine.UI;

namespace Main.LevelEditor;

public class RunwayNarrowCenterTool : Tool
{
    /// <summary>
    /// Private clone of the registered type with its own Number choices; IsSameAs against it
    /// decides which pieces this tool touches.
    /// </summary>
    private Type type;
    /// <summary>
    /// Whatever entity lay under the drag start, of any type, until OnGridDragEnd clears it;
    /// OnDelete removes it while it is set.
    /// </summary>
    private Entity selectedRunway;
    private EntityModificationMode selectedRunwayModification;
    /// <summary>
    /// Offset from the piece's anchor to the grabbed cell, along the center row or column, so a
    /// move keeps that cell under the pointer.
    /// </summary>
    private int grabPosition;
    public override string Name => $"{ID}-Runway";
    /// <summary>
    /// Tile ID modulo 1000; for example, a tile ID of 2005 gives 5 and the name "5-Runway".
    /// </summary>
    private int ID => type.Metadata.Tile.ID % 1000;
    private Vector2Int DefaultGridSize { get; set; }
    
    private void Awake()
    {
        // Awake must run before Name, ID or any grid callback, because each of them reads type.
        var registeredType = EntityTypes.Types.Find(match => match.Metadata.Name == "Runway_Narrow_Center");
        type = registeredType.Clone();
        // ToList gives the clone its own settings list, so replacing the Number entry below leaves
        // the registered type's list as it was.
        type.Metadata.Settings = registeredType.Metadata.Settings.ToList();
        var setting = type.Metadata.Settings.Find(setting => setting.Name == "Number");
        // The with expression builds a changed copy of the setting whose options are the numbers 1
        // to 36. Each option is built from the value's text twice, the closed type
        // EntityAvailableOptions<int>, and an instance of that type created with the value.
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
        // GetComponentsInChildren returns this object and every descendant, so everything except
        // the object and its first child is destroyed, including anything nested under that first
        // child.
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
            // The 2x2 default size feeds both the click bounds check and the size of new pieces.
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
                // The button image takes the sprite of the type's prefab only when the prefab has
                // a SpriteRenderer; otherwise it keeps its current sprite.
                GetComponent<Image>().sprite = spriteRenderer.sprite;
            }
        }
    }

    /// <summary>
    /// Clicking on a piece of this type removes it; otherwise a sample piece is built and placed
    /// only where the fit test finds the spot free.
    /// </summary>
    public override void OnGridClick(Vector2Int position)
    {
        Tilemap tilemap = (Tilemap)Level.Current.Entities;
        // Clicks that fail the bounds check for a 2x2 area do nothing.
        if (!tilemap.IsInOfBounds(position, DefaultGridSize))
            return;
        Entity entity = tilemap.GetEntityAt(position);
        if (entity != null && type.IsSameAs(entity.Type))
        {
            // A second click on a piece of this type removes it; both branches turn the runway
            // preview off first.
            FindAnyObjectByType<RunwayPreview>().enabled = false;
            tilemap.RemoveEntityAt(position);
        }
        else
        {
            FindAnyObjectByType<RunwayPreview>().enabled = false;
            Entity entityToGrab = new Entity(type, EntityState.Alive, position, tilemap, DefaultGridSize, BuildSampleOptions(type));
            // The fit test starts one row above the click and uses the piece's rounded-down size
            // minus one on each axis. Only a passing test switches the piece in and plays the snap
            // sound; a failing test clears the cell instead.
            bool obstructed = !tilemap.CanFit(position + new Vector2Int(0, 1), tilemap.RoundDownTileSize(entityToGrab.GridSize) - new Vector2Int(1,1));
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
        // For a cell without a piece of this type, the mode and grab offset keep their values,
        // which OnGridDragEnd last reset to Move and 0.
        selectedRunway = Level.Current.Entities.GetEntityAt(position);
        if (selectedRunway != null && type.IsSameAs(selectedRunway.Type))
        {
            var anchor = selectedRunway.Anchor;
            var center = selectedRunway.Center;
            var gridSize = selectedRunway.GridSize;
            var minLeft = anchor;
            // Worked case: anchor (4,0) and size (3,2) give a left band over rows 0 to 1, from x 3
            // up to the center column, and a right band over rows -1 to 2, from past the center to
            // x 8.
            var maxLeft = anchor + new Vector2Int(gridSize.x, gridSize.y - 1);
            var minRight = anchor + new Vector2Int(1, 0);
            var maxRight = anchor + new Vector2Int(gridSize.x + 1, gridSize.y);
            // The left band is tested first, so a cell in both bands resizes left. Cells on the
            // center row or column instead record a grab offset for a move.
            if (position.x >= minLeft.x - 1 && position.x < center.x && position.y >= minLeft.y && position.y <= maxLeft.y)
                selectedRunwayModification = EntityModificationMode.ResizeLeft;
            else if (position.x > center.x && position.x <= maxRight.x && position.y >= minRight.y - 1 && position.y <= maxRight.y )
                selectedRunwayModification = EntityModificationMode.ResizeRight;
            else if (position.y == center.y)
                grabPosition = position.x - minLeft.x;
            else if (position.x == center.x)
                grabPosition = position.y - minLeft.y;
        }
    }

    public override void OnGridDrag(Vector2Int from, Vector2Int to)
    {
        Tilemap tilemap = Level.Current.Entities as Tilemap;
        if (selectedRunway != null && type.IsSameAs(selectedRunway.Type))
        {
            if (selectedRunwayModification == EntityModificationMode.ResizeLeft)
            {
                // Dragging left gives a positive distance: from x 6 to x 3 gives width 4. Height
                // runs from the anchor row to the pointer row and is at least 1.
                int dragDistance = -(to.x - from.x);
                int height = to.y - selectedRunway.Anchor.y;
                Vector2Int anchor = selectedRunway.Anchor;
                selectedRunway.Resize(new Vector2Int(dragDistance + 1, Mathf.Max(height, 1)));
                // Move returns the piece to the anchor saved before Resize, so it ends at that
                // anchor after resizing.
                selectedRunway.Move(anchor);
            }
            else if (selectedRunwayModification == EntityModificationMode.ResizeRight)
            {
                // Same as the left case with the sign flipped: from x 3 to x 6 gives width 4.
                int dragDistance = (to.x - from.x);
                int height = to.y - selectedRunway.Anchor.y;
                Vector2Int anchor = selectedRunway.Anchor;
                selectedRunway.Resize(new Vector2Int(dragDistance + 1, Mathf.Max(height, 1)));
                selectedRunway.Move(anchor);
            }
            else
            {
                // The new anchor is the pointer minus grabPosition along the piece's axis, with
                // the other coordinate kept.
                if (selectedRunway.Orientation == Orientation.Horizontal)
                    tilemap.MoveEntity(selectedRunway, new Vector2Int(to.x - grabPosition, selectedRunway.Anchor.y), grabPosition);
                else
                    tilemap.MoveEntity(selectedRunway, new Vector2Int(selectedRunway.Anchor.x, to.y - grabPosition), grabPosition);
            }
        }
    }
    
    public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
    {
        bool shouldDelete = selectedRunway != null && type.IsSameAs(selectedRunway.Type) && selectedRunway.Metadata.Settings.Find(setting => setting.Name == "Number").CompareValue == 0;
        Tilemap tilemap = Level.Current.Entities as Tilemap;
        if (shouldDelete)
        {
            tilemap.ClearEntity(selectedRunway);
            tilemap.RemoveEntity(selectedRunway);
            // Deleting the piece also destroys every Narrowings_Narrow_Full_Vertical_V2 entity in
            // the tilemap through ConstructTilemapTool, not only those near this piece.
            var narrow = tilemap.GetEntitiesOfType(EntityTypes.Types.Find(type => type.Metadata.Name == "Narrowings_Narrow_Full_Vertical_V2"));
            foreach (var wall in narrow)
                FindAnyObjectByType<ConstructTilemapTool>().DestroyEntity(wall.Anchor, false);
            FindAnyObjectByType<RunwayPreview>().enabled = false;
        }
        // The snap sound plays on every drag end, and the next drag starts in Move mode with no
        // grab offset.
        InvokeSnapSound();
        selectedRunway = null;
        selectedRunwayModification = EntityModificationMode.Move;
        grabPosition = 0;
    }

    public override void OnDelete()
    {
        // This removes the entity the current drag began on, of whatever type, until OnGridDragEnd
        // clears it.
        if (selectedRunway != null)
        {
            Tilemap tilemap = (Tilemap)Level.Current.Entities;
            tilemap.ClearEntity(selectedRunway);
            tilemap.RemoveEntity(selectedRunway);
        }
    }
}
