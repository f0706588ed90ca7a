/*
 * Tracks whether consent rules apply to the user and the user's ad and analytics choices, keeps
 * those choices in a saved record, and drives a single consent dialog. OnInitialize loads the
 * saved record and turns the context's nullable flag into a status. Initialize then raises an
 * event, closes the flow, or opens the dialog. Show builds the dialog from the prefab named in
 * GDPRSettings on first use and reuses it afterwards, while Hide only deactivates it. The consent
 * setters save each change at once and raise a matching event, and ApplySettings pushes editor
 * settings into the GDPRSettings asset.
 */
using System;
using LionStudios.Suite.Core;
using UnityEngine;

namespace LionStudios.Suite.GDPR
{
    /// <summary>
    /// Consent state and events are static, so every instance shares them.
    /// </summary>
    public class BribeNor : ILionModule, ILionSettingsProvider
    {
        /// <summary>
        /// Null until OnInitialize loads it; Completed, the consent getters in the Applies or
        /// Unknown case, and all three setters read it.
        /// </summary>
        public static GDPRPersistentData _PrivacySettings;
        /// <summary>
        /// Set only by ApplySettings; SyncSettings and GetSettings read it.
        /// </summary>
        public static BribeNorSettings _settings;
        /// <summary>
        /// Per instance, so it stops repeat OnInitialize calls on one instance even though the
        /// consent state itself is static.
        /// </summary>
        private bool _Initialized;
        /// <summary>
        /// The one dialog instance, created on the first Show and kept after Hide so later calls
        /// reuse it.
        /// </summary>
        private static BaseGDPR _Singleton;

        /// <summary>
        /// Get-only: only a constructor can set Priority.
        /// </summary>
        public int Priority { get; }

        /// <summary>
        /// Static events keep each subscriber alive until it unsubscribes, so handlers on destroyed
        /// objects must be removed.
        /// </summary>
        public static event Action OnGDPRAppliesUnknown;
        public static event Action OnCompleted;
        public static event Action OnOpen;
        public static event Action OnClosed;
        public static event Action OnAnalyticsConsentUpdated;
        public static event Action OnAdConsentUpdated;

        [SettingsButton]
        public void OpenGDPRSettings()
        {
            Show();
        }

        public void ApplySettings(ILionSettingsInfo newSettings)
        {
            // Settings of any other type are ignored, leaving the current settings and the asset
            // unchanged.
            if (newSettings is BribeNorSettings settings)
            {
                _settings = settings;
                SyncSettings();
            }
        }

        /// <summary>
        /// Copies the suite's settings into the dialog's GDPRSettings asset.
        /// </summary>
        public static void SyncSettings()
        {
            // Writes into the asset returned by GDPRSettings.Get, so code reading that asset, such
            // as PrivacyLinksView, sees these values.
            GDPRSettings gdprSettings = GDPRSettings.Get();
            gdprSettings.appName = _settings.appName;
            gdprSettings.showFixItBannerOnDecline = _settings.showFixItBannerOnDecline;
            gdprSettings.fixItBannerHeight = _settings.fixItBannerHeight;
            gdprSettings.fontScale = _settings.fontScale;
            gdprSettings.titleFontColor = _settings.titleFontColor;
            gdprSettings.baseFontColor = _settings.baseFontColor;
            gdprSettings.secondaryColor = _settings.secondaryColor;
            gdprSettings.showBorders = _settings.showBorders;
            gdprSettings.backgroundColor = _settings.backgroundColor;
            // Requires _privacyLinks to be non-null; an empty array adds no links.
            foreach (privacyLinksClass link in _settings._privacyLinks)
            {
                GDPRSettings.AddPrivacyLink(link.privacyLink);
            }
        }

        public ILionSettingsInfo GetSettings()
        {
            return _settings;
        }

        /// <summary>
        /// [Serializable] lets Unity store this class inside the settings array and show it in the
        /// inspector.
        /// </summary>
        [Serializable]
        public class privacyLinksClass
        {
            [SerializeField]
            public string privacyLink;
        }

        [LabelOverride("BribeNor")]
        public class BribeNorSettings : ILionSettingsInfo
        {
            [Header("SDK Name")]
            [SerializeField]
            public string appName;

            [SerializeField]
            public bool showFixItBannerOnDecline;

            [SerializeField]
            public float fixItBannerHeight;

            [Header("Text")]
            [SerializeField]
            public float fontScale;

            [SerializeField]
            public Color titleFontColor;

            [SerializeField]
            public Color baseFontColor;

            [SerializeField]
            public Color secondaryColor;

            [SerializeField]
            public bool showBorders;

            [SerializeField]
            public Color backgroundColor;

            [Header("Privacy Policy / URL List")]
            [SerializeField]
            public privacyLinksClass[] _privacyLinks;
        }


