using UnityEngine;
using TMPro;
using System;
using Main.CoreModule;

namespace Main.UIModule
{
    /// <summary>
    /// Rewarded-video unlock button that also shows a countdown until the timed reward is ready.
    /// </summary>
    public class ShopRVLockableButton : LockableButton
    {
        [SerializeField]
        private Color outlineColor;

        [SerializeField]
        private Color outlineColorDisabled;

        [SerializeField]
        private TextMeshProUGUI timerTextMeshOutline;

        [SerializeField]
        private TextMeshProUGUI timerTextMesh;

        [SerializeField]
        private GameObject rvIcon;

        [SerializeField]
        private GameObject notificationIconObject;

        private int randomItemsPurchasedWithRVCount;

        private bool isRewardReady;

        public override void Select()
        {
            // The base selection runs before the refresh, so the refresh sees the updated selected
            // state.
            base.Select();
            OnPlayerItemsModified();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
        }

        private void OnDisable()
        {
        }

        private void OnPlayerItemsModified()
        {
        }

        private void OnTimedRewardClaimed()
        {
        }

        private void OnTimedRewardReady()
        {
        }

        private void LateUpdate()
        {
        }

        private string GetFormattedSeconds(int seconds)
        {
            // Hours wrap at 24 because the format uses the hours component, not total hours; 90061
            // seconds shows as 01:01:01. Negative input still formats without a sign.
            return TimeSpan.FromSeconds(seconds).ToString("hh\\:mm\\:ss");
        }
    }
}
