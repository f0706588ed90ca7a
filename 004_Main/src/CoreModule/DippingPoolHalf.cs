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

        public override void UnpackFlexData(List<int> flexData)
        {
        }

        public override List<int> PackFlexData()
        {
            return null;
        }

        protected override void OnGridSizeOverride()
        {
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
