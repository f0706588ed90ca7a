/*
 * Offers a gold level in exchange for a rewarded ad, shown as a bobbing TV in the scene. State
 * moves AwaitingSpawn to AwaitingClick when an ad is ready during gameplay, to ProcessingRV on
 * touch, then to Confirmed, which loads the gold level, or Cancelled. Leaving gameplay cancels the
 * offer only before the ad starts; once ProcessingRV, only the ad's hidden callback settles it.
 * Neither Cancelled nor Confirmed is ever left, so the offer appears at most once per level load.
 * Instance is set in Awake for shared access.
 */
using LionStudios.Suite.Communication;
using System;
using System.Collections;
using System.Collections.Generic;
using LionStudios.Suite.Analytics;
using LionStudios.Suite.Ads;
using Main.CoreModule;
using Main.InputModule;
using Main.AdsModule;
using Main.UIModule;
using UnityEngine;
using UnityEngine.Video;

namespace Main.CoreModule
{
    public class GoldLevelTV : MonoBehaviour
    {
        public enum TVState
        {
            AwaitingSpawn,
            AwaitingClick,
            ProcessingRV,
            Cancelled,
            Confirmed,
        }

        public static GoldLevelTV Instance;

        public static Action Clicked;
        public TVState State { get; private set; }

        [SerializeField] private GameObject content;
        [SerializeField] private Transform contentTransform;
        [SerializeField] private Collider collider;
        [SerializeField] private float amplitude;
        [SerializeField] private float rotationAmplitude;
        [SerializeField, Range(0f, Mathf.PI * 2f)] private float cycleOffset;
        [SerializeField] private VideoPlayer videoPlayer;

        private Vector3 startPosition;
        private bool rewardedAdCompleted;
        /// <summary>
        /// Starts at zero, so the first ad check waits until Time.time passes 1 second.
        /// </summary>
        private float pollAdReadyTimeStamp;

        private void Awake()
        {
            Instance = this;
            startPosition = contentTransform.localPosition;
            content.SetActive(false);
            collider.enabled = false;
        }

        private void Start()
        {
            State = TVState.AwaitingSpawn;
        }

        /// <summary>
        /// Once the run is on, the TV comes in as soon as a rewarded ad is ready (checked once a
        /// second); shown, it bobs and sways.
        /// </summary>
        private void Update()
        {
            // Polling only in AwaitingSpawn means the intro animation starts at most once.
            if (State == TVState.AwaitingSpawn && GameController.Instance.State == GameState.Gameplay && Time.time - pollAdReadyTimeStamp > 1f)
            {
                pollAdReadyTimeStamp = Time.time;
                if (MAXHandler.Instance.IsAdReady(LionAdType.Rewarded))
                {
                    State = TVState.AwaitingClick;
                    StartCoroutine(AnimateInRoutine());
                }
            }
            float phase = Time.time + cycleOffset;
            // With amplitude 0.2 and phase π/2 the content rises 0.2 above startPosition; the sway
            // uses the same phase, so it tilts in step with the bob.
            contentTransform.localPosition = startPosition + Vector3.up * (amplitude * Mathf.Sin(phase));
            contentTransform.localRotation = Quaternion.Euler(0f, 0f, rotationAmplitude * Mathf.Sin(phase));
        }

        private void OnEnable()
        {
            InputProcessor.GoldLevelTVTouched += OnGoldLevelTVTouched;
            GameController.StateUpdated += OnGameStateUpdated;
            Trudy.RewardedAdCompleted += OnRewardedAdCompleted;
            Trudy.RewardedAdHidden += OnRewardedAdHidden;
        }

        private void OnDisable()
        {
            InputProcessor.GoldLevelTVTouched -= OnGoldLevelTVTouched;
            GameController.StateUpdated -= OnGameStateUpdated;
            Trudy.RewardedAdCompleted -= OnRewardedAdCompleted;
            Trudy.RewardedAdHidden -= OnRewardedAdHidden;
        }

        private void OnGoldLevelTVTouched()
        {
            if (State != TVState.AwaitingClick)
                return;
            State = TVState.ProcessingRV;
            // Cleared before the ad shows so a completion from an earlier ad cannot count for this
            // one.
            rewardedAdCompleted = false;
            MAXHandler.Instance.ShowAd(LionAdType.Rewarded, "gold_level_tv");
        }

        /// <summary>
        /// The offer goes once the run is over.
        /// </summary>
        private void OnGameStateUpdated(GameState gameState)
        {
            if (gameState != GameState.Gameplay && (State == TVState.AwaitingSpawn || State == TVState.AwaitingClick))
                CancelTV();
        }

        private void OnRewardedAdCompleted()
        {
            // Completion only marks the flag; the outcome waits for the hidden callback, which
            // arrives after it.
            if (State == TVState.ProcessingRV)
                rewardedAdCompleted = true;
        }

        /// <summary>
        /// Rewarded, the gold level loads; an ad closed without its reward cancels the offer.
        /// </summary>
        private void OnRewardedAdHidden()
        {
            if (State != TVState.ProcessingRV)
                return;
            if (!rewardedAdCompleted)
            {
                CancelTV();
                return;
            }
            // Set before the level loads so repeated callbacks fall through the state check above.
            State = TVState.Confirmed;
            Clicked?.Invoke();
            LionEventBus<LionVoidActionData>.Publish(LionInternalDataKeys.GOLD_LEVEL_TV_CLICKED, default);
            AppController.LoadGoldLevel();
        }

        private void CancelTV()
        {
            State = TVState.Cancelled;
            // Disabling the collider with the content keeps the hidden TV from being touched.
            collider.enabled = false;
            videoPlayer.Stop();
            content.SetActive(false);
        }

        /// <summary>
        /// The TV grows in over a third of a second with its video playing, then can be touched.
        /// </summary>
        private IEnumerator AnimateInRoutine()
        {
            content.SetActive(true);
            videoPlayer.Play();
            // The loop stops just short of 0.3, so the scale is set to one exactly afterwards.
            for (float t = 0f; t < 0.3f; t += Time.deltaTime)
            {
                contentTransform.localScale = Vector3.one * (t / 0.3f);
                yield return null;
            }
            contentTransform.localScale = Vector3.one;
            // The collider turns on only after full size, so the TV cannot be touched
            // mid-animation.
            collider.enabled = true;
        }
    }
}
