using UnityEngine;

namespace Main.CoreModule
{
    public class RunwayNarrowCenter : Entity
    {
        [SerializeField] private Transform   centerTransform;
        [SerializeField] private Transform   transitionOutTransform;
        /// <summary>
        /// The middle piece runs the tile's length but for its last row, where the way out stands.
        /// </summary>
        protected override       void        OnGridSizeOverride()
        {
            centerTransform.localScale = new Vector3(GridSize.x, 1f, GridSize.y - 1);
            transitionOutTransform.localPosition = new Vector3(0f, 0f, GridSize.y - 1);
        }
    }
}
