using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Execution order -1 makes this component's Awake, OnEnable and Update run before scripts left
    /// at the default order of 0, so they can rely on player state set in the same frame.
    /// </summary>
    [DefaultExecutionOrder(-1)]
    public class Player : MonoBehaviour, IDamageable
    {
        /// <summary>
        /// A single static slot that any script can reach. Assigning a second Player replaces the
        /// reference held here.
        /// </summary>
        public static Player Instance;
        public static float DistanceBetweenPopsicles { get; }
        public static float DistanceFromGround { get; }
        /// <summary>
        /// Static delegates outlive the scene that subscribed to them. Handlers attached from scene
        /// objects must be removed, for example in OnDisable, or they stay referenced after those
        /// objects are destroyed.
        /// </summary>
        public static Action<PlayerState> StateUpdated;
        /// <summary>
        /// The int carries a number alongside the sold popsicle; which number it is depends on the
        /// caller that invokes this.
        /// </summary>
        public static Action<Popsicle, int> PopsicleSold;
        public static Action<float> RevivalBegin;

        public static Action<int> FinishLineStepCleared;
        public static Action PopsicleCrossedFinishLine;

        [SerializeField] private Transform content;
        [SerializeField] private Shield shield;

        private float moveSpeed;
        private float currentMoveSpeed;
        private List<Popsicle> popsicles;
        private Collider[] overlapBoxDiscard;
        private int growthLevel;
        private float xTarget;
        private Hand hand;
        private bool canFail;
        private float invDuration;
        private float invBeginTimeStamp;
        private Vector3 fallVelocity;
        private List<Popsicle> popsiclesForRevival;

        private float acceleration;
        private float shieldBeginTimeStamp;
        private float shieldDuration;

        public PlayerState State { get; private set; }
        public bool Shielded { get; private set; }
        public bool IsPolarized { get; private set; }
        /// <summary>
        /// Reads the list directly, so it throws NullReferenceException if called before popsicles
        /// is assigned.
        /// </summary>
        public int Length => popsicles.Count;
        public int FinishLineStepsCleared { get; private set; }
        public float Z { get; }
        public Vector3 StackEndPosition { get; }
        public Quaternion StackEndRotation { get; }
        public bool FailAllowed { get; }
        public bool HasRevived { get; private set; }
        public bool IsFalling { get; private set; }
        public Transform HandTransform { get; }
        public Transform Content { get; }
        /// <summary>
        /// Only this class can set StackValue.
        /// </summary>
        public float StackValue { get; private set; }
        private void UpdateStackValue() { }
        private void TickShield() { }
        private void SetShield(bool isShielded) { }
        public void Revive() { }
        private IEnumerator ReviveRoutine() { return default(IEnumerator); }
        public void PropagateTextureBomb(Popsicle sourcePopsicle, TextureBomb textureBomb) { }
        private IEnumerator PropagateBombRoutine(Popsicle sourcePopsicle, Texture2D texture) { return default(IEnumerator); }
        public void ReattachPopsicle(Popsicle popsicle) { }
        public void RemovePopsicle(Popsicle popsicle) { }
        public void RemoveAllPopsicles() { }
        public void Explode() { }
        public void Melt() { }
        public void Squash() { }
        private void Kill() { }
        private void Awake() { }
        private void OnEnable() { }
        private void OnDisable() { }
        private void OnPopsiclesGenerated() { }
        private void OnGameStateUpdated(GameState gameState) { }
        private void OnPopsicleOrnamentInserted(Popsicle popsicle, Ornament ornament) { }
        private void OnMoldCollected(CollectableMold mold) { }
        private void OnIceCreamConeCollected(int rank) { }
        private void OnFrozenYogurtCollected(FrozenYogurt frozenYogurt) { }
        private void OnPowerUpCollected(PowerUp powerUp) { }
        private void Update() { }
        private void SetState(PlayerState state) { }
        private void AddPopsicle(int popsicleID) { }
        private void AddIceCreamCone(int rank) { }
        private void AddFrozenYogurt(FrozenYogurt frozenYogurt) { }
    }
}
