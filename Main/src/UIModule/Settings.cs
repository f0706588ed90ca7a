using Main.ConfigModule;
using Main.CoreModule;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Main.PurchaseModule;
using MoreMountains.NiceVibrations;
using Main.AdsModule;
using LionStudios.Suite.Analytics;

namespace Main.UIModule
{
    /// <summary>
    /// Menu panel for settings; opening and closing only toggle the content object, and IsOpen
    /// tracks the last Show or Hide call.
    /// </summary>
    public class Settings : ClickableElement
    {
        #region Public fields

        /// <summary>
        /// Static slot set by the first Awake or OnEnable; any later Settings object logs a warning
        /// and leaves it unchanged.
        /// </summary>
        public static Settings Instance;
        /// <summary>
        /// Raised after the mediation debugger opens, so listeners react to the user asking to view
        /// the privacy screen.
        /// </summary>
        public static Action GDPRViewRequestedByUser;

        #endregion

        #region Private serialized fields

        /// <summary>
        /// Static and false, so UpdateGDPRButton always hides the privacy button whatever the SDK
        /// reports.
        /// </summary>
        private static bool addGDPRButton = false;
        [SerializeField] private GameObject content;
        [SerializeField] private Sprite hapticsEnabledSprite;
        [SerializeField] private Sprite hapticsDisabledSprite;
        [SerializeField] private Image hapticsImage;

        [Header("Additional Buttons")]
        [SerializeField] private GameObject restorePurchaseObject;
        [SerializeField] private GameObject gdprButtonObject;

        #endregion

        #region Public properties

        // Rebel Engine Modification:
        // Settings has moved to a lightbox, opened by a button in the title screen.
        public bool IsOpen { get; private set; }

        #endregion

        #region Private fields

        // Settings buttons.
        private List<GameObject> dynamicButtonObjects = new List<GameObject>();

        #endregion

        #region Public methods

        public void LoadSocialFacebook()
        {
            OpenURLInBrowser("https://facebook.example/studio/");
        }

        public void LoadSocialTwitter()
        {
            OpenURLInBrowser("https://twitter.example/studio");
        }

        public void LoadSocialInstagram()
        {
            OpenURLInBrowser("https://instagram.example/studio/");
        }

        public void LoadSocialYoutube()
        {
            OpenURLInBrowser("https://youtube.example/c/studio");
        }

        public void LoadSocialLionWebsite()
        {
            OpenURLInBrowser("https://www.studio.example/");
        }

        /// <summary>
        /// Plays the open sound and haptic even when content is missing; IsOpen is set true either
        /// way.
        /// </summary>
        public void Show()
        {
            // As part of the Rebel Engine, settings are being moved to a lightbox.
            // In order to make our transition as cohesive as possible, we play the same
            // open sounds that we had previously.
            AudioModule.AudioPlayer.Instance.PlayClip(AudioModule.AudioManager.Instance.GetSFX(SFXType.SwipeOpen));
            MMVibrationManager.Haptic(HapticTypes.SoftImpact);

            if (content != null)
            {
                content.SetActive(true);
                // Runs after content is activated so the listed buttons become active inside a
                // visible panel.
                RepositionButtons();
            }

            IsOpen = true;
        }

        /// <summary>
        /// Mirrors Show: the close sound plays first, and IsOpen becomes false even if content is
        /// not assigned.
        /// </summary>
        public void Hide()
        {
            // As part of the Rebel Engine, settings are being moved to a lightbox.
            // In order to make our transition as cohesive as possible, we play the same
            // close sounds that we had previously.
            AudioModule.AudioPlayer.Instance.PlayClip(AudioModule.AudioManager.Instance.GetSFX(SFXType.SwipeClose));
            MMVibrationManager.Haptic(HapticTypes.SoftImpact);

            if (content != null)
                content.SetActive(false);

            IsOpen = false;
        }

        /// <summary>
        /// Kept so a button still bound to it in the scene does nothing but log a warning.
        /// </summary>
        public void ToggleHaptics()
        {
            // As part of the Rebel Engine, we removed the ability to control haptics,
            // as we plan for haptics to always be on.
            Debug.LogWarning("[Settings.ToggleHaptics] Non-functioning button pressed.");
        }

        /// <summary>
        /// Assumes the purchase module instance exists; a null instance throws here.
        /// </summary>
        public void RestorePurchases()
        {
            PurchaseModule.PurchaseModule.Instance.PromptRestorePurchases();
        }

        /// <summary>
        /// Opens the MAX mediation debugger, then notifies any listeners of the user request.
        /// </summary>
        public void ShowGDPR()
        {
            MaxSdk.ShowMediationDebugger();
            GDPRViewRequestedByUser?.Invoke();
        }

        #endregion

        #region Unity lifecycle methods

        /// <summary>
        /// Content starts hidden, so the panel only appears through Show.
        /// </summary>
        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                Debug.LogWarning("[Settings.Awake] Settings already exists in the scene.");
            }

            if (content != null)
                content.SetActive(false);
            else
            {
                Debug.LogWarning("[Settings.Awake] Content object not set.");
            }

            if (restorePurchaseObject == null)
                Debug.LogWarning("[Settings.Awake] Restore Purchase object not set.");
            if (gdprButtonObject == null)
                Debug.LogWarning("[Settings.Awake] GDPR object not set.");

            if (hapticsImage == null)
            {
                Debug.LogWarning("[Settings.Awake] Haptics Image not set.");
            }
            if (hapticsEnabledSprite == null)
            {
                Debug.LogWarning("[Settings.Awake] Haptics Enabled Sprite not set.");
            }
            if (hapticsDisabledSprite == null)
            {
                Debug.LogWarning("[Settings.Awake] Haptics Disabled Sprite not set.");
            }