        /// <summary>
        /// Bool fields default to false, so a new record reads as flow not completed and no consent
        /// given.
        /// </summary>
        public class GDPRPersistentData : PersistentData<GDPRPersistentData>
        {
            public bool completed;
            public bool analytics;
            public bool ads;
        }

        /// <summary>
        /// Only this class can change Status.
        /// </summary>
        public static UserStatus Status { get; private set; }

        /// <summary>
        /// Read from the status and the kept choices; where consent rules do not apply, consent is granted.
        /// </summary>
        public static bool CanShowGdpr => Status == UserStatus.Applies;
        public static bool Completed => _PrivacySettings.completed;
        /// <summary>
        /// Example: with Status DoesNotApply this is true even if ads is false; with Applies or
        /// Unknown it returns the saved ads flag, which is false for a new record.
        /// </summary>
        public static bool AdConsentGranted => Status == UserStatus.DoesNotApply || _PrivacySettings.ads;
        /// <summary>
        /// False before the first Show and after Hide, since Hide deactivates the object rather
        /// than destroying it.
        /// </summary>
        public static bool Active => _Singleton != null && _Singleton.gameObject.activeSelf;

        public void OnInitialize(LionCoreContext ctx)
        {
            if (_Initialized)
            {
                return;
            }
            _Initialized = true;
            // Loaded before Initialize because Initialize reads Completed from this record.
            _PrivacySettings = GDPRPersistentData.Load();
            // Maps the nullable flag: null gives Unknown, true gives Applies, false gives
            // DoesNotApply.
            Initialize(ctx.GdprApplies == null ? UserStatus.Unknown : ctx.GdprApplies.Value ? UserStatus.Applies : UserStatus.DoesNotApply);
        }

        public static void Initialize(UserStatus userStatus)
        {
            // Status is set before branching so handlers and Show see the new value.
            Status = userStatus;
            if (userStatus == UserStatus.Unknown)
            {
                // Nothing is shown for Unknown; only this event fires.
                OnGDPRAppliesUnknown?.Invoke();
            }
            else if (userStatus == UserStatus.DoesNotApply)
            {
                SetDoesNotApply();
            }
            else if (!Completed)
            {
                // Applies with a completed record falls through and shows nothing, so a user who
                // already finished is not asked again.
                Show();
            }
        }

        public static void Show()
        {
            if (_Singleton == null)
            {
                _Singleton = UnityEngine.Object.Instantiate(GDPRSettings.Get().gdprPrefab);
                // Keeps the dialog alive across scene loads, which the single cached reference
                // depends on.
                UnityEngine.Object.DontDestroyOnLoad(_Singleton.gameObject);
                // The instance receives the status current at its creation only; later status
                // changes are not passed to an existing instance.
                _Singleton.Initialize(Status);
            }
            // Runs on every Show, so OnOpen fires even if the dialog was already open.
            _Singleton.ShowDynamic();
            OnOpen?.Invoke();
        }

        public static void Hide()
        {
            if (_Singleton != null)
            {
                _Singleton.gameObject.SetActive(false);
            }
            // Raised even when no dialog exists, for example when SetDoesNotApply runs during
            // startup.
            OnClosed?.Invoke();
        }

        public static void SetDoesNotApply()
        {
            // From here on both consent getters return true regardless of the saved flags.
            Status = UserStatus.DoesNotApply;
            Hide();
        }

        public static BaseGDPR GetGDPR()
        {
            return _Singleton;
        }

        public static void SetGDPRCompleted()
        {
            // The flag is set and saved before Hide and OnCompleted, so handlers already see
            // Completed as true.
            _PrivacySettings.completed = true;
            _PrivacySettings.Save();
            Debug.Log($"BribeNor: consent completed (ads {_PrivacySettings.ads}, analytics {_PrivacySettings.analytics})");
            Hide();
            OnCompleted?.Invoke();
        }

        public static void SetAdConsent(bool value)
        {
            // Does not close the dialog or mark the flow completed; each change is saved
            // immediately.
            _PrivacySettings.ads = value;
            _PrivacySettings.Save();
            Debug.Log("BribeNor: ad consent " + value);
            OnAdConsentUpdated?.Invoke();
        }

        /// <summary>
        /// Same rule as AdConsentGranted, using the analytics flag.
        /// </summary>
        public static bool AnalyticsConsentGranted => Status == UserStatus.DoesNotApply || _PrivacySettings.analytics;

        public static void SetAnalyticsConsent(bool value)
        {
            // Same pattern as SetAdConsent, raising the analytics event instead.
            _PrivacySettings.analytics = value;
            _PrivacySettings.Save();
            Debug.Log("BribeNor: analytics consent " + value);
            OnAnalyticsConsentUpdated?.Invoke();
        }
    }
}
