/*
 * Stores the hand's current stance and, on Awake, looks up its Animator and the first
 * SkinnedMeshRenderer among itself and its children, exposing that renderer to other code.
 */
using UnityEngine;

namespace Main.CoreModule
{
    public class Hand : MonoBehaviour
    {
        private HandStance handStance;
        private Animator animator;

        public SkinnedMeshRenderer SkinnedMeshRenderer { get; private set; }

        public void SetStance(HandStance stance, bool ignoreSameStance = false)
        {
            this.handStance = stance;
        }

        void Awake()
        {
            animator = GetComponent<Animator>();
            SkinnedMeshRenderer = GetComponentInChildren<SkinnedMeshRenderer>();
        }
    }
}
