/*
 * Counts down a reward timer from a stored UTC timestamp and marks the reward ready when the timer
 * runs out. Awake loads the timestamp from RewardsInfo. Each TimerTriggered event replaces the
 * timestamp, saves it and clears readiness. While the reward is not ready, Update recomputes the
 * remaining seconds every frame and raises RewardReady once they reach zero. A rewarded unlock in
 * the store claims a ready reward, which restarts the timer and raises RewardClaimed.
 */
using System;
using Main.UIModule;
using UnityEngine;
using static TimeUtils;

namespace Main.CoreModule {
    public class TimedReward : MonoBehaviour {
        public static TimedReward Instance;

        public static Action RewardReady;
        public static Action RewardClaimed;
        public static Action<DateTime> TimerTriggered;

        private DateTime rewardTimeStamp;
        private bool rewardReady;
        [SerializeField]
        private int rewardTimerInSeconds;

        public int SecondsUntilReward { get; private set; }

        public bool IsRewardReady() {
            return rewardReady;
        }
        
        private void Awake() {
            if (Instance == null) Instance = this;
            rewardTimeStamp = RewardsInfo.TimedRewardTimeStamp;
        }

        private void OnEnable() {
            TimerTriggered += OnTimerTriggered;
            Store.RandomItemUnlockedWithRV += OnTimedRewardClaimed;
        }

        private void OnDisable() {
            TimerTriggered -= OnTimerTriggered;
            Store.RandomItemUnlockedWithRV -= OnTimedRewardClaimed;
        }

        /// <summary>
        /// The free reward is taken as the store's rewarded unlock while it is ready; claiming
        /// restarts the timer from the claim time.
        /// </summary>
        private void OnTimedRewardClaimed(ItemInfo itemInfo) {
            if (!rewardReady) return;
            StartTimer(DateTime.UtcNow);
            RewardClaimed?.Invoke();
        }

        /// <summary>
        /// The countdown starts again from the time the timer was started, kept across restarts.
        /// </summary>
        private void OnTimerTriggered(DateTime timeStamp) {
            rewardTimeStamp = timeStamp;
            RewardsInfo.TimedRewardTimeStamp = timeStamp;
            rewardReady = false;
        }

        private void Update() {
            // Once the reward is ready, updates stop, so RewardReady fires once until a trigger
            // clears the flag.
            if (!rewardReady) UpdateSecondsUntilReward();
        }

        private void UpdateSecondsUntilReward() {
            // Example: with 300 seconds configured and 120 elapsed, 180 remain. Math.Max clamps at
            // zero, so a long absence never gives a negative count.
            SecondsUntilReward = Math.Max(0, rewardTimerInSeconds - (int)(DateTime.UtcNow - rewardTimeStamp).TotalSeconds);
            if (SecondsUntilReward == 0) {
                rewardReady = true;
                RewardReady?.Invoke();
            }
        }
    }
}
