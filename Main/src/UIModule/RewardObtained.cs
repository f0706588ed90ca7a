/*
 * Presents an earned reward in a pop-up and ties granting it to a rewarded ad. Show picks a
 * showcase and label by reward type, drops the reward from the ready-unlocks list, and then either
 * grants it at once when no ad is ready or stops time and waits. AnimateInRoutine pops the window
 * in on real-time timing and starts the ad; the completion event grants the reward through
 * OnRewardedAdCompleted, and an ad closed without completion calls LoseIt. Claim and LoseIt close
 * the window, restore time scale and force the next tutorial step, while processingAdsCallbacks
 * and rewardedAdCompleted gate the ad events so that a repeated completion does not grant again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Main.AdsModule;
using DG.Tweening;
using Main.CoreModule;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Main.UIModule
{
    public partial class RewardObtained : MonoBehaviour
    {
        public static Action<ItemInfo> RewardUnlocked;

        public RewardObstainedState State { get; private set; } = RewardObstainedState.Inactive;

        [SerializeField] private GameObject content;

        [SerializeField] private Transform windowTransform;
        [SerializeField] private GameObject passButton;
        [SerializeField] private CanvasGroup passButtonCanvasGroup;

        [SerializeField] private TextMeshProUGUI rewardTextMeshOutline;
        [SerializeField] private TextMeshProUGUI rewardTextMesh;

        [SerializeField] private GameObject popsicleShowcase;
        [SerializeField] private GameObject handShowcase;

        [SerializeField] private MeshRenderer popsicleMeshRenderer;
        [SerializeField] private MeshFilter popsicleMeshFilter;

        [SerializeField] private Transform handContainer;

        [SerializeField] private GameObject rvContentObject;
        [SerializeField] private GameObject noRvContentObject;
        
        [SerializeField] private RVDrivenCanvasGroup rvDrivenCanvasGroup;

        /// <summary>
        /// Width of the one-pixel-high juice gradient, a quarter of the screen width floored in
        /// Awake: a screen 1080 pixels wide gives 270.
        /// </summary>
        private int juiceMapResolution;
        private Texture2D juiceMap;

        /// <summary>
        /// True once the reward has been granted for this showing; it blocks a second grant and
        /// stops an ad close from counting as a loss.
        /// </summary>
        private bool rewardedAdCompleted;
        /// <summary>
        /// Ad events are handled only from the moment AnimateInRoutine starts the ad until Claim or
        /// LoseIt closes the window.
        /// </summary>
        private bool processingAdsCallbacks;

        private ItemInfo reward;
        
        /// <summary>
        /// Kept from Show to pick the tutorial step that is forced on close.
        /// </summary>
        private bool noRv;

        public void Show(ItemInfo reward, bool boosted = false)
        {
            State = RewardObstainedState.Showing;

            windowTransform.localScale = Vector3.zero;
            this.reward = reward;
            content.gameObject.SetActive(true);
            
            passButton.SetActive(false);
            passButtonCanvasGroup.alpha = 0f;

            // Items held in the hand get the hand showcase; skins get the popsicle model with
            // their material and a juice map built from the reward's extra colours and levels.
            if (reward.Type == ProgressionType.Frisbee ||
                reward.Type == ProgressionType.Motorbike ||
                reward.Type == ProgressionType.Map)
            {
                popsicleShowcase.SetActive(false);
                handShowcase.SetActive(true);
                UpdateShowcase(reward);

                rewardTextMeshOutline.SetText($"+{reward.DisplayName}");
                rewardTextMesh.SetText($"+{reward.DisplayName}");
            }
            else if (reward.Type == ProgressionType.BallSkin ||
                     reward.Type == ProgressionType.PopsicleSkin)
            {
                popsicleShowcase.SetActive(true);
                handShowcase.SetActive(false);

                popsicleMeshRenderer.material = reward.ItemMaterial;
                // The popsicle mesh comes from progress state, not from the reward, so only the
                // material and juice map change per reward.
                popsicleMeshFilter.mesh = Progress.State.PopsicleSkinsState.PopsicleSkin.Ready.PopsicleMesh;
                UpdateJuiceMap(reward.AdditionalColors, reward.AdditionalValues);

                rewardTextMeshOutline.SetText($"+{reward.DisplayName}");
                rewardTextMesh.SetText($"+{reward.DisplayName}");
            }
            else if (reward.Type == ProgressionType.Genitals)
            {
                popsicleShowcase.SetActive(false);
                handShowcase.SetActive(false);
                // Fixed text; unlike the Money case, the amount shown here does not come from the
                // reward's value.
                rewardTextMeshOutline.SetText($"+$ 100");
                rewardTextMesh.SetText($"+$ 100");
            }
            else if (reward.Type == ProgressionType.Ball_Thera_Pass)
            {
                handShowcase.SetActive(false);
                popsicleShowcase.SetActive(false);
                rewardTextMeshOutline.SetText($"+ BALL THERAPY PASS");
                rewardTextMesh.SetText($"+ BALL THERAPY PASS");
            }
            else if (reward.Type == ProgressionType.Money)
            {
                handShowcase.SetActive(false);
                popsicleShowcase.SetActive(false);
                rewardTextMeshOutline.SetText($"+$ {reward.Value}");
                rewardTextMesh.SetText($"+$ {reward.Value}");
            }
            
            // Runs for every reward type and saves progress even when the type has no ready list.
            RemoveRewardFromUnlocksReady();

            // With no ad ready the reward is granted at once and rewardedAdCompleted is set, so
            // later ad events neither grant again nor count as a loss; time is not stopped on this
            // path.
            if (LionAdsManager.Instance.IsRewardedAdReady() == false)
            {
                Debug.LogWarning("[RewardObtained] Ad not ready, initializing RVDrivenCanvasGroup...");
                rvDrivenCanvasGroup.Initialize();
                rvDrivenCanvasGroup.RVNotAvailable += LoseIt;
                noRvContentObject.SetActive(false);

                noRv = true;
                State = RewardObstainedState.AwaitingClaim;
                TryGrantReward();
                rewardedAdCompleted = true;
                // The pass button faces forward until the HowToPlay step is completed, and is then
                // turned 180° on Y.
                passButtonCanvasGroup.transform.localEulerAngles =
                    Progress.State.TutorialState.GetCompletedStep(TutorialStep.HowToPlay) == false
                        ? Vector3.zero
                        : new Vector3(0f, 180f, 0f);
                StartCoroutine(nameof(AnimateInRoutine));
            }
            else
            {
                rvDrivenCanvasGroup.Initialize();
                rvDrivenCanvasGroup.RVNotAvailable += LoseIt;
                rvContentObject.SetActive(false);
                noRv = false;
                rewardedAdCompleted = false;
                // Gameplay stops while waiting for the ad; Claim and LoseIt set time scale back to
                // 1.
                LevelManager.Instance.SetTimeScale(0f);
                State = RewardObstainedState.AwaitingClaim;
                StartCoroutine(nameof(AnimateInRoutine));
            }
        }

        private void Awake()
        {
            juiceMapResolution = Mathf.FloorToInt(Screen.width * 0.25f);
            juiceMap = new Texture2D(juiceMapResolution, 1, TextureFormat.RGBA32, true)
            {
                hideFlags = HideFlags.HideAndDontSave, wrapMode = TextureWrapMode.Clamp, filterMode = FilterMode.Point
            };
        }

        private void OnEnable()
        {
            Trudy.RewardedAdCompleted += OnRewardedAdCompleted;
            LionAdsManager.Instance.AdCallbackReceived += OnRewardedAdHidden;
        }

        private void OnDisable()
        {
            Trudy.RewardedAdCompleted -= OnRewardedAdCompleted;
            LionAdsManager.Instance.AdCallbackReceived -= OnRewardedAdHidden;
        }

        private void OnRewardedAdCompleted()
        {
            // Ignores events outside the ad window, events after the reward was already granted,
            // and, with an error log, events while the window is not awaiting a claim.
            if (processingAdsCallbacks == false)
                return;
            
            if (rewardedAdCompleted)
                return;

            if (State != RewardObstainedState.AwaitingClaim)
            {
                Debug.LogError($"[RewardObtained] Initiating rewarded callback while no Wardrobe content is shown!");
                return;
            }

            TryGrantReward();
            rewardedAdCompleted = true;
            passButtonCanvasGroup.transform.localEulerAngles =
                Progress.State.TutorialState.GetCompletedStep(TutorialStep.HowToPlay) == false
                    ? Vector3.zero
                    : new Vector3(0f, 180f, 0f);
        }

        private void OnRewardedAdHidden()
        {
            if (processingAdsCallbacks == false)
                return;
            
            // An ad closed before completion forfeits the reward; after completion this does
            // nothing and the window waits for Claim.
            if (State == RewardObstainedState.AwaitingClaim && rewardedAdCompleted == false)
                LoseIt();
        }

        private void TryGrantReward()
        {
            // Unlocks by type and id; skins are also applied to the live gameplay objects at once.
            Progress.TryUnlockProgression(reward.Type, reward.InternalId);

            if (reward.Type == ProgressionType.BallSkin)
                Gameplay.Instance.ChangeBallSkin();

            if (reward.Type == ProgressionType.PopsicleSkin)
                Gameplay.Instance.ChangePopsicleSkin();
        }

        private void RemoveRewardFromUnlocksReady()
        {
            var unlocksReadyState = Progress.State.UnlocksReadyState;
            List<ItemInfo> unlocksRest;
            
            switch (reward.Type)
            {
                // Only Genitals rewards have a ready list here; for every other type unlocksRest
                // is null and the null-conditional call skips the removal.
                case ProgressionType.Genitals:
                    unlocksRest = unlocksReadyState.GenitalsRest;
                    break;
                default:
                    unlocksRest = null;
                    break;
            }

            unlocksRest?.Remove(reward);

            LionsStatics.SaveProgress();
        }

        public void Claim()
        {
            if (State != RewardObstainedState.AwaitingClaim)
            {
                Debug.LogError($"[RewardObtained] Initiating claim reward callback while no Wardrobe content is shown!");
                return;
            }

            // Cleared first, so ad events arriving after the window closes are ignored.
            processingAdsCallbacks = false;
            
            FenbeMexLogManager.Instance.LogRewardedAdFinished(source: "level_reward");
            
            content.SetActive(false);
            // Claim leaves State as Claim, while LoseIt returns it to Inactive.
            State = RewardObstainedState.Claim;

            LevelManager.Instance.SetTimeScale(1f);

            // Without an ad the LevelBalance step follows; with one, the Multiplier step follows.
            var tutorialForceStep = noRv ? TutorialStep.LevelBalance : TutorialStep.Multiplier;
            LevelManager.Instance.TryForceBeginTutorialStep(tutorialForceStep);
        }

        public void LoseIt()
        {
            processingAdsCallbacks = false;
            
            content.SetActive(false);
            State = RewardObstainedState.Inactive;

            LevelManager.Instance.SetTimeScale(1f);

            var tutorialForceStep = noRv ? TutorialStep.LevelBalance : TutorialStep.Multiplier;
            LevelManager.Instance.TryForceBeginTutorialStep(tutorialForceStep);
        }

        private IEnumerator AnimateInRoutine()
        {
            windowTransform.localScale = Vector3.one;

            // The real-time wait and a tween update that ignores time scale keep the intro running
            // after Show has set time scale to 0.
            yield return new WaitForSecondsRealtime(0.25f);

            content.SetActive(true);
            
            LevelManager.Instance.TryForceBeginTutorialStep(TutorialStep.ClaimReward);

            windowTransform.localScale = Vector3.zero;
            // Killing the tween early snaps the window to full size.
            windowTransform.DOScale(1f, 0.75f).OnKill(() => windowTransform.localScale = Vector3.one)
                .SetUpdate(UpdateType.Normal, true).SetEase(Ease.OutSine);

            FenbeMexLogManager.Instance.LogRewardedAdOptionDisplayed();

            StartCoroutine(ClaimRewardDelayedRoutine());
            
            // Set just before the ad starts so its completion and close events reach the handlers;
            // on the no-ad path rewardedAdCompleted is already true, so they change nothing.
            processingAdsCallbacks = true;
            
            // The result callback only logs; the reward itself comes through
            // OnRewardedAdCompleted.
            LionAdsManager.Instance.ShowRewardedAd(success: result =>
            {
                if (result == false)
                {
                    Debug.Log("Rewarded Ad Skipped");
                    return;
                }
                
                FenbeMexLogManager.Instance.LogRewardedAdStarted(source: "level_reward");
            });
        }
        
        private void UpdateShowcase(ItemInfo item)
        {
            // The first child of handContainer is taken as the hand mesh and given the first hand
            // material; for a frisbee, bike or map it is then replaced by that item.
            var handMeshRenderer = handContainer.GetChild(0).GetComponent<MeshRenderer>();
            handMeshRenderer.material = LevelManager.Instance.CurrentLevel.Gameplay.Swipe.HandMaterials[0];

            switch (item.Type)
            {
                case ProgressionType.Frisbee:
                    LevelManager.Instance.CurrentLevel.Gameplay.Swipe.ChangeHand(TouchHandType.Frisbee);
                    var frisbeeId = Progress.State.FrisbeesState.CurrentFrisbeeId;
                    var frisbee = LevelManager.Instance.CurrentLevel.MainMenu.Frisbees[frisbeeId];
                    // Each case instantiates the currently selected item's prefab under the
                    // container at its pose and destroys the hand object.
                    Instantiate(frisbee, handContainer.transform.position, handContainer.rotation, handContainer);
                    Destroy(handMeshRenderer.gameObject);
                    break;
                case ProgressionType.Motorbike:
                    LevelManager.Instance.CurrentLevel.Gameplay.Swipe.ChangeHand(TouchHandType.Bike);
                    var bikeId = Progress.State.BikesState.CurrentBikeId;
                    var bike = LevelManager.Instance.CurrentLevel.MainMenu.Bikes[bikeId];
                    Instantiate(bike, handContainer.transform.position, handContainer.rotation, handContainer);
                    Destroy(handMeshRenderer.gameObject);
                    break;
                case ProgressionType.Map:
                    LevelManager.Instance.CurrentLevel.Gameplay.Swipe.ChangeHand(TouchHandType.Map);
                    var mapId = Progress.State.MapsState.CurrentMapId;
                    var map = LevelManager.Instance.CurrentLevel.MainMenu.Maps[mapId];
                    Instantiate(map, handContainer.transform.position, handContainer.rotation, handContainer);
                    Destroy(handMeshRenderer.gameObject);
                    break;
            }
        }

        private void UpdateJuiceMap(List<Color> juiceColors, List<float> juiceLevels)
        {
            // A fresh texture is built on each call at the size set in Awake.
            juiceMap = new Texture2D(juiceMapResolution, 1, TextureFormat.RGBA32, true)
            {
                hideFlags = HideFlags.HideAndDontSave, wrapMode = TextureWrapMode.Clamp, filterMode = FilterMode.Point
            };

            for (var x = 0; x < juiceMapResolution; ++x)
            {
                // Each pixel is sampled at its centre: with 270 pixels, x = 0 samples p ≈ 0.0019.
                var p = (x + 0.5f) / juiceMapResolution;

                var k = 0;
                // k ends as the index of the first level above p, or the level count when no level
                // is above it.
                for (; k < juiceLevels.Count; ++k)
                {
                    if (p < juiceLevels[k])
                        break;
                }

                Color juiceColor;

                // Levels [0.3, 0.7] with colours [red, blue]: p 0.2 gives k 0 and red, p 0.8 gives
                // k 2 and blue, and p 0.5 gives k 1 and falls through to the blend.
                if (k <= 0)
                {
                    juiceColor = juiceColors[0];
                    juiceMap.SetPixel(x, 0, juiceColor);
                    continue;
                }
                else if (k >= juiceColors.Count)
                {
                    juiceColor = juiceColors[juiceColors.Count - 1];
                    juiceMap.SetPixel(x, 0, juiceColor);
                    continue;
                }
                
                var a = juiceLevels[k - 1];
                var b = juiceLevels[k];
                // m is p's position between the two bounding levels: p 0.5 between 0.3 and 0.7
                // gives 0.5, an even red-blue mix.
                var m = Mathf.InverseLerp(a, b, p);

                juiceColor = Color.Lerp(juiceColors[k - 1],
                    juiceColors[k],
                    m);

                juiceMap.SetPixel(x, 0, juiceColor);
            }

            // Apply uploads the written pixels before the texture is bound to the material's
            // _JuiceMap property.
            juiceMap.Apply();
            popsicleMeshRenderer.material.SetTexture("_JuiceMap", juiceMap);
        }
    }
}
