using UnityEngine;

namespace Main.CoreModule
{
    public class RunwayHalf : Entity
    {

        
        /// <summary>
        /// The tile stretches over its cells.
        /// </summary>
        protected override void OnGridSizeOverride()
        {
            transform.localScale = new Vector3(GridSize.x, 1f, GridSize.y);
        }
    }
}
