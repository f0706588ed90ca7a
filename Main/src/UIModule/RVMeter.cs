/*
 * Drives an end-of-level multiplier meter. Show resets the texts and the sweep value p, pops the
 * content in and then calls SelectNumber. While State is SelectingNumber, Update sweeps p from 0
 * to 1 over and over, swings the arrow, and previews the level balance times the multiplier whose
 * band p falls in. SelectMultiplier plays a rewarded ad and grants the balance at MultiplierValue,
 * or switches to a pass offer when no ad is ready. Pass grants either through that offer's ad or
 * by spending one stored pass, and the Passed and Multiplied states let the shared ad callback
 * close the meter through OnRewardedAdHidden.
 */
using Main.AdsModule;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Main.CoreModule;
using MoreMountains.NiceVibrations;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Main.UIModule
{
    public partial class RVMeter : MonoBehaviour
    {
        public RVMeterState State { get; private set; } = RVMeterState.Inactive;
        public int MultiplierValue { get; private set; }

        [SerializeField] private GameObject content;
        [SerializeField] private Transform arrowRotator;

        [SerializeField] private TextMeshProUGUI baseValueTextMeshOutline;
        [SerializeField] private TextMeshProUGUI baseValueTextMesh;

        [SerializeField] private TextMeshProUGUI multipliedValueTextMeshOutline;
        [SerializeField] private TextMeshProUGUI multipliedValueTextMesh;

        [SerializeField] private TextMeshProUGUI passTextMesh;

        [SerializeField] private Image baseValueCoinImage;
        [SerializeField] private Image multipliedValueCoinImage;
        [SerializeField] private Image passCoinImage;

        /// <summary>
        /// Read in order, each multiplier owns an equal band of p, so the list must not be empty.
        /// </summary>
        [SerializeField] private List<int> multipliers;
        /// <summary>
        /// Indexed with the same band index as multipliers, so it needs at least as many entries.
        /// </summary>
        [SerializeField] private List<Image> multiplierImages;
        [SerializeField] private List<Color> multiplierColors;

        /// <summary>
        /// Sweep rate: p gains half of it per second, so a value of 1 crosses all bands in two
        /// seconds.
        /// </summary>
        [SerializeField] private float speed;

        [SerializeField] private GameObject passObject;

        [SerializeField] private CanvasGroup passButtonCanvasGroup;
        [SerializeField] private CanvasGroup multiplierButtonCanvasGroup;

        /// <summary>
        /// Time the current sweep began; Update resets it whenever p wraps, and the arrow angle is
        /// measured from it.
        /// </summary>
        private float moveTimeStamp;
        /// <summary>
        /// Sweep position in [0, 1], reset to 0 by Show and on every wrap; GetMultiplierValue and
        /// GetMultiplierIndex both map it to a band.
        /// </summary>
        private float p;
        /// <summary>
        /// When set, Update polls rewarded-ad readiness once a second in the HitWhite state;
        /// SelectMultiplier clears it on both of its paths.
        /// </summary>
        private bool awaitingIsReady;
        private float checkIsReadyTimeStamp;

        public void SelectMultiplier()
        {
            // Only allowed once the meter has stopped and awaits a choice; any other state logs
            // and returns.
            if (State != RVMeterState.HitWhiteAwaiting)
            {
                Debug.LogError("[RVMeter] Trying to multiply when not ready!");
                return;
            }

            if (MAXHandler.Instance.IsAdReady(LionStudios.Suite.Ads.LionAdType.Rewarded) == false)
            {
                Debug.LogError("[RVMeter] Rewarded ad type is not ready!");
                // With no rewarded ad ready the multiplier is dropped for the pass offer, and the
                // SelectingPass state is one that Pass accepts.
                passObject.SetActive(true);
                State = RVMeterState.SelectingPass;
                awaitingIsReady = false;
                // Fills the pass coin from 0, as set by Show, to 1 over two seconds while
                // rewriting the pass text with twice the level balance each frame; if the tween is
                // killed early the fill snaps to full.
                DOTween.To(() => passCoinImage.fillAmount, set => passCoinImage.fillAmount = set, 1f, 2f)
                    .OnKill(() => passCoinImage.fillAmount = 1f)
                    .OnUpdate(() => UpdateTextMesh(Gameplay.Instance.LevelBalance * 2,
                        passCoinImage,
                        passTextMesh));
                return;
            }

            // On success the level balance is granted at the picked multiplier, and the ad's
            // callback closes the meter.
            LionAdsManager.Instance.ShowRewardedAd(success: success =>
            {
                // State changes only on success; a skipped ad leaves HitWhiteAwaiting, so the
                // player can choose again.
                if (success)
                {
                    FenbeMexLogManager.Instance.LogRewardedAdFinished(source: "rv_multiplier");
                    State = RVMeterState.Multiplied;
                    awaitingIsReady = false;
                    Gameplay.Instance.GrantLevelBalance(level1Multiplier: MultiplierValue, level2Multiplier: MultiplierValue);
                }
                else
                    Debug.Log("Rewarded Ad Skipped");
            });

            FenbeMexLogManager.Instance.LogRewardedAdStarted(source: "rv_multiplier");
        }

        public void Pass()
        {
            // While an ad from the pass offer runs State is Passed, so a second call is refused
            // here.
            if (State != RVMeterState.HitWhiteAwaiting &&
                State != RVMeterState.SelectingPass)
            {
                Debug.LogError("[RVMeter] Trying to pass when not ready!");
                return;
            }

            // A visible pass object means the no-ad offer is active; that path plays an ad and
            // grants with multipliers 1 and 2 instead of spending a stored pass.
            if (passObject.activeInHierarchy)
            {
                // Set before the ad starts so the shared ad callback, through OnRewardedAdHidden,
                // sees a finished state.
                State = RVMeterState.Passed;
                LionAdsManager.Instance.ShowRewardedAd(success: success =>
                {
                    if (success)
                    {
                        Gameplay.Instance.GrantLevelBalance(level1Multiplier: 1f, level2Multiplier: 2f);
                        passObject.SetActive(false);
                        FenbeMexLogManager.Instance.LogRewardedAdFinished(source: "rv_multiplier");
                        OnRewardedAdHidden();
                    }
                    else
                    {
                        // Nothing was granted, so the pass stays on offer for another try.
                        Debug.Log("Rewarded Ad Skipped");
                        State = RVMeterState.SelectingPass;
                    }
                });

                FenbeMexLogManager.Instance.LogRewardedAdStarted(source: "rv_multiplier");
                return;
            }

            // Otherwise one stored pass is spent; with none left the call returns silently and
            // State is unchanged.
            var currentBallTheraPass = Progress.State.MapState.BallTheraPass;
            if (currentBallTheraPass <= 0)
                return;

            Progress.State.MapState.BallTheraPass -= 1;
            LionsStatics.SaveProgress();

            State = RVMeterState.Passed;
            Gameplay.Instance.GrantLevelBalance(level1Multiplier: 1.5f, level2Multiplier: 1.5f);

            MMVibrationManager.Haptic(HapticTypes.Success);
            Hide();
        }

        public void Show()
        {
            // The multiplier button starts hidden and transparent; Update's readiness poll fades
            // it back in.
            multiplierButtonCanvasGroup.alpha = 0f;
            multiplierButtonCanvasGroup.gameObject.SetActive(false);
            UpdateTextMesh(Gameplay.Instance.LevelBalance, baseValueCoinImage, baseValueTextMesh,
                baseValueTextMeshOutline);
            // p and MultiplierValue reset together, so the first value shown is the first band's
            // multiplier.
            p = 0f;
            MultiplierValue = GetMultiplierValue();
            arrowRotator.localEulerAngles = Vector3.zero;

            passCoinImage.fillAmount = 0f;
            UpdateTextMesh(Gameplay.Instance.LevelBalance, passCoinImage, passTextMesh);
            UpdateTextMesh(0, multipliedValueCoinImage, multipliedValueTextMesh);

            passObject.SetActive(false);

            content.SetActive(true);

            content.transform.localScale = Vector3.zero;
            // The sweep starts from SelectNumber only after the 0.75 s pop-in completes.
            content.transform.DOScale(1f, 0.75f)
                .SetEase(Ease.OutSine).OnComplete(SelectNumber);
        }

        public void Hide()
        {
            // The index comes from the current p, so only the colour tweens on that multiplier
            // image are killed.
            multiplierImages[GetMultiplierIndex()].DOKill();
            
            // OnKill snaps the scale to zero if the tween is cut short, but content is deactivated
            // only when the tween completes.
            content.transform.DOScale(0f, 0.75f)
                .OnKill(() => content.transform.localScale = Vector3.zero)
                .SetEase(Ease.InSine)
                .OnComplete(() => content.SetActive(false));
        }

        private void OnEnable()
        {
            // Show and Hide follow level start and scene load; OnDisable undoes each subscription
            // so re-enabling does not double the handlers.
            LevelManager.Instance.LoadSceneStarted += Hide;
            LevelManager.Instance.PreStartLevel += Show;

            LionAdsManager.Instance.AdCallbackReceived += OnRewardedAdHidden;
        }

        private void OnDisable()
        {
            LevelManager.Instance.LoadSceneStarted -= Hide;
            LevelManager.Instance.PreStartLevel -= Show;
            LionAdsManager.Instance.AdCallbackReceived -= OnRewardedAdHidden;
        }

        private void OnRewardedAdHidden()
        {
            // Only the two finished states close the meter; the callback is ignored in any other
            // state.
            if (State == RVMeterState.Passed ||
                State == RVMeterState.Multiplied)
                Hide();
        }

        private void Update()
        {
            if (State == RVMeterState.SelectingNumber)
            {
                // p is clamped before the wrap test, so it reaches exactly 1 and then restarts at
                // 0.
                p += (0.5f * speed * Time.deltaTime);
                p = Mathf.Clamp(p, 0f, 1f);

                // The tilt is -20·|sin b| degrees with b capped at 2π. With speed 1, after 0.5 s b
                // is π/4 and the tilt is about -14°; after 1 s it is -20°; after 2 s it is back to
                // 0, just as p wraps.
                var b = Mathf.Min(speed * (Time.time - moveTimeStamp), 4f) * Mathf.PI / 2;
                arrowRotator.localEulerAngles = new Vector3(0, 0, -20f * Mathf.Abs(Mathf.Sin(b)));

                if (p >= 1f)
                {
                    p = 0f;
                    moveTimeStamp = Time.time;
                }

                // Live preview: level balance times the current band's multiplier, rounded to an
                // int.
                UpdateTextMesh(Mathf.RoundToInt(GetMultiplierValue() * Gameplay.Instance.LevelBalance),
                    multipliedValueCoinImage, multipliedValueTextMesh, multipliedValueTextMeshOutline);
            }

            if (State == RVMeterState.HitWhite)
            {
                // Checks at most once a second; the timestamp is reset after each check, whether
                // or not an ad was found.
                if (awaitingIsReady && Time.time - checkIsReadyTimeStamp > 1f)
                {
                    if (MAXHandler.Instance.IsAdReady(LionStudios.Suite.Ads.LionAdType.Rewarded))
                    {
                        // A ready ad swaps the pass offer for the multiplier button and stops
                        // polling.
                        awaitingIsReady = false;
                        multiplierButtonCanvasGroup.gameObject.SetActive(true);
                        multiplierButtonCanvasGroup.DOFade(1f, 0.25f);
                        
                        passObject.SetActive(false);
                    }
                    else
                    {
                        Debug.LogWarning($"Rewarded not ready!");
                    }

                    checkIsReadyTimeStamp = Time.time;
                }
            }
        }

        private int GetMultiplierValue()
        {
            int i;

            for (i = 0; i < multipliers.Count; ++i)
            {
                // With four multipliers, p = 0.6 fails 0.25 and 0.5 and passes 0.75, giving
                // multipliers[2].
                if (p < (i + 1) / (float) multipliers.Count)
                {
                    return multipliers[i];
                }
            }

            // p equal to 1 matches no band; the loop leaves i at Count and the last multiplier is
            // returned.
            return multipliers[i - 1];
        }

        private int GetMultiplierIndex()
        {
            int i;

            // Same band search as GetMultiplierValue, returning the index, so the two agree for
            // any p.
            for (i = 0; i < multipliers.Count; ++i)
            {
                if (p < (i + 1) / (float) multipliers.Count)
                {
                    return i;
                }
            }

            return i - 1;
        }

        private void UpdateTextMesh(int value, Image coinImage, TextMeshProUGUI textMesh,
            TextMeshProUGUI outlineTextMesh = null,
            string prefix = "")
        {
            textMesh.text = $"{prefix}{value}";
            if (outlineTextMesh)
                outlineTextMesh.text = $"{prefix}{value}";
            // Offsets the coin by half the text's width from textBounds, so it follows the number
            // as its length changes.
            coinImage.rectTransform.anchoredPosition = new Vector2(textMesh.textBounds.extents.x, 0f);
        }

        private IEnumerator ShowPassDelayedRoutine()
        {
            yield return new WaitForSecondsRealtime(0.25f);
            
            // The multiplier button's object is activated only when its fade completes, while the
            // pass button fades on its object as it is; both are mirrored on X.
            multiplierButtonCanvasGroup.DOFade(1f, 0.25f)
                .OnComplete(() => multiplierButtonCanvasGroup.gameObject.SetActive(true));
            multiplierButtonCanvasGroup.transform.localScale = new Vector3(-1f, 1f, 1f);
            
            passButtonCanvasGroup.DOFade(1f, 0.25f);
            passButtonCanvasGroup.transform.localScale = new Vector3(-1f, 1f, 1f);
        }

        private IEnumerator AnimateMultiplierImageRoutine(Image multiplier)
        {
            var stamp = Time.realtimeSinceStartup;
            var duration = 1f;
            
            while (Time.realtimeSinceStartup - stamp < duration)
            {
                // d runs from 0 to 2 over the second and folds back past 1, a triangle wave: 0.5
                // at 0.25 s, 1 at 0.5 s, and 0.5 again at 0.75 s.
                var d = (Time.realtimeSinceStartup - stamp) / duration;
                d = d * 2;
                if (d > 1f)
                    d = 2f - d;
                // A new 0.15 s colour tween toward white at alpha d starts every frame.
                multiplier.DOColor(new Color(1f, 1f, 1f, d), 0.15f);
                yield return null;
            }
        }
    }
}
