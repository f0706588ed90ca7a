using UnityEngine;
using UnityEngine.UI;

namespace LionStudios.Suite.GDPR
{
    public class GDPRScreenTwoControl : MonoBehaviour
    {
        /// <summary>
        /// These are private but serialized, so they are assigned in the Inspector rather than from
        /// code.
        /// </summary>
        [SerializeField] private VerticalLayoutGroup _vertical;
        [SerializeField] private HorizontalLayoutGroup _horizontal;

        private void Start()
        {
        }

        private void Update()
        {
        }

        private void EnforceScreen()
        {
        }
    }
}
