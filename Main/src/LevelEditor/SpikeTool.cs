using System;
using System.Linq;
using Main.CoreModule;
using Main.Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace Main.LevelEditor;

/// <summary>
/// Editor tool for placing spikes and dragging the most recently placed one; a click on a spike
/// removes it.
/// </summary>
public class SpikeTool : Tool
{
    private Type type;
    private Entity selectedEntity;
    
    public override string Name => "Spikes";
    private int ID => (int)EntityID.ObstacleSpike;
    private Vector2Int DefaultGridSize { get; set; }
    
    public override void OnGridClick(Vector2Int position)
    {
        // Only the grid's five columns take spikes.
        if (position.x < 0 || position.x > 4 || position.y < 0)
            return;
        Entity item = Find(ID, position);
        if (item != null)
        {
            Delete(item);
            return;
        }
        selectedEntity = Place(ID, position, new System.Collections.Generic.List<int>());
    }
    
    public override void OnGridDragBegin(Vector2Int position)
    { }

    /// <summary>
    /// Dragging only works after a click has placed a spike; each step moves it to the pointer,
    /// where the cell is free.
    /// </summary>
    public override void OnGridDrag(Vector2Int from, Vector2Int to)
    {
        if (selectedEntity == null)
            return;
        // The drag start is replaced by the spike's cell, because earlier steps have already
        // moved it.
        from = selectedEntity.GridPosition;
        selectedEntity = Modify(selectedEntity, to - from, null);
    }

    public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
    {
        selectedEntity = null;
    }

    public override void OnDelete()
    {
        if (selectedEntity == null)
            return;
        Delete(selectedEntity);
        selectedEntity = null;
    }
}
