using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// The grid layers of a level: the runway tiles, and what stands on them.
    /// </summary>
    public enum MapLayer
    {
        Runway,
        Surface,
    }

    public static class MapLayerExtensions
    {
        /// <summary>
        /// A grid cell as world cell coordinates: x across, the layer as height, y along the run.
        /// </summary>
        public static Vector3Int ToMapCoords(this MapLayer mapLayer, Vector2Int gridPosition)
        {
            return new Vector3Int(gridPosition.x, (int)mapLayer, gridPosition.y);
        }

        /// <summary>
        /// Where an entity on the cell stands: on the runway layer the map y becomes world x and world y is 0,
        /// and the half-unit shift puts the object on the cell's corner rather than its centre.
        /// </summary>
        public static Vector3 ToWorldPosition(this MapLayer mapLayer, Vector2Int gridPosition, Vector3Int offset)
        {
            Vector3Int coords = mapLayer.ToMapCoords(gridPosition);
            if (mapLayer == MapLayer.Runway)
            {
                coords.x = coords.y;
                coords.y = 0;
            }
            return coords + offset - Vector3.one * 0.5f;
        }
    }
}
