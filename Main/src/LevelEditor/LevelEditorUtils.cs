using System.Collections.Generic;
using System.Linq;
using Main.CoreModule;
using UnityEngine;

namespace Main.LevelEditor
{
	public static class LevelEditorUtils
	{
		/// <summary>
		/// Searches surface then runway; returns the default value when the entity is in neither
		/// layer. The entity's flip and settings go with it.
		/// </summary>
		public static EntityRepresentation GetEntityRepresentation(Entity entity)
		{
			foreach (KeyValuePair<Vector2Int, Entity> keyValuePair in EntitiesHandler.Instance.SurfaceLayerEntities)
			{
				if (keyValuePair.Value == entity)
				{
					return new EntityRepresentation(keyValuePair.Key, entity.GridSize, entity.EntitySO.ID, MapLayer.Surface, entity.IsFlipped, entity.PackFlexData() ?? new List<int>());
				}
			}
			foreach (KeyValuePair<Vector2Int, Entity> keyValuePair in EntitiesHandler.Instance.RunwayLayerEntities)
			{
				if (keyValuePair.Value == entity)
				{
					return new EntityRepresentation(keyValuePair.Key, entity.GridSize, entity.EntitySO.ID, MapLayer.Runway, entity.IsFlipped, entity.PackFlexData() ?? new List<int>());
				}
			}
			return default(EntityRepresentation);
		}

		/// <summary>
		/// Checks every cell of the footprint against the stored entities' footprints, e.g. origin
		/// (2,3) with size (2,1) checks (2,3) and (3,3).
		/// </summary>
		public static bool IsPositionAvailable(Dictionary<Vector2Int, Entity> entities, Vector2Int gridPosition, Vector2Int entitySize)
		{
			for (int i = gridPosition.x; i < gridPosition.x + entitySize.x; i++)
			{
				for (int j = gridPosition.y; j < gridPosition.y + entitySize.y; j++)
				{
					if (entities.Any(entity => i >= entity.Key.x && i < entity.Key.x + entity.Value.GridSize.x && j >= entity.Key.y && j < entity.Key.y + entity.Value.GridSize.y))
					{
						return false;
					}
				}
			}
			return true;
		}
	}
}
