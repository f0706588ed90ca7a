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
            
        }
    }
}
