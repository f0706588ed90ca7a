using System;
using UnityEngine;
using static TimeUtils;

namespace Main.CoreModule {
    public class TimedReward : MonoBehaviour {
        public static TimedReward Instance;

        /// <summary>
        /// Static events shared by all instances; subscribers must unsubscribe or they outlive
        /// their objects.
        /// </summary>
        public static Action RewardReady;
        public static Action RewardClaimed;
        public static Action<DateTime> TimerTriggered;

        private DateTime rewardTimeStamp;
        private bool rewardReady;
        private int rewardTimerInSeconds;

        public int SecondsUntilReward { get; private set; }

        public bool IsRewardReady() {
            return default;
        }
        
        private void Awake() {
            if (Instance == null) Instance = this;
        }

        private void OnEnable() {
        }

        private void OnDisable() {
        }

        /// <summary>
        /// Claiming restarts the timer from the stored timestamp, not from the claim time.
        /// </summary>
        private void OnTimedRewardClaimed(ItemInfo itemInfo) {
            StartTimer(rewardTimeStamp);
        }

        private void Update() {
            // The countdown is recomputed every frame only while the reward is not ready.
            if (!rewardReady) UpdateSecondsUntilReward();
        }

        private void UpdateSecondsUntilReward() {
        }
    }
}
