/*
 * Runs the defeat screen, which offers a revive through a rewarded ad and a pass that forces an
 * interstitial, and ends either path by retrying the level. OnEnable arms the screen and
 * subscribes to ad and game-state events. Those callbacks then feed a shared set of flags. Once
 * the rewarded ad counts as both completed and hidden, or the interstitial closes with those flags
 * set, RetryLevel runs. RetryLevel fires at most once per showing, waits for the Retryable state,
 * reloads progress and swaps this screen for the main UI.
 */
using LionStudios.Suite.Communication;
using System;
using System.Collections;
using LionStudios.Suite.Ads;
using LionStudios.Suite.Analytics;
using Main.CoreModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Main.UIModule
{
    public class Fail : MonoBehaviour
    {
        // Events available for subscription
        public static Action ReviveClaimed = delegate { };
        public static Action ReviveSkipped = delegate { };
        public static Action Retry = delegate { };

        [SerializeField]
        private GameObject content;

        [SerializeField]
        private Transform heartTransform;

        [SerializeField]
        private Image fillImage;
        
        [SerializeField]
        private GameObject reviveContent;

        [SerializeField]
        private GameObject reviveButton;

        [SerializeField]
        private GameObject passButton;

        [SerializeField]
        private CanvasGroup passButtonCanvasGroup;

        /// <summary>
        /// Guards RetryLevel so its events and reload run once per showing; OnEnable clears it each
        /// time the screen appears.
        /// </summary>
        bool hasBeenTriggered;

        [SerializeField]
        private CanvasGroup backgroundCanvasGroup;

        [SerializeField]
        private TextMeshProUGUI reviveTextMeshOutline;

        [SerializeField]
        TextMeshProUGUI reviveTextMesh;

        [SerializeField]
        private GameObject getAllYourPopsicles;

        [SerializeField]
        private CanvasGroup reviveContentCanvasGroup;

        [SerializeField]
        private CanvasGroup reviveButtonCanvasGroup;

        /// <summary>
        /// Checked before a claimed revive retries the level; Revive clears it.
        /// </summary>
        bool reviveExpired;
        bool interstitialAdHidden;
        /// <summary>
        /// A revive counts as claimed only when rewardedAdHidden and rewardedAdCompleted are both
        /// true. The ad can report its reward and its close in either order, so each of those
        /// callbacks checks the other flag.
        /// </summary>
        bool rewardedAdHidden;
        bool rewardedAdCompleted;

        /// <summary>
        /// Raised for the duration of an ad callback; the end-of-frame check in OnGameStateUpdated
        /// returns early while either one is raised.
        /// </summary>
        bool processingRewardedAdsCallbacks;
        bool processingInterstitialAdsCallbacks;

        #region Buttons
        /// <summary>
        /// The more-time events fire first. The ad is then requested directly when storage is
        /// already deserialized, and otherwise through RVFlowRoutine, which first hides the pass
        /// button, fades the background in and starts the more-time timer.
        /// </summary>
        public void Revive()
        {
            OfflineManager.MoreTimeAvailable?.Invoke();
            OfflineManager.MoreTimeAvailableAnalytics?.Invoke(AdAnalyticSenderCause.EndOfLevelDefeat);

            if (Trudy.IsStorageDeserialized)
            {
                Trudy.RequestAndShowAds(LionStudios.Suite.Analytics.AdAnalyticSenderCause.EndOfLevelDefeat);
            }
            else
            {
                StartCoroutine(RVFlowRoutine());
            }

            reviveExpired = false;
        }

        /// <summary>
        /// Passing settles the revive offer, so no rewarded ad is awaited and the interstitial's
        /// close (at once when none shows) retries the level.
        /// </summary>
        public void Pass()
        {
            rewardedAdCompleted = true;
            rewardedAdHidden = true;
            ReviveSkipped?.Invoke();
            LionEventBus<LionVoidActionData>.Publish(LionInternalDataKeys.REVIVE_SKIPPED, default);
            Trudy.ForceInterstitialAd(LionStudios.Suite.Analytics.AdAnalyticSenderCause.EndOfLevelDefeat);
        }

        #endregion
        #region Triggers
        /// <summary>
        /// Resets the screen on every showing. The pass button needs analytics consent and fades in
        /// after 0.5 s. The revive button needs both an available rewarded ad and more-time
        /// capability, and without it the revive panel is squashed to 0.75 of its height.
        /// </summary>
        void OnEnable()
        {
            if (!LionStudios.SDK.Analytics.HasConsent())
            {
                passButton.SetActive(false);
            }
            else
            {
                StartCoroutine(EnablePassButtonRoutine());
                passButton.SetActive(true);
            }

            passButtonCanvasGroup.alpha = 0f;
            heartTransform.transform.localScale = new Vector3(1f, 1f, 1f);

            if (!Trudy.HasRewardedAd() || !OfflineManager.MoreTimeCapable)
            {
                reviveButton.SetActive(false);
                reviveContent.transform.localScale = new Vector3(1f, 0.75f, 1f);
            }
            else
            {
                reviveButton.SetActive(true);
                reviveContent.transform.localScale = new Vector3(1f, 1f, 1f);
            }

            if (backgroundCanvasGroup != null)
                backgroundCanvasGroup.alpha = 0;

            // These subscriptions pair with the removals in OnDisable, so a hidden screen receives
            // no ad or state callbacks and a re-enabled one is subscribed only once.
            Trudy.RewardedAdCompleted += OnRewardedAdCompleted;
            Trudy.RewardedAdHidden += OnRewardedAdHidden;
            Trudy.InterstitialAdHidden += OnInterstitialAdHidden;
            GameController.StateUpdated += OnGameStateUpdated;

            // Outside the Lose state all ad flags start satisfied; in Lose the flags reset. Retry is
            // armed on every showing.
            if (GameController.Instance.State != GameState.Lose)
            {
                rewardedAdHidden = true;
                interstitialAdHidden = true;
                rewardedAdCompleted = true;
                hasBeenTriggered = false;
            }
            else
            {
                rewardedAdHidden = false;
                interstitialAdHidden = false;
                rewardedAdCompleted = false;
                hasBeenTriggered = false;
            }
        }

        void OnDisable()
        {
            Trudy.RewardedAdCompleted -= OnRewardedAdCompleted;
            Trudy.RewardedAdHidden -= OnRewardedAdHidden;
            Trudy.InterstitialAdHidden -= OnInterstitialAdHidden;
            GameController.StateUpdated -= OnGameStateUpdated;
        }

        /// <summary>
        /// Raised by Trudy.RewardedAdCompleted and also called from OnRewardedAdHidden, so the
        /// claim happens on whichever of the two events arrives second; with reward first and close
        /// second, this body runs twice and claims only on the second run.
        /// </summary>
        void OnRewardedAdCompleted()
        {
            processingRewardedAdsCallbacks = true;

            rewardedAdCompleted = true;

            if (rewardedAdCompleted && rewardedAdHidden)
            {
                ReviveClaimed?.Invoke();
                LionEventBus<LionVoidActionData>.Publish(LionInternalDataKeys.REVIVE_CLAIMED, default);

                // A claimed revive retries the level only while the offer has not expired.
                if (!reviveExpired)
                    RetryLevel();
            }
            processingRewardedAdsCallbacks = false;
        }

        void OnRewardedAdHidden()
        {
            processingRewardedAdsCallbacks = true;

            // Closing the rewarded ad marks it closed; with the reward already granted, the revive
            // completes now.
            rewardedAdHidden = true;
            if (rewardedAdCompleted)
                OnRewardedAdCompleted();

            processingRewardedAdsCallbacks = false;
        }

        /// <summary>
        /// Closing the interstitial retries the level once the rewarded side is settled, which
        /// OnEnable does up front outside the Lose state and Pass does when the player skips.
        /// </summary>
        void OnInterstitialAdHidden()
        {
            processingInterstitialAdsCallbacks = true;

            interstitialAdHidden = true;

            if (rewardedAdCompleted && rewardedAdHidden && !hasBeenTriggered)
            {
                RetryLevel();
            }

            processingInterstitialAdsCallbacks = false;
        }

        /// <summary>
        /// The check is deferred to the end of the frame. Any state change made while both rewarded
        /// flags are set then claims the revive and retries, and RetryLevel's guard keeps the
        /// reload to one per showing.
        /// </summary>
        void OnGameStateUpdated(GameState gameState)
        {
            StartCoroutine(Utilities.WaitForEndOfFrame(() =>
            {
                if (processingRewardedAdsCallbacks || processingInterstitialAdsCallbacks)
                    return;

                if (rewardedAdCompleted && rewardedAdHidden)
                {
                    ReviveClaimed?.Invoke();
                    LionEventBus<LionVoidActionData>.Publish(LionInternalDataKeys.REVIVE_CLAIMED, default);
                    RetryLevel();
                }
            }));
        }

        /// <summary>
        /// Publishes Retry once, then polls until GameController reports Retryable before reloading
        /// progress and replacing this screen.
        /// </summary>
        void RetryLevel()
        {
            if (!hasBeenTriggered)
            {
                hasBeenTriggered = true;
                Retry?.Invoke();
                LionEventBus<LionVoidActionData>.Publish(LionInternalDataKeys.RETRY, default);

                Utilities.WaitForUnityActionThenPerformAction(() => GameState.Retryable == GameController.Instance.State, () =>
                {
                    // With or without progress made, the level loads again.
                    if (Main.CoreModule.Progress.ProgressPercent <= 0)
                    {
                        Main.CoreModule.Progress.RetryInternal();
                    }
                    else 
                    {
                        Main.CoreModule.Progress.Restart(clearStatistics: false, invokeEvents: true);
                    }

                    // This screen is popped before MainUI is pushed, and TapToPlay is then called
                    // on the new MainUI.
                    UIStackManager.PopUI(this, true);
                    var ui = UIStackManager.PushUI<MainUI>() as MainUI;
                    ui.TapToPlay();
                });
            }
        }

        IEnumerator RVFlowRoutine()
        {
            passButton.SetActive(false);

            yield return AnimateBackgroundInRoutine();

            OfflineManager.InitializeMoreTimeTimer();

            Trudy.RequestAndShowAds(LionStudios.Suite.Analytics.AdAnalyticSenderCause.EndOfLevelDefeat);
        }

        /// <summary>
        /// Adds three times the frame time to the alpha each frame, so the fade lasts about a third
        /// of a second: at 60 fps it adds 0.05 per frame and reaches 1 after 20 frames.
        /// </summary>
        IEnumerator AnimateBackgroundInRoutine()
        {
            backgroundCanvasGroup.alpha = 0;

            while (backgroundCanvasGroup.alpha < 1f)
            {
                backgroundCanvasGroup.alpha += Time.deltaTime * 3;
                yield return null;
            }
        }

        /// <summary>
        /// Keeps the pass button transparent for its first 0.5 s on screen, because OnEnable zeroes
        /// its alpha.
        /// </summary>
        IEnumerator EnablePassButtonRoutine()
        {
            yield return new WaitForSeconds(0.5f);
            passButtonCanvasGroup.alpha = 1f;
        }
        #endregion

        IEnumerator AnimateHeartRoutine()
        {
            var lerper = 0f;

            while (lerper < 0.2f)
            {
                lerper += Time.deltaTime;
                yield return null;
            }
        }
    }
}
