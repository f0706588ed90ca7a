using UnityEngine;

namespace Main.CoreModule
{
    public class RunwayCenterHole : Entity
    {
        [SerializeField] private Transform   centerTransform;
        [SerializeField] private Transform   transitionOutTransform;
        /// <summary>
        /// No grid size override; the two transforms are only set in the inspector.
        /// </summary>
        protected override       void        OnGridSizeOverride() { }
    }
}
