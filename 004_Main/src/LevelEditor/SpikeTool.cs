using System;
using System.Linq;
using Main.CoreModule;
using Main.Gameplay;
using UnityEngine;
using UnityEngine.Extensions;
using UnityEngine.UI;

namespace Main.LevelEditor;

/// <summary>
/// Editor tool for placing spikes and dragging the most recently placed one; neighbouring spikes
/// recompute their texture variants.
/// </summary>
public class SpikeTool : Tool
{
    private Type type;
    private Entity selectedEntity;
    
    public override string Name => $"{EntityTypes.GetDisplayName(type.Metadata.Name)}";
    private int ID => type.Metadata.Tile.ID % 1000;
    private Vector2Int DefaultGridSize { get; set; }
    
    private void Awake()
    {
        var registeredType = EntityTypes.Types.Find(match => match.Metadata.Name == "Spikes");
        type = registeredType.Clone();
        type.Metadata.Settings = registeredType.Metadata.Settings.ToList();

        // Reuses the "Spikes" icon from the construct tool, which therefore must exist when this
        // tool awakes.
        var spriteRenderer = FindAnyObjectByType<ConstructTilemapTool>().GetTool("Spikes");
        GetComponent<Image>().sprite = spriteRenderer.Icon.sprite;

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
        }
    }

    public override void OnGridClick(Vector2Int position)
    {
        Tilemap tilemap = (Tilemap)Level.Current.Entities;
        if (!tilemap.IsInOfBounds(position, DefaultGridSize))
            return;
        Entity item = tilemap.GetEntityAt(position);
        if (item != null && type.IsSameAs(item.Type))
        {
            // Neighbours are gathered before removal so their variants can be recomputed without
            // the removed spike.
            var adjacentSpikes = FindAnyObjectByType<ConstructTilemapTool>().GetAdjacentSpikes(item);
            tilemap.RemoveEntity(item);
            foreach (var t in adjacentSpikes)
                t.InferTextureVariant();
            return;
        }

        selectedEntity = UnityEngine.Object.Instantiate(type.Prefab).GetComponent<Entity>();
        // Each spike gets its own copy of the settings.
        selectedEntity.Init(type, EntityState.Rest, position, tilemap, DefaultGridSize, type.Metadata.Settings.CopyDictionary());
        tilemap.AddEntity(selectedEntity);
        InvokeSnapSound();
    }
    
    public override void OnGridDragBegin(Vector2Int position)
    { }

    /// <summary>
    /// Dragging only works after a click has placed a spike; each step destroys it and rebuilds it
    /// at the pointer.
    /// </summary>
    public override void OnGridDrag(Vector2Int from, Vector2Int to)
    {
        if (selectedEntity == null)
            return;
        // The drag start is replaced by the spike's anchor, because earlier steps have already
        // moved it.
        from = selectedEntity.Anchor;
        var entity = FindAnyObjectByType<ConstructTilemapTool>().DestroyEntity(from, false);
        var adjacentSpikes = FindAnyObjectByType<ConstructTilemapTool>().GetAdjacentSpikes(entity);
        foreach (var t in adjacentSpikes)
            t.InferTextureVariant();
        var tilemap = (Tilemap)Level.Current.Entities;
        selectedEntity = Instantiate(type.Prefab).GetComponent<Entity>();
        selectedEntity.Init(type, EntityState.Rest, new Vector2Int(to.x, to.y), tilemap, DefaultGridSize, type.Metadata.Settings.CopyDictionary());
        tilemap.AddEntity(selectedEntity);
    }

    public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
    {
        InvokeSnapSound();
        selectedEntity = null;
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
