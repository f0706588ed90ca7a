using System.Linq;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// One kind of entity: its id in saved maps, its footprint in cells, its prefab and the prefab's offset from the cell.
    /// </summary>
    public class EntitySO : ScriptableObject
    {
        public int ID;
        public Vector2Int footprint;
        public GameObject Prefab;
        public Vector3Int offset;

        /// <summary>
        /// The entity kinds are assets under Resources/Entities.
        /// </summary>
        public static EntitySO ByID(int id)
        {
            return Resources.LoadAll<EntitySO>("Entities").First(entitySO => entitySO.ID == id);
        }
    }
}
