using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Half of a dipping pool that claims stacks entering on layer 3 once they are ready to
    /// collect.
    /// </summary>
    public class DippingPoolHalf : Entity
    {
        [SerializeField] private Transform centerTransform;
        [SerializeField] private Transform transitionOutTransform;
        [SerializeField] private Transform liquidTransform;
        [SerializeField] private Transform poleTransform;

        [SerializeField] private MeshRenderer meshRenderer;
        [SerializeField] private TextMeshPro textMesh;

        [SerializeField] private BoxCollider boxCollider;

        private HashSet<Popsicle> popsiclesFilled;

        private Sauce sauce;

        public Sauce Sauce => sauce;

        /// <summary>
        /// The sauce from the level, in the pool's colour and on its label.
        /// </summary>
        public override void UnpackFlexData(List<int> flexData)
        {
            sauce = (Sauce)flexData[0];
            meshRenderer.material.SetColor("_BaseColor", SauceDispenser.GetSauceColor(sauce));
            textMesh.text = SauceDispenser.GetSauceName(sauce);
        }

        public override List<int> PackFlexData()
        {
            return new List<int> { (int)sauce };
        }

        /// <summary>
        /// The pool runs the tile's length but for its last row, where the way out stands; the pole
        /// stands at its start, and its box covers the pool.
        /// </summary>
        protected override void OnGridSizeOverride()
        {
            centerTransform.localScale = new Vector3(GridSize.x, 1f, GridSize.y - 1);
            liquidTransform.localScale = new Vector3(GridSize.x, 1f, GridSize.y - 1);
            transitionOutTransform.localPosition = new Vector3(0f, 0f, GridSize.y - 1);
            poleTransform.localPosition = Vector3.zero;
            boxCollider.size = new Vector3(GridSize.x, 1f, GridSize.y);
            boxCollider.center = new Vector3(GridSize.x / 2f, 0.5f, GridSize.y / 2f);
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.layer != 3) return;

            // Colliders without a Stack are ignored, even on layer 3.
            if (other.TryGetComponent(out Stack stack))
            {
                if (stack.ReadyToCollect)
                {
                    // The last pool a ready stack enters overwrites any earlier assignment.
                    stack.DippingPool = this;

                    // Unity's overloaded bool check also skips a destroyed or unassigned text
                    // object.
                    if (textMesh)
                        textMesh.text = string.Empty;
                }
            }
        }
    }
}
