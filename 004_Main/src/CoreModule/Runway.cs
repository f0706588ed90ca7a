using UnityEngine;

namespace Main.CoreModule
{
    public class Runway : Entity
    {
        /// <summary>
        /// Left empty, so no grid size override applies to this tile.
        /// </summary>
        protected override void OnGridSizeOverride()
        {
        }
    }
}
