/*
 * Holds the level editor's placed entities in two maps, one per layer, each keyed by an entity's
 * origin cell, with the size read from the entity. Lookups scan a layer's map and test each
 * footprint. AddEntity refuses any overlap, creates the prefab and places it, and RemoveEntity
 * destroys the object and drops its keys. Editor actions reach it through the static Instance set
 * in Awake.
 */
using System;
using System.Collections.Generic;
using Main.CoreModule;
using UnityEngine;

namespace Main.LevelEditor
{
	public class EntitiesHandler : MonoBehaviour
	{
		public Dictionary<Vector2Int, Entity> SurfaceLayerEntities
		{
			get
			{
				return this.surfaceLayerEntities;
			}
		}

		public Dictionary<Vector2Int, Entity> RunwayLayerEntities
		{
			get
			{
				return this.runwayLayerEntities;
			}
		}

		/// <summary>
		/// Returns the first entity in the layer whose footprint covers the cell, or null. The last
		/// cell is inclusive: origin (2,3) with size (2,2) spans x 2..3 and y 3..4, so (3,4) hits
		/// and (4,4) misses. Any layer other than Runway reads the surface map.
		/// </summary>
		public Entity GetEntityAtCell(MapLayer mapLayer, Vector2Int targetCell)
		{
			Dictionary<Vector2Int, Entity> dictionary = (mapLayer == MapLayer.Runway) ? this.runwayLayerEntities : this.surfaceLayerEntities;
			using (Dictionary<Vector2Int, Entity>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<Vector2Int, Entity> keyValuePair = enumerator.Current;
					Vector2Int key = keyValuePair.Key;
					keyValuePair = enumerator.Current;
					Entity value = keyValuePair.Value;
					Vector2Int lastCell = new Vector2Int(key.x + value.GridSize.x - 1, key.y + value.GridSize.y - 1);
					if (targetCell.x >= key.x && targetCell.x <= lastCell.x && targetCell.y >= key.y && targetCell.y <= lastCell.y)
					{
						return value;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Collects entities covering any of the cells. An entity is added once per target cell
		/// inside its footprint, so one covering three target cells appears three times. An empty
		/// cell list gives an empty list.
		/// </summary>
		public List<Entity> GetEntitiesOccupyingCells(MapLayer mapLayer, List<Vector2Int> targetCells)
		{
			Dictionary<Vector2Int, Entity> dictionary = (mapLayer == MapLayer.Runway) ? this.runwayLayerEntities : this.surfaceLayerEntities;
			List<Entity> list = new List<Entity>();
			using (Dictionary<Vector2Int, Entity>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<Vector2Int, Entity> keyValuePair = enumerator.Current;
					Vector2Int key = keyValuePair.Key;
					keyValuePair = enumerator.Current;
					Entity value = keyValuePair.Value;
					Vector2Int lastCell = new Vector2Int(key.x + value.GridSize.x - 1, key.y + value.GridSize.y - 1);
					foreach (Vector2Int targetCell in targetCells)
					{
						if (targetCell.x >= key.x && targetCell.x <= lastCell.x && targetCell.y >= key.y && targetCell.y <= lastCell.y)
						{
							list.Add(value);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Returns without placing anything when any footprint cell is taken, and the caller gets
		/// no sign that nothing was placed.
		/// </summary>
		public void AddEntity(EntityRepresentation entityRepresentation)
		{
			Dictionary<Vector2Int, Entity> dictionary = (entityRepresentation.MapLayer == MapLayer.Runway) ? this.runwayLayerEntities : this.surfaceLayerEntities;
			if (!LevelEditorUtils.IsPositionAvailable(dictionary, entityRepresentation.GridPosition, entityRepresentation.GridSize))
			{
				return;
			}
			GameObject entityObject = UnityEngine.Object.Instantiate<GameObject>(entityRepresentation.EntitySO.Prefab);
			Vector3Int mapCoords = entityRepresentation.MapLayer.ToMapCoords(entityRepresentation.GridPosition);
			Vector3Int offset = entityRepresentation.EntitySO.offset;
			if (entityRepresentation.MapLayer == MapLayer.Runway)
			{
				mapCoords.x = mapCoords.y;
				mapCoords.y = 0;
			}
			// On the runway, the mapped y becomes the world x and the height is zeroed. For
			// example, mapped (2,4,1) becomes (4,0,1), and after subtracting half a unit per axis
			// with a zero offset it lands at (3.5,-0.5,0.5).
			entityObject.transform.position = mapCoords + offset - Vector3.one * 0.5f;
			// Only the origin cell is stored as a key; availability checks and look-ups cover the
			// whole footprint.
			Entity entity = entityObject.GetComponent<Entity>();
			entity.GridPosition = entityRepresentation.GridPosition;
			entity.EntitySO = entityRepresentation.EntitySO;
			entity.OverrideGridSize(entityRepresentation.GridSize);
			entity.OverrideIsFlipped(entityRepresentation.IsFlipped);
			// The entity takes its size, flip and flex data from the representation, not from the
			// prefab.
			entity.UnpackFlexData(entityRepresentation.FlexData);
			// Add would throw on an existing key, but an existing origin always lies inside its
			// own footprint, so the check above has already returned.
			dictionary.Add(entityRepresentation.GridPosition, entity);
		}

		/// <summary>
		/// Nothing happens when no entity is keyed at this cell; a cell inside a footprint but not
		/// its origin does not count. The entity's object leaves the scene.
		/// </summary>
		public void RemoveEntity(MapLayer mapLayer, Vector2Int gridPosition)
		{
			Dictionary<Vector2Int, Entity> dictionary = (mapLayer == MapLayer.Runway) ? this.runwayLayerEntities : this.surfaceLayerEntities;
			if (!dictionary.ContainsKey(gridPosition))
			{
				return;
			}
			Vector2Int size = dictionary[gridPosition].GridSize;
			UnityEngine.Object.Destroy(dictionary[gridPosition].gameObject);
			for (int i = 0; i < size.x; i++)
			{
				for (int j = 0; j < size.y; j++)
				{
					dictionary.Remove(gridPosition + new Vector2Int(i, j));
				}
			}
		}

		/// <summary>
		/// The last EntitiesHandler to wake replaces Instance.
		/// </summary>
		private void Awake()
		{
			EntitiesHandler.Instance = this;
		}

		public static EntitiesHandler Instance;

		/// <summary>
		/// Origin cell to entity, used for every layer other than Runway.
		/// </summary>
		private readonly Dictionary<Vector2Int, Entity> surfaceLayerEntities = new Dictionary<Vector2Int, Entity>();

		private readonly Dictionary<Vector2Int, Entity> runwayLayerEntities = new Dictionary<Vector2Int, Entity>();
	}
}
