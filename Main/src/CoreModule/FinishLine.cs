/*
 * Spaces the finish-line steps along z in Awake, threads a spline through them on first enable,
 * and reacts to player events. Clearing a step tosses that step and advances the level slider, and
 * the player's death tosses every step. Unity runs Awake before OnEnable on the same object, so
 * the spline is built from the respaced steps. On the finish-line tutorial level it also registers
 * itself as the tutorial target while enabled.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using PathCreation;

namespace Main.CoreModule
{
    public class FinishLine : Entity
    {
        /// <summary>
        /// Static handle set in Awake; a later FinishLine that wakes overwrites it.
        /// </summary>
        public static FinishLine Instance;
        [SerializeField] private BigBoy bigBoy;
        [SerializeField] private List<FinishLineStep> steps;

        /// <summary>
        /// Reads step 0. Before Awake this is the step's placed z, and afterwards it is the z that
        /// Awake assigned to it.
        /// </summary>
        public float ZPosition => steps[0].ZPosition;
        public static float DistanceBetweenSteps => 40f;
        public VertexPath Path { get; private set; }
        public int StepsCount => steps.Count;
        public Transform BigBoyTransform => bigBoy.transform;

        public Transform GetDeliveryTarget(int stepID)
        {
            return GetStep(stepID).DeliveryTarget;
        }

        private void Awake()
        {
            Instance = this;

            // The steps are measured from where step 0 stood: the first 35 units along the run, each
            // later one another 40 units on (the level runs toward +z).
            float startZ = ZPosition;
            // Example: step 0 placed at z 100 gives steps at 135, 175, 215 and so on. startZ is
            // read before the loop because the loop moves step 0.
            float currentDistance = 35f;
            for (int i = 0; i < steps.Count; i++)
            {
                steps[i].ZPosition = startZ + currentDistance;
                currentDistance += DistanceBetweenSteps;
            }
        }

        private void OnEnable()
        {
            Player.StateUpdated += OnPlayerStateUpdated;
            Player.FinishLineStepCleared += OnPlayerClearedStep;
            if (SceneDatabase.ActiveLevel != null)
            {
                if (LevelDatabase.GetCurrentLevelID() == ProgressData.FinishLineTutorialLevel) SceneDatabase.ActiveLevel.SetTutorial(this, 1f);
            }

            VertexPath Travel()
            {
                // The root sits at the finish line's z, which is already step 0's reassigned z.
                // The curve follows the steps' transform positions, not the ZPosition values Awake
                // wrote.
                var root = new GameObject("Spline Root").transform;
                root.position = new Vector3(0f, 0f, ZPosition);
                var stepPositions = new List<Vector3>();
                for (int i = 0; i < steps.Count; i++) stepPositions.Add(steps[i].transform.position);
                var bezierPath = new BezierPath(stepPositions);
                var vertexPath = new VertexPath(bezierPath, root);
                var path = new GameObject("Spline").AddComponent<PathCreator>();
                path.bezierPath = bezierPath;
                path.vertexPath = vertexPath;
                // The spline object is placed at the point one unit along the path.
                path.transform.position = vertexPath.GetPointAtDistance(1f);
                return path.path;
            }

            // Built once: a later enable keeps the path and its two objects.
            if (Path != null) return;
            Path = Travel();
        }
        
        private void OnDisable()
        {
            Player.StateUpdated -= OnPlayerStateUpdated;
            Player.FinishLineStepCleared -= OnPlayerClearedStep;
            if (SceneDatabase.ActiveLevel != null)
            {
                if (LevelDatabase.GetCurrentLevelID() == ProgressData.FinishLineTutorialLevel) SceneDatabase.ActiveLevel.SetTutorial(this);
            }
        }

        private void OnPlayerClearedStep(int stepID)
        {
            // The slider moves only after the cleared step's toss tween completes.
            GetStep(stepID).Toss(true).OnComplete(() =>
            {
                var totalSteps = steps.Count - 1;
                var stepPartDone = 0.5f / totalSteps;
                var playerPartDone = 0.5f / totalSteps;
                // The steps share the upper half of the slider. With 5 steps, totalSteps is 4 and
                // each part is 0.125, so clearing step 2 gives 2 × 0.125 + 0.125 + 0.5 = 0.875.
                var percentage = (stepID * stepPartDone) + playerPartDone + 0.5f;
                LevelSlider.Instance.IncreaseFillAmount(percentage);
            });
        }

        private void OnPlayerStateUpdated(PlayerState state)
        {
            // Only the Dead state matters: every step is then tossed with false and the slider is
            // left alone.
            if (state != PlayerState.Dead) return;
            for (int i = 0; i < steps.Count; i++) steps[i].Toss(false);
        }

        private FinishLineStep GetStep(int stepID)
        {
            // A step id outside the list throws from the List indexer. An inactive step is
            // switched on before the caller uses it.
            var step = steps[stepID];
            if (!step.gameObject.activeInHierarchy) step.gameObject.SetActive(true);
            return step;
        }
    }
}