            // As part of the Rebel Engine, we removed the ability to control haptics,
            // as we plan for haptics to always be on.
            if (hapticsImage != null)
                hapticsImage.gameObject.SetActive(false);

            // Awake runs before any Show call, so this reads the default IsOpen, which is false.
            droppable = IsOpen;
        }

        // Listen to IAP events and game state changes for updates.
        private void OnEnable()
        {
            // Rebel Engine Modification:
            // Settings has moved to a lightbox, opened by a button in the title screen.
            if (Instance == null)
            {
                Instance = this;
                Debug.LogWarning("[Settings.OnEnable] No Settings Instance assigned. Assuming this is it.");
            }
            else
            {
                if (Instance != this)
                    Debug.LogWarning("[Settings.OnEnable] There is already a Settings Instance assigned.");
            }

            // Applies the current state at once, because the event only reports later changes.
            OnGameStateUpdated(GameController.Instance.State);

            GameController.StateUpdated += OnGameStateUpdated;
            GameManager.HapticsStateUpdatedEvent += OnHapticsStateUpdated;

            // Subscribes to SDK initialization only when GDPR applies; OnDisable repeats the same
            // check so the unsubscribe matches.
            if (LionAnalytics.GDPR.IsGDPRMandatory())
            {
                MaxSdkCallbacks.OnSdkInitializedEvent += OnMaxSdkInitialized;
            }

            // With IAP off, the restore button is hidden and the method returns early, so the IAP
            // subscription and the GDPR button update below are skipped.
            if (!PurchaseModule.PurchaseModule.Instance.IAPEnabled)
            {
                if (restorePurchaseObject != null)
                    restorePurchaseObject.SetActive(false);
                return;
            }

            PurchaseModule.PurchaseModule.IAPCompletedEvent += UpdateRestorePurchasesButton;
            UpdateRestorePurchasesButton();

            // The GDPR button is only updated here when IAP is enabled; otherwise it keeps
            // whatever state it had in the scene.
            if (LionAnalytics.GDPR.IsGDPRMandatory())
                UpdateGDPRButton();
            else
            {
                if (gdprButtonObject != null)
                    gdprButtonObject.SetActive(false);
            }
        }

        private void OnDisable()
        {
            GameController.StateUpdated -= OnGameStateUpdated;
            GameManager.HapticsStateUpdatedEvent -= OnHapticsStateUpdated;

            // This check must give the same result as in OnEnable, or the handler stays attached
            // or is removed when it was never added.
            if (LionAnalytics.GDPR.IsGDPRMandatory())
            {
                MaxSdkCallbacks.OnSdkInitializedEvent -= OnMaxSdkInitialized;
            }

            // Unsubscribes only when IAP is enabled, which matches the only case where OnEnable
            // subscribed.
            if (PurchaseModule.PurchaseModule.Instance.IAPEnabled)
            {
                PurchaseModule.PurchaseModule.IAPCompletedEvent -= UpdateRestorePurchasesButton;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// SDK callback; the privacy button is re-evaluated once MAX reports it is ready.
        /// </summary>
        private void OnMaxSdkInitialized(MaxSdkBase.SdkConfiguration sdkConfiguration)
        {
            UpdateGDPRButton();
        }

        // Each tab (title screen and game menu) must update this visibility on their own.
        private void UpdateRestorePurchasesButton()
        {
            // Only ever shows the button; hiding it happens in OnEnable when IAP is disabled.
            if (PurchaseModule.PurchaseModule.Instance.IAPEnabled)
            {
                if (restorePurchaseObject != null)
                    restorePurchaseObject.SetActive(true);
            }
        }

        // Each tab (title screen and game menu) must update this visibility on their own.
        private void UpdateGDPRButton()
        {
            if (gdprButtonObject == null)
                return;

            if (LionAnalytics.GDPR.IsGDPRMandatory() && addGDPRButton)
                gdprButtonObject.SetActive(true);
            else
                gdprButtonObject.SetActive(false);
        }

        // Updates the visuals of this element when the game state changes.
        private void OnGameStateUpdated(GameState gameState)
        {
            switch (gameState)
            {
                case GameState.Settings:
                {
                    // As part of the Rebel Engine, we've disabled, but left some of the settings menu
                    // functionality. Specifically, we've removed the functions of buttons when we want them
                    // disabled, but are not quite ready to remove the buttons.
                    if (hapticsImage != null)
                        hapticsImage.gameObject.SetActive(false);

                    break;
                }
            }
        }

        // Updates the visuals of this element when the haptics state changes.
        private void OnHapticsStateUpdated(bool isEnabled)
        {
            // As part of the Rebel Engine, settings are being moved to a lightbox.
            // To make the transition as painless as possible, we play audio as a transition.
            AudioModule.AudioPlayer.Instance.PlayClip(AudioModule.AudioManager.Instance.GetSFX(SFXType.ToggleClick));
            MMVibrationManager.Haptic(HapticTypes.LightImpact);

            if (hapticsImage != null)
            {
                // As part of the Rebel Engine, we've disabled, but left some of the settings menu
                // functionality. Specifically, we've removed the functions of buttons when we want them
                // disabled, but are not quite ready to remove the buttons.
                hapticsImage.gameObject.SetActive(false);
            }
        }

        /// When the buttons are shown, they animate in one at a time.
        /// As such, the buttons need to be repositioned when one of them disabled.
        private void RepositionButtons()
        {
            // The list starts empty and nothing shown adds to it, so this loop does nothing unless
            // entries are added.
            foreach (var buttonObject in dynamicButtonObjects)
            {
                if (buttonObject != null)
                    buttonObject.SetActive(true);
                else
                    Debug.LogWarning("[Settings.RepositionButtons] Invalid button in list.");
            }
        }

        #endregion
    }
}
