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
        public static GDPRPersistentData _PrivacySettings;
        public static BribeNorSettings _settings;
        private bool _Initialized;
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
            
        }

        public void ApplySettings(ILionSettingsInfo newSettings)
        {

        }

        public static void SyncSettings()
        {

        }

        public ILionSettingsInfo GetSettings()
        {
            return null;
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
        /// Get-only static properties: only a static constructor or initializer can set them.
        /// </summary>
        public static bool CanShowGdpr { get; }
        public static bool Completed { get; }
        public static bool AdConsentGranted { get; }
        public static bool Active { get; }

        public void OnInitialize(LionCoreContext ctx)
        {
        }

        public static void Initialize(UserStatus userStatus)
        {
        }

        public static void Show()
        {
        }

        public static void Hide()
        {
        }

        public static void SetDoesNotApply()
        {
        }

        public static BaseGDPR GetGDPR()
        {
            return null;
        }

        public static void SetGDPRCompleted()
        {
        }

        public static void SetAdConsent(bool value)
        {
        }

        public static bool AnalyticsConsentGranted { get; }

        public static void SetAnalyticsConsent(bool value)
        {
        }
    }
}
