/*
 * Drives the store's ad unlock button. It shows the ad icon until the free timed reward is ready,
 * then a notification icon instead, and it counts down to that reward on a timer label whose
 * outline copy gets the same text. TimedReward's ready and claimed events flip isRewardReady, and
 * ItemManager's item changes refresh the icons; all three are hooked in OnEnable and unhooked in
 * OnDisable.
 */
using UnityEngine;
using TMPro;
using System;
using Main.CoreModule;

namespace Main.UIModule
{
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
            base.Select();
            // Refreshes the icons and timer color after the base selection.
            OnPlayerItemsModified();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            ItemManager.Instance.ItemsModifiedEvent += OnPlayerItemsModified;
            TimedReward.RewardClaimed += OnTimedRewardClaimed;
            TimedReward.RewardReady += OnTimedRewardReady;
            // The reward state is read on enable because events raised while the button was
            // disabled were not heard.
            isRewardReady = TimedReward.Instance.IsRewardReady();
            OnPlayerItemsModified();
        }

        private void OnDisable()
        {
            ItemManager.Instance.ItemsModifiedEvent -= OnPlayerItemsModified;
            TimedReward.RewardClaimed -= OnTimedRewardClaimed;
            TimedReward.RewardReady -= OnTimedRewardReady;
        }

        /// <summary>
        /// The free reward ready, the button needs no ad: the ad icon gives way to the notification.
        /// </summary>
        private void OnPlayerItemsModified()
        {
            randomItemsPurchasedWithRVCount = RewardsInfo.RandomItemsPurchasedWithRVCount;
            rvIcon.SetActive(!isRewardReady);
            notificationIconObject.SetActive(isRewardReady);
            // The timer color follows the lock state kept by the base button.
            timerTextMesh.color = isLocked ? outlineColorDisabled : outlineColor;
        }

        private void OnTimedRewardClaimed()
        {
            isRewardReady = false;
            OnPlayerItemsModified();
        }

        private void OnTimedRewardReady()
        {
            isRewardReady = true;
            OnPlayerItemsModified();
        }

        /// <summary>
        /// Until the free reward is ready, the timer counts down to it.
        /// </summary>
        private void LateUpdate()
        {
            timerTextMesh.gameObject.SetActive(!isRewardReady);
            timerTextMesh.text = GetFormattedSeconds(TimedReward.Instance.SecondsUntilReward);
            // The outline label repeats the text every frame so both show the same time.
            timerTextMeshOutline.text = timerTextMesh.text;
        }

        private string GetFormattedSeconds(int seconds)
        {
            // Only the hours component is printed, so whole days drop out: 3725 seconds reads
            // 01:02:05, and 90000 seconds, one day and one hour, reads 01:00:00.
            return TimeSpan.FromSeconds(seconds).ToString("hh\\:mm\\:ss");
        }
    }
}
