using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Main.InputModule;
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
        public static float DistanceBetweenPopsicles { get; } = 1f;
        public static float DistanceFromGround { get; } = 0.5f;

        /// <summary>
        /// Half the runway's width: the player's x stays within it.
        /// </summary>
        private const float HalfRunwayWidth = 2f;
        /// <summary>
        /// How far the player's x moves for a drag across the whole screen.
        /// </summary>
        private const float SteerWidth = 6f;
        /// <summary>
        /// How far either side of a revived player the hazards leave it alone.
        /// </summary>
        private const float RevivalSafeZone = 10f;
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
        private bool crossedFinishLine;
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
        public float Z => transform.position.z;
        public Vector3 StackEndPosition => content.TransformPoint(GetSlotPosition(popsicles.Count));
        public Quaternion StackEndRotation => content.rotation;
        /// <summary>
        /// Hazards can hurt the player only while it runs, unshielded and not invulnerable.
        /// </summary>
        public bool FailAllowed => State == PlayerState.Moving && !Shielded && Time.time - invBeginTimeStamp >= invDuration;
        public bool HasRevived { get; private set; }
        public bool IsFalling { get; private set; }
        public Transform HandTransform => hand.transform;
        public Transform Content => content;
        /// <summary>
        /// Only this class can set StackValue.
        /// </summary>
        public float StackValue { get; private set; }
        /// <summary>
        /// What the stack's popsicles are worth together.
        /// </summary>
        private void UpdateStackValue()
        {
            StackValue = popsicles.Sum(popsicle => popsicle.Setting.Money);
        }
        private void TickShield()
        {
            if (Shielded && Time.time - shieldBeginTimeStamp >= shieldDuration)
            {
                SetShield(false);
            }
        }

        private void SetShield(bool isShielded)
        {
            Shielded = isShielded;
            shieldBeginTimeStamp = Time.time;
            if (isShielded)
            {
                shield.AnimateIn();
            }
            else
            {
                shield.AnimateOut();
            }
        }

        /// <summary>
        /// The lost popsicles come back and the run goes on from where it ended.
        /// </summary>
        public void Revive()
        {
            HasRevived = true;
            StartCoroutine(ReviveRoutine());
        }

        /// <summary>
        /// Back on the runway, the hazards near the player stand down, the popsicles come back one by
        /// one, and after a short invulnerability the player runs again.
        /// </summary>
        private IEnumerator ReviveRoutine()
        {
            IsFalling = false;
            transform.position = new Vector3(xTarget, 0f, Z);
            SetState(PlayerState.REVIVING);
            RevivalBegin?.Invoke(RevivalSafeZone);
            foreach (Popsicle popsicle in popsiclesForRevival)
            {
                ReattachPopsicle(popsicle);
                yield return new WaitForSeconds(0.1f);
            }
            popsiclesForRevival.Clear();
            invBeginTimeStamp = Time.time;
            invDuration = 1f;
            currentMoveSpeed = 0f;
            SetState(PlayerState.Moving);
        }
        public void PropagateTextureBomb(Popsicle sourcePopsicle, TextureBomb textureBomb)
        {
            StartCoroutine(PropagateBombRoutine(sourcePopsicle, TextureBombData.Get(textureBomb).Texture));
        }

        /// <summary>
        /// The texture goes on the popsicle the bomb hit, then spreads to its neighbours either side,
        /// one step every 0.1 s.
        /// </summary>
        private IEnumerator PropagateBombRoutine(Popsicle sourcePopsicle, Texture2D texture)
        {
            int source = popsicles.IndexOf(sourcePopsicle);
            for (int step = 0; step < popsicles.Count; step++)
            {
                foreach (int i in new[] { source - step, source + step })
                {
                    if (i >= 0 && i < popsicles.Count && popsicles[i].BombTexture != texture)
                    {
                        popsicles[i].AddBombTexture(texture);
                    }
                }
                yield return new WaitForSeconds(0.1f);
            }
        }
        public void ReattachPopsicle(Popsicle popsicle)
        {
            popsicle.transform.SetParent(content);
            popsicle.gameObject.SetActive(true);
            popsicles.Add(popsicle);
            popsicle.Revive();
            UpdateStackValue();
        }

        /// <summary>
        /// The popsicle stays behind on the runway, kept for a revive; with the last one gone the
        /// player is out.
        /// </summary>
        public void RemovePopsicle(Popsicle popsicle)
        {
            if (!popsicles.Remove(popsicle)) return;
            popsiclesForRevival.Add(popsicle);
            popsicle.transform.SetParent(null);
            UpdateStackValue();
            if (popsicles.Count == 0)
            {
                Kill();
            }
        }

        public void RemoveAllPopsicles()
        {
            foreach (Popsicle popsicle in popsicles.ToArray())
            {
                RemovePopsicle(popsicle);
            }
        }

        /// <summary>
        /// A hazard hit the player itself: the whole stack is lost.
        /// </summary>
        public void Explode()
        {
            RemoveAllPopsicles();
        }

        public void Melt()
        {
            popsicles.ForEach(popsicle => popsicle.Melt());
            RemoveAllPopsicles();
        }

        public void Squash()
        {
            popsicles.ForEach(popsicle => popsicle.Squash());
            RemoveAllPopsicles();
        }

        /// <summary>
        /// Out of popsicles, the player drops off the runway.
        /// </summary>
        private void Kill()
        {
            IsFalling = true;
            fallVelocity = Vector3.zero;
            SetState(PlayerState.Dead);
        }
        private void Awake()
        {
            Instance = this;
            popsicles = new List<Popsicle>();
            popsiclesForRevival = new List<Popsicle>();
            hand = GetComponentInChildren<Hand>();
            moveSpeed = 8f;
            acceleration = 8f;
        }

        private void OnEnable()
        {
            GameController.StateUpdated += OnGameStateUpdated;
            CollectableMold.Collected += OnMoldCollected;
            CollectableIceCreamCone.Collected += OnIceCreamConeCollected;
            CollectableFrozenYogurt.Collected += OnFrozenYogurtCollected;
            PowerUpDispenser.PowerUpCollected += OnPowerUpCollected;
        }

        private void OnDisable()
        {
            GameController.StateUpdated -= OnGameStateUpdated;
            CollectableMold.Collected -= OnMoldCollected;
            CollectableIceCreamCone.Collected -= OnIceCreamConeCollected;
            CollectableFrozenYogurt.Collected -= OnFrozenYogurtCollected;
            PowerUpDispenser.PowerUpCollected -= OnPowerUpCollected;
        }
        private void OnPopsiclesGenerated() { }
        /// <summary>
        /// The level's intro puts the first popsicle in the hand; play starts the run.
        /// </summary>
        private void OnGameStateUpdated(GameState gameState)
        {
            if (gameState == GameState.LevelIntro)
            {
                AddPopsicle(0);
            }
            else if (gameState == GameState.Gameplay)
            {
                SetState(PlayerState.Moving);
                shieldDuration = UpgradesUtils.GetShieldDuration(UpgradesInfo.Shield);
                if (shieldDuration > 0f)
                {
                    SetShield(true);
                }
            }
        }
        private void OnPopsicleOrnamentInserted(Popsicle popsicle, Ornament ornament) { }
        private void OnMoldCollected(CollectableMold mold)
        {
            AddPopsicle(mold.PopsicleID);
        }
        private void OnIceCreamConeCollected(int rank)
        {
            AddIceCreamCone(rank);
        }

        private void OnFrozenYogurtCollected(FrozenYogurt frozenYogurt)
        {
            AddFrozenYogurt(frozenYogurt);
        }

        /// <summary>
        /// The magnet stays on for the rest of the level; each grow makes the stack a quarter bigger.
        /// </summary>
        private void OnPowerUpCollected(PowerUp powerUp)
        {
            if (powerUp == PowerUp.Magnet)
            {
                IsPolarized = true;
            }
            else
            {
                growthLevel++;
                content.localScale = Vector3.one * (1f + 0.25f * growthLevel);
            }
        }
        /// <summary>
        /// The popsicles close up on their places in the stack; while moving, the player speeds up to
        /// its run speed, follows the drag across and stops at the end of the run.
        /// </summary>
        private void Update()
        {
            for (int i = 0; i < popsicles.Count; i++)
            {
                Transform popsicle = popsicles[i].transform;
                popsicle.localPosition = Vector3.Lerp(popsicle.localPosition, GetSlotPosition(i), 10f * Time.deltaTime);
            }
            if (IsFalling)
            {
                fallVelocity += Physics.gravity * Time.deltaTime;
                transform.position += fallVelocity * Time.deltaTime;
            }
            TickShield();
            if (State != PlayerState.Moving) return;

            currentMoveSpeed = Mathf.MoveTowards(currentMoveSpeed, moveSpeed, acceleration * Time.deltaTime);
            if (InputProcessor.TouchData.IsActive)
            {
                xTarget = Mathf.Clamp(xTarget + InputProcessor.TouchData.FrameDelta.x / Screen.width * SteerWidth, -HalfRunwayWidth, HalfRunwayWidth);
            }
            transform.position = new Vector3(xTarget, transform.position.y, Z + currentMoveSpeed * Time.deltaTime);
            UpdateFinishLine();
            if (Z >= LevelManager.Instance.zMax)
            {
                SetState(PlayerState.Waiting);
            }
        }

        /// <summary>
        /// Past the finish line, each step the player reaches takes the front popsicle and sells it at
        /// the step's multiplier; the last step takes all that are left.
        /// </summary>
        private void UpdateFinishLine()
        {
            FinishLine finishLine = FinishLine.Instance;
            if (finishLine == null) return;
            if (!crossedFinishLine && Z >= finishLine.transform.position.z)
            {
                crossedFinishLine = true;
                PopsicleCrossedFinishLine?.Invoke();
            }
            int stepID = FinishLineStepsCleared;
            if (stepID < finishLine.StepsCount && popsicles.Count > 0 && Z >= finishLine.GetDeliveryTarget(stepID).position.z)
            {
                FinishLineStepsCleared++;
                bool lastStep = stepID == finishLine.StepsCount - 1;
                StartCoroutine(DeliverRoutine(stepID, lastStep ? popsicles.Count : 1, lastStep));
            }
        }

        /// <summary>
        /// The popsicles go to the step's delivery target one by one and are sold; at the last step
        /// the big boy eats them. With none left the run ends, and the steps not reached fail.
        /// </summary>
        private IEnumerator DeliverRoutine(int stepID, int count, bool lastStep)
        {
            FinishLineStep step = FinishLine.Instance.GetDeliveryTarget(stepID).GetComponentInParent<FinishLineStep>();
            BigBoy bigBoy = FinishLine.Instance.BigBoyTransform.GetComponent<BigBoy>();
            if (lastStep) bigBoy.OpenMouth();
            for (int i = 0; i < count && popsicles.Count > 0; i++)
            {
                Popsicle popsicle = popsicles[popsicles.Count - 1];
                popsicles.Remove(popsicle);
                UpdateStackValue();
                popsicle.transform.SetParent(step.DeliveryTarget);
                popsicle.transform.DOLocalMove(Vector3.zero, 0.25f);
                PopsicleSold?.Invoke(popsicle, step.Multiplier);
                popsicle.Deliver();
                step.Trigger();
                if (lastStep) bigBoy.Chew();
                yield return new WaitForSeconds(0.25f);
            }
            if (lastStep) bigBoy.CloseMouth();
            FinishLineStepCleared?.Invoke(stepID);
            if (popsicles.Count > 0) yield break;
            for (int i = stepID + 1; i < FinishLine.Instance.StepsCount; i++)
            {
                FinishLine.Instance.GetDeliveryTarget(i).GetComponentInParent<FinishLineStep>().TriggerFailed();
            }
            SetState(PlayerState.Waiting);
        }

        /// <summary>
        /// The popsicles stand in a row ahead of the hand.
        /// </summary>
        private Vector3 GetSlotPosition(int index)
        {
            return new Vector3(0f, DistanceFromGround, (index + 1) * DistanceBetweenPopsicles);
        }

        private void SetState(PlayerState state)
        {
            State = state;
            StateUpdated?.Invoke(state);
        }

        private void AddPopsicle(int popsicleID)
        {
            Popsicle popsicle = PopsiclesDistributor.Instance.GetPopsicle();
            popsicle.transform.SetParent(content);
            popsicles.Add(popsicle);
            UpdateStackValue();
        }
        private void AddIceCreamCone(int rank)
        {
            GameObject cone = Instantiate(Resources.Load<GameObject>("IceCreamCone"));
            cone.name = "IceCreamCone " + rank;
            AddOnFrontPopsicle(cone);
        }

        private void AddFrozenYogurt(FrozenYogurt frozenYogurt)
        {
            AddOnFrontPopsicle(new GameObject("FrozenYogurt " + frozenYogurt));
        }

        /// <summary>
        /// Cones and scoops pile up on the front popsicle, the container being filled, above its look.
        /// </summary>
        private void AddOnFrontPopsicle(GameObject item)
        {
            Transform front = popsicles[popsicles.Count - 1].transform;
            item.transform.SetParent(front, false);
            item.transform.localPosition = Vector3.up * ((front.childCount - 1) * DistanceBetweenPopsicles);
        }
    }
}
