using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace LionStudios.Suite.GDPR
{
    public class PrivacyLink : Button
    {
        /// <summary>
        /// Static, so one font is shared by every link button.
        /// </summary>
        private static Font _Font;
    
        public static void Create(Transform parent, string url)
        {
            
        }
    }
}
