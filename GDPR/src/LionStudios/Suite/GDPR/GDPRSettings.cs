/*
 * Holds the dialog's look, banner and privacy-link settings in a ScriptableObject asset, which Get
 * loads from Resources once and keeps in a static field that AddPrivacyLink also goes through.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LionStudios.Suite.GDPR
{
    public class GDPRSettings : ScriptableObject
    {
        public const string DirName = "LionStudios";
        public const string AssetDir = "Assets/LionStudios/Resources/";
        public static GDPRSettings _Settings;

        [Header("General")]
        [SerializeField] public string appName;
        [SerializeField] public bool showFixItBannerOnDecline;
        [SerializeField] public float fixItBannerHeight;
        [SerializeField] public BaseGDPR gdprPrefab;

        [Header("Fonts")]
        [SerializeField] public Font font;
        [SerializeField] public float fontScale;
        [SerializeField] public Color titleFontColor;
        [SerializeField] public Color baseFontColor;
        [SerializeField] public Color secondaryColor;

        [SerializeField] public bool showBorders;
        [SerializeField] public Color backgroundColor;

        [Header("Privacy Policies")]
        [SerializeField] public List<string> privacyLinks;

        public static GDPRSettings Get()
        {
            // Loaded on first use only; while no asset named GDPRSettings exists in a Resources
            // folder, Load returns null and every call tries again.
            if (_Settings == null)
            {
                _Settings = Resources.Load<GDPRSettings>(nameof(GDPRSettings));
            }
            return _Settings;
        }

        public static void AddPrivacyLink(string link)
        {
            // Keeps the list free of duplicates, so adding the same link twice leaves one entry.
            if (!Get().privacyLinks.Contains(link))
            {
                Get().privacyLinks.Add(link);
            }
        }
    }
}
