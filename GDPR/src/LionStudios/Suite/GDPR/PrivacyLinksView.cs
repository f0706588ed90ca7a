using UnityEngine;
using UnityEngine.UI;

namespace LionStudios.Suite.GDPR
{
    public class PrivacyLinksView : MonoBehaviour
    {
        
        /// <summary>
        /// Unity calls this each time the object is enabled, not once.
        /// </summary>
        void OnEnable()
        {
            // The links of an earlier enable are replaced, not added to.
            foreach (Transform link in transform)
            {
                Destroy(link.gameObject);
            }
            foreach (string url in GDPRSettings.Get().privacyLinks)
            {
                PrivacyLink.Create(transform, url);
            }
        }
    }
}
