using System;
using System.Linq;
using Main.CoreModule;
using Main.Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace Main.LevelEditor;

/// <summary>
/// Editor tool that puts sauce dispensers across the run; its sauce is one of the first five
/// (0 through 4).
/// </summary>
public class SauceDispenserTool : Tool
{
    private Type type;
    private Entity selectedEntity;
    private int grabPosition;
    private int state;
    private int sauce;
    public override string Name => $"{ID}-Sauce Dispenser";
    private int ID => (int)EntityID.SauceDispenser;
    private Vector2Int DefaultGridSize { get; set; }
    
    /// <summary>
    /// Selecting the tool again moves on to the next of its five sauces.
    /// </summary>
    public override void OnToolToggled()
    {
        sauce = (sauce + 1) % 5;
    }

    public override void OnToolSelected()
    {
    }
    
    /// <summary>
    /// A click on an empty row puts a dispenser of the tool's sauce across it; a click on a
    /// dispenser gives it the tool's sauce.
    /// </summary>
    public override void OnGridClick(Vector2Int position)
    {
        Entity entity = Find(ID, position);
        if (entity != null)
        {
            selectedEntity = Modify(entity, Vector2Int.zero, new System.Collections.Generic.List<int> { sauce });
        }
        else
        {
            selectedEntity = Place(ID, new Vector2Int(0, position.y), new System.Collections.Generic.List<int> { sauce });
        }
    }
    
    /// <summary>
    /// A press on a dispenser grabs it to restack it (state 3).
    /// </summary>
    public override void OnGridDragBegin(Vector2Int position)
    {
        selectedEntity = Find(ID, position);
        if (selectedEntity == null)
            return;
        grabPosition = position.y;
        state = 3;
    }

    public override void OnGridDrag(Vector2Int from, Vector2Int to)
    {
        // Restacking only happens in state 3; the dispenser follows the pointer along the run.
        if (state != 3 || selectedEntity == null)
            return;
        Preview(selectedEntity, new Vector2Int(0, to.y - grabPosition));
    }
    
    /// <summary>
    /// On release the grabbed dispenser is restacked on the row it was dropped on, where it is
    /// free; otherwise it goes back.
    /// </summary>
    public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
    {
        if (state == 3 && selectedEntity != null)
        {
            Preview(selectedEntity, Vector2Int.zero);
            selectedEntity = Modify(selectedEntity, new Vector2Int(0, to.y - grabPosition), null);
        }
        state = 0;
        grabPosition = 0;
    }

    public override void OnDelete()
    {
        if (selectedEntity == null)
            return;
        Delete(selectedEntity);
        selectedEntity = null;
    }
}
