using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using MoreMountains.NiceVibrations;

namespace Main.CoreModule
{
    public class OfflineEarnings : MonoBehaviour
    {
        public static OfflineEarnings Instance;
        public static System.Action OfflineEarningsCollected;

        [SerializeField]
        private GameObject content;
        [SerializeField]
        private TextMeshProUGUI earningsOutlineTextMesh;
        [SerializeField]
        private TextMeshProUGUI earningsTextMesh;
        [SerializeField]
        private RectTransform coinTransform;

        /// <summary>
        /// The prompt counts as showing only while its content object is active.
        /// </summary>
        public bool IsShowing => this.content.activeSelf;

        public void ClaimEarnings()
        {
        }

        private void Awake()
        {
        }

        /// <summary>
        /// Focus changes on mobile mark leaving and returning, so offline time is measured here as
        /// well as on quit.
        /// </summary>
        private void OnApplicationFocus(bool focus)
        {
        }

        private void OnApplicationQuit()
        {
        }

        /// <summary>
        /// Earnings arrive as a whole number of coins to display.
        /// </summary>
        private void ShowPrompt(int offlineEarnings)
        {
        }
    }
}
