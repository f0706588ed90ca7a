/*
 * Pays coins for time the app spent out of focus or closed. Losing focus or quitting stamps the
 * UTC time and sets a flag. On Awake or on regaining focus, the flag is consumed and whole minutes
 * since the stamp, times the upgrade's multiplier, are added to a pending amount shown in a
 * prompt. ClaimEarnings hides the prompt, adds the pending coins to the balance and fires
 * OfflineEarningsCollected.
 */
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
        /// True while the prompt is open, read from the content object's own active flag.
        /// </summary>
        public bool IsShowing => this.content.activeSelf;

        /// <summary>
        /// Holds coins that have been shown but not yet claimed. ShowPrompt adds to this, so
        /// several absences before a claim pile up in one prompt.
        /// </summary>
        private int offlineEarnings;

        /// <summary>
        /// The coins shown go to the balance, and the time away is counted from now on.
        /// </summary>
        public void ClaimEarnings()
        {
            this.content.SetActive(false);
            ItemManager.Instance.AddMoney(this.offlineEarnings);
            this.offlineEarnings = 0;
            MMVibrationManager.Haptic(HapticTypes.Success);
            OfflineEarningsCollected?.Invoke();
        }

        private void Awake()
        {
            Instance = this;
            this.content.SetActive(false);
            this.ShowEarningsSinceTimeStamp();
        }

        private void OnApplicationFocus(bool focus)
        {
            if (focus)
            {
                this.ShowEarningsSinceTimeStamp();
            }
            else
            {
                this.StampTime();
            }
        }

        private void OnApplicationQuit()
        {
            this.StampTime();
        }

        private void StampTime()
        {
            UpgradesInfo.OfflineEarningsTimeStamp = DateTime.UtcNow;
            UpgradesInfo.OfflineEarningsEnabled = true;
        }

        /// <summary>
        /// Each whole minute since the player left earns the offline earnings upgrade's coins.
        /// </summary>
        private void ShowEarningsSinceTimeStamp()
        {
            if (!UpgradesInfo.OfflineEarningsEnabled)
            {
                return;
            }
            // The flag is cleared before counting, so each stamp pays out once. A later focus gain
            // with no new stamp returns at the check above.
            UpgradesInfo.OfflineEarningsEnabled = false;
            // The cast truncates, so 2 h 59 min 50 s gives 179 minutes, and a multiplier of 3
            // makes that 537 coins. Under a minute, or a clock set back, gives zero or a negative
            // count, and with a positive multiplier no prompt appears.
            int minutesAway = (int)(DateTime.UtcNow - UpgradesInfo.OfflineEarningsTimeStamp).TotalMinutes;
            int earnings = minutesAway * UpgradesUtils.GetOfflineEarningsMultiplier(UpgradesInfo.OfflineEarnings);
            if (earnings > 0)
            {
                this.ShowPrompt(earnings);
            }
        }

        private void ShowPrompt(int offlineEarnings)
        {
            this.offlineEarnings += offlineEarnings;
            // The outline text copies the main text so both layers show the same amount.
            this.earningsTextMesh.text = "+" + CoinUnitDefinitions.GetLargeCoinDisplayString(this.offlineEarnings);
            this.earningsOutlineTextMesh.text = this.earningsTextMesh.text;
            this.content.SetActive(true);
        }
    }
}
