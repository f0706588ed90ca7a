/*
 * Builds link buttons at runtime, each with a child Text showing a url and a click handler that
 * opens it, in a font fetched once and cached.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace LionStudios.Suite.GDPR
{
    public class PrivacyLink : Button
    {
        private static Font _Font;
    
        /// <summary>
        /// A button under parent that shows the url and opens it when clicked.
        /// </summary>
        public static void Create(Transform parent, string url)
        {
            // The font is fetched from GDPRSettings only while none is cached, then reused by
            // later links.
            if (_Font == null)
            {
                _Font = GDPRSettings.Get().font;
            }
            PrivacyLink link = new GameObject("PrivacyLink").AddComponent<PrivacyLink>();
            link.transform.SetParent(parent, false);
            Text text = new GameObject("Text").AddComponent<Text>();
            text.transform.SetParent(link.transform, false);
            text.font = _Font;
            text.text = url;
            // The lambda captures this call's url, so each button opens its own link.
            link.onClick.AddListener(() => Application.OpenURL(url));
        }
    }
}
