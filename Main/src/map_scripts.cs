/*
 * Serializable data for placing entities on a grid map. MapEntry pairs a grid position with an
 * EntityRepresentation, which holds an id, position, size, layer, flip flag and a list of extra
 * integers. Fields are private and marked SerializeField, so Unity saves them while code reads
 * them only through getters.
 */
using System.Collections.Generic;
using Main.CoreModule;
using UnityEngine;

[System.Serializable]
public struct MapEntry
{
    /// <summary>
    /// Stored separately from the entity's own GridPosition, and nothing here keeps the two equal.
    /// </summary>
    [SerializeField] private Vector2Int gridPosition;
    [SerializeField] private EntityRepresentation entityRepresentation;

    public Vector2Int GridPosition => gridPosition;
    public EntityRepresentation EntityRepresentation => entityRepresentation;

    public MapEntry(Vector2Int gridPosition, EntityRepresentation entityRepresentation)
    {
        this.gridPosition = gridPosition;
        this.entityRepresentation = entityRepresentation;
    }
}

[System.Serializable]
public partial struct EntityRepresentation
{
    [SerializeField] private int iD;
    [SerializeField] private Vector2Int gridPosition;
    [SerializeField] private Vector2Int gridSize;
    [SerializeField] private MapLayer mapLayer;
    [SerializeField] private bool isFlipped;

    /// <summary>
    /// A default-valued struct leaves this null; only the constructors create a list.
    /// </summary>
    [SerializeField] private List<int> flexData;

    public int ID => iD;
    public Vector2Int GridPosition => gridPosition;
    public Vector2Int GridSize => gridSize;
    public MapLayer MapLayer => mapLayer;
    public bool IsFlipped => isFlipped;

    /// <summary>
    /// Returns the list itself, so callers can change its contents even though there is no setter.
    /// </summary>
    public List<int> FlexData => flexData;

    public EntityRepresentation(Vector2Int gridPosition, Vector2Int gridSize, int iD, MapLayer mapLayer)
    {
        this.gridPosition = gridPosition;
        this.gridSize = gridSize;
        this.iD = iD;
        this.mapLayer = mapLayer;
        this.isFlipped = false;
        this.flexData = new List<int>();
    }

    public EntityRepresentation(Vector2Int gridPosition, Vector2Int gridSize, int iD, MapLayer mapLayer, bool isFlipped)
    {
        this.gridPosition = gridPosition;
        this.gridSize = gridSize;
        this.iD = iD;
        this.mapLayer = mapLayer;
        this.isFlipped = isFlipped;
        this.flexData = new List<int>();
    }

    /// <summary>
    /// Stores the given list reference rather than a copy, so later changes made by the caller show
    /// up here, and a null argument stays null.
    /// </summary>
    public EntityRepresentation(Vector2Int gridPosition, Vector2Int gridSize, int iD, MapLayer mapLayer, bool isFlipped, List<int> flexData)
    {
        this.gridPosition = gridPosition;
        this.gridSize = gridSize;
        this.iD = iD;
        this.mapLayer = mapLayer;
        this.isFlipped = isFlipped;
        this.flexData = flexData;
    }
}
