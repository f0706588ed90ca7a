using System.Collections.Generic;
using Main.CoreModule;
using UnityEngine;

namespace Main.LevelEditor
{
	// Token: 0x0200012F RID: 303
	public static class LevelEditorUtils
	{
		/// <summary>
		/// Searches surface then runway; returns the default value when the entity is in neither
		/// layer.
		/// </summary>
		public static EntityRepresentation GetEntityRepresentation(Entity entity)
		{
			foreach (KeyValuePair<Vector2Int, Entity> keyValuePair in EntitiesHandler.Instance.SurfaceLayerEntities)
			{
				if (keyValuePair.Value == entity)
				{
					return new EntityRepresentation(entity.EntitySO, MapLayer.Surface, keyValuePair.Key, entity.Size);
				}
			}
			foreach (KeyValuePair<Vector2Int, Entity> keyValuePair2 in EntitiesHandler.Instance.RunwayLayerEntities)
			{
				if (keyValuePair2.Value == entity)
				{
					return new EntityRepresentation(entity.EntitySO, MapLayer.Runway, keyValuePair2.Key, entity.Size);
				}
			}
			return default(EntityRepresentation);
		}

		/// <summary>
		/// Checks every cell of the footprint against stored keys, e.g. origin (2,3) with size
		/// (2,1) checks (2,3) and (3,3).
		/// </summary>
		public static bool IsPositionAvailable(Dictionary<Vector2Int, Entity> entities, Vector2Int gridPosition, Vector2Int entitySize)
		{
			for (int i = gridPosition.x; i < gridPosition.x + entitySize.x; i++)
			{
				for (int j = gridPosition.y; j < gridPosition.y + entitySize.y; j++)
				{
					if (entities.ContainsKey(new Vector2Int(i, j)))
					{
						return false;
					}
				}
			}
			return true;
		}
	}
}
