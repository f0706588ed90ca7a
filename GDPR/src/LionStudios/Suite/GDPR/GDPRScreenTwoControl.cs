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
            EnforceScreen();
        }

        private void Update()
        {
            EnforceScreen();
        }

        /// <summary>
        /// The vertical layout on a portrait screen, the horizontal one on a landscape screen.
        /// </summary>
        private void EnforceScreen()
        {
            bool portrait = Screen.height >= Screen.width;
            _vertical.gameObject.SetActive(portrait);
            _horizontal.gameObject.SetActive(!portrait);
        }
    }
}
