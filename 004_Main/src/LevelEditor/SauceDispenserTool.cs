using System;
using System.Linq;
using Main.CoreModule;
using Main.Gameplay;
using UnityEngine;
using UnityEngine.Extensions;
using UnityEngine.UI;

namespace Main.LevelEditor;

/// <summary>
/// Editor tool that stacks sauce dispensers onto runway pieces; the "_sauce" setting is limited to
/// options 0 through 4.
/// </summary>
public class SauceDispenserTool : Tool
{
    private Type type;
    private Entity selectedEntity;
    private int grabPosition;
    private int state;
    private int sauce;
    public override string Name => $"{ID}-{EntityTypes.GetDisplayName(type.Metadata.Name)}";
    private int ID => type.Metadata.Tile.ID % 1000;
    private Vector2Int DefaultGridSize { get; set; }
    
    private void Awake()
    {
        var registeredType = EntityTypes.Types.Find(match => match.Metadata.Name == "SauceDispenser");
        type = registeredType.Clone();
        type.Metadata.Settings = registeredType.Metadata.Settings.ToList();
        var setting = type.Metadata.Settings.Find(setting => setting.Name == "_sauce");
        type.Metadata.Settings[type.Metadata.Settings.IndexOf(setting)] = setting with
        {
            Options = Enumerable.Range(0, 5).Select(value =>
                new EntitySettingsOption(value.ToString(),
                    value.ToString(),
                    Type.GetType($"Main.CoreModule.EntityAvailableOptions`1[System.Int32]"),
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
    
    public override void OnToolToggled()
    {
        // Flips the preview on each toggle; selecting the tool also toggles it, so two selections
        // cancel out.
        FindObjectOfType<RunwayPreview>().enabled = !FindObjectOfType<RunwayPreview>().enabled;
    }

    public override void OnToolSelected()
    {
        OnToolToggled();
    }
    
    public override void OnGridClick(Vector2Int position)
    {
        Tilemap tilemap = (Tilemap)Level.Current.Entities;
        if (!tilemap.IsInOfBounds(position, DefaultGridSize))
            return;
        var runwayPosition = position;
        // Assumes an entity at the clicked cell that has a "Number" setting.
        var settingsMap1 = tilemap.GetEntityAt(position).SettingsMap;
        var oldNumber1 = (int)settingsMap1["Number"].CurrentValue;
        var vector2Int2 = new Vector2Int(position.x * 2, position.y * 2);
        var minLeft = new Vector2Int(0, 0);
        var maxLeft = new Vector2Int(0, 0);
        var range = new Vector2Int(0, 0);
        var vector2Int5 = new Vector2Int(0, 0);
        var minRight = new Vector2Int(0, 0);
        var maxRight = new Vector2Int(0, 0);
        int num = 0;
        int index = 0;
        // num is only ever set to 1 or 2, so the loop always runs Number times; each pass uses the
        // bounds from the previous one.
        while (index < oldNumber1 && num != 4)
        {
            if (tilemap.GetEntityAt(position).Orientation == Orientation.Horizontal)
            {
                minLeft = position * 2;
                maxLeft = position * 2 + new Vector2Int(range.x, vector2Int5.y);
                minRight = position * 2 + new Vector2Int(1, 0);
                maxRight = position * 2 + new Vector2Int(range.x + 1, range.y);
                vector2Int5 = new Vector2Int(index, index);
                range = new Vector2Int(oldNumber1 + 1 + index, oldNumber1 + 1 + index);
            }
            else if (tilemap.GetEntityAt(position).Orientation == Orientation.Vertical)
            {
                minLeft = position * 2;
                maxLeft = position * 2 + new Vector2Int(range.x, vector2Int5.y);
                minRight = position * 2 + new Vector2Int(1, 1);
                maxRight = position * 2 + new Vector2Int(range.x + 1, range.y + 2);
                vector2Int5 = new Vector2Int(index, index);
                range = new Vector2Int(oldNumber1 + 1 + index, oldNumber1 + 1 + index);
            }
            if (position.x * 2 >= minLeft.x - 1 && position.x * 2 < vector2Int2.x + 1 && position.y * 2 >= minLeft.y && position.y * 2 <= maxLeft.y)
            {
                num = 1;
                runwayPosition.x = minLeft.x;
            }
            else if (position.x * 2 >= vector2Int2.x + 1 && position.x * 2 <= maxRight.x && position.y * 2 >= minRight.y - 1 && position.y * 2 <= maxRight.y)
            {
                num = 2;
                runwayPosition.x = minLeft.x;
            }
            else if (position.y * 2 == vector2Int2.y + 1)
                grabPosition = position.x * 2 - minLeft.x;
            else if (position.x * 2 == vector2Int2.x + 1)
            {
                grabPosition = position.y * 2 - minLeft.y;
                runwayPosition.x = minLeft.x;
            }
            ++index;
        }
        // The host entity is looked up at twice the resolved column and twice the clicked row, and
        // must be of the dispenser type.
        Entity entity1 = tilemap.GetEntityAt(new Vector2Int(runwayPosition.x * 2, position.y * 2));
        if (!type.IsSameAs(entity1.Type))
            return;
        Entity entity2 = tilemap.GetEntityAt(position);
        if (entity2 != null && type.IsSameAs(entity2.Type))
        {
            // Stacks at the clicked cell facing 0; when the fit test fails the stack moves one row
            // down and faces 1.
            entity1.StackAt(position, DefaultGridSize, hideFlags: HideFlags.DontSaveInBuild);
            entity1.SetDirection(0);
        }
        else
        {
            Entity entityToGrab = new Entity(type, EntityState.Alive, position, tilemap, DefaultGridSize);
            if (!tilemap.CanFit(position + new Vector2Int(0, 1), tilemap.RoundDownTileSize(entityToGrab.GridSize) - new Vector2Int(1, 1)))
            {
                entity1.StackAt(position - new Vector2Int(0, 1), DefaultGridSize, hideFlags: HideFlags.DontSaveInBuild);
                entity1.SetDirection(1);
            }
            else
            {
                entity1.StackAt(position, DefaultGridSize, hideFlags: HideFlags.DontSaveInBuild);
                entity1.SetDirection(0);
            }
        }
    }
    
    /// <summary>
    /// Records the dispenser under the press and classifies the press as left (1), right (2) or
    /// neither (0). State is never set to 3 here.
    /// </summary>
    public override void OnGridDragBegin(Vector2Int position)
    {
        Vector2Int vector2Int1 = new Vector2Int(position.x * 2, position.y * 2);
        selectedEntity = Level.Current.Entities.GetEntityAt(new Vector2Int(vector2Int1.x, vector2Int1.y));
        var settingsMap1 = selectedEntity.SettingsMap;
        // "Number" is read before the type check, so a press on an entity without that setting
        // throws.
        var oldNumber1 = (int)settingsMap1["Number"].CurrentValue;
        if (!type.IsSameAs(selectedEntity.Type))
            return;
        var anchor = selectedEntity.Anchor;
        var minLeft = new Vector2Int(0, 0);
        var maxLeft = new Vector2Int(0, 0);
        var range = new Vector2Int(0, 0);
        var vector2Int4 = new Vector2Int(0, 0);
        var minRight = new Vector2Int(0, 0);
        var maxRight = new Vector2Int(0, 0);
        int num = 0;
        int index = 0;
        while (index < oldNumber1 && num != 4)
        {
            if (selectedEntity.Orientation == Orientation.Horizontal)
            {
                minLeft = anchor;
                maxLeft = anchor + new Vector2Int(range.x, vector2Int4.y);
                minRight = anchor + new Vector2Int(1, 0);
                maxRight = anchor + new Vector2Int(range.x + 1, range.y);
                vector2Int4 = new Vector2Int(index, index);
                range = new Vector2Int(oldNumber1 + 1 + index, oldNumber1 + 1 + index);
            }
            else if (selectedEntity.Orientation == Orientation.Vertical)
            {
                minLeft = anchor;
                maxLeft = anchor + new Vector2Int(range.x, vector2Int4.y);
                minRight = anchor + new Vector2Int(1, 1);
                maxRight = anchor + new Vector2Int(range.x + 1, range.y + 2);
                vector2Int4 = new Vector2Int(index, index);
                range = new Vector2Int(oldNumber1 + 1 + index, oldNumber1 + 1 + index);
            }
            if (position.x >= minLeft.x - 1 && position.x < vector2Int1.x && position.y >= minLeft.y && position.y <= maxLeft.y)
                num = 1;
            else if (position.x > vector2Int1.x && position.x <= maxRight.x && position.y >= minRight.y - 1 && position.y <= maxRight.y)
                num = 2;
            else if (position.y == vector2Int1.y)
                grabPosition = position.x - minLeft.x;
            else if (position.x == vector2Int1.x)
                grabPosition = position.y - minLeft.y;
            ++index;
        }
        // Only the last pass that hit a band decides the state.
        state = num;
    }

    public override void OnGridDrag(Vector2Int from, Vector2Int to)
    {
        Tilemap tilemap = (Tilemap)Level.Current.Entities;
        var position2 = from;
        var item = tilemap.GetEntityAt(new Vector2Int(from.x * 2, from.y * 2));
        var settingsMap1 = item.SettingsMap;
        var oldNumber1 = (int)settingsMap1["Number"].CurrentValue;
        var anchor = item.Anchor;
        var vector2Int1 = from - anchor;
        var minLeft = new Vector2Int(0, 0);
        var maxLeft = new Vector2Int(0, 0);
        var range = new Vector2Int(0, 0);
        var vector2Int3 = new Vector2Int(0, 0);
        var minRight = new Vector2Int(0, 0);
        var maxRight = new Vector2Int(0, 0);
        int num = 0;
        int index = 0;
        while (index < oldNumber1 && num != 4)
        {
            if (item.Orientation == Orientation.Horizontal)
            {
                minLeft = anchor;
                maxLeft = anchor + new Vector2Int(range.x, vector2Int3.y);
                minRight = anchor + new Vector2Int(1, 0);
                maxRight = anchor + new Vector2Int(range.x + 1, range.y);
                vector2Int3 = new Vector2Int(index, index);
                range = new Vector2Int(oldNumber1 + 1 + index, oldNumber1 + 1 + index);
            }
            else if (item.Orientation == Orientation.Vertical)
            {
                minLeft = anchor;
                maxLeft = anchor + new Vector2Int(range.x, vector2Int3.y);
                minRight = anchor + new Vector2Int(1, 1);
                maxRight = anchor + new Vector2Int(range.x + 1, range.y + 2);
                vector2Int3 = new Vector2Int(index, index);
                range = new Vector2Int(oldNumber1 + 1 + index, oldNumber1 + 1 + index);
            }
            if (from.x >= minLeft.x - 1 && from.x < vector2Int1.x && from.y >= minLeft.y && from.y <= maxLeft.y)
                num = 1;
            else if (from.x > vector2Int1.x && from.x <= maxRight.x && from.y >= minRight.y - 1 && from.y <= maxRight.y)
                num = 2;
            else if (from.y == vector2Int1.y)
                grabPosition = from.x - minLeft.x;
            else if (from.x == vector2Int1.x)
                grabPosition = from.y - minLeft.y;
            ++index;
        }
        Entity entity = tilemap.GetEntityAt(to);
        Vector2Int vector2Int4 = from - anchor;
        Entity d = tilemap.GetEntityAt(new Vector2Int((position2 - vector2Int4).x * 2, (position2 - vector2Int4).y * 2));
        // Restacking only happens in state 3 with a different dispenser-type entity under the
        // pointer; the original is removed first.
        if (!(type.IsSameAs(d.Type) && state == 3 && entity != null) || (!d.Type.IsSameAs(entity.Type) || entity.Equals(d)))
            return;
        tilemap.ClearEntity(d);
        tilemap.RemoveEntity(d);
        bool flag1 = false,  flag2 = false;
        // flag1 records whether the target already held a dispenser before stacking and flag2
        // whether it holds one after.
        foreach (Entity entity1 in entity.LocalAnchorMap.Keys)
        {
            if (type.IsSameAs(entity1.Type))
            {
                flag1 = true;
                entity = entity1;
            }
        }
        entity.StackAt(to - anchor, DefaultGridSize, hideFlags: HideFlags.DontSaveInBuild);
        foreach (Entity entity1 in entity.LocalAnchorMap.Keys)
        {
            if (type.IsSameAs(entity1.Type))
            {
                flag2 = true;
                entity = entity1;
            }
        }
        // Direction 1 is set only when the stacking created the first dispenser on the target.
        if (flag1 != false || flag2 != true)
            return;
        entity.SetDirection(1);
    }
    
    public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
    {
        InvokeSnapSound();
        selectedEntity = null;
        state = 0;
        grabPosition = 0;
    }

    public override void OnDelete()
    {
        if (selectedEntity == null)
            return;
        Tilemap tilemap = (Tilemap)Level.Current.Entities;
        tilemap.ClearEntity(selectedEntity);
        tilemap.RemoveEntity(selectedEntity);
    }
}
