using System;
using System.Collections;
using System.Collections.Generic;
using LionStudios.Suite.Analytics;
using LionStudios.Suite.Ads;
using LionStudios.Suite.Debugging;
using Main.CoreModule;
using Main.BalanceModule;
using Main.AdsModule;
using Main.UIModule;
using UnityEngine;
using UnityEngine.Video;
using static LionStudios.Suite.Analytics.Events;

namespace Main.CoreModule
{
    public class GoldLevelTV : MonoBehaviour
    {
        /// <summary>
        /// Lifecycle of the TV offer. Cancelled and Confirmed are the two outcomes once the player
        /// has responded to it.
        /// </summary>
        public enum TVState
        {
            AwaitingSpawn,
            AwaitingClick,
            ProcessingRV,
            Cancelled,
            Confirmed,
        }

        /// <summary>
        /// Single shared reference; it stays null until something assigns it.
        /// </summary>
        public static GoldLevelTV Instance;

        /// <summary>
        /// Static delegate that stays null until a listener subscribes, so check for null before
        /// invoking.
        /// </summary>
        public static Action Clicked;
        public TVState State { get; private set; }

        [SerializeField] private GameObject content;
        [SerializeField] private Transform contentTransform;
        [SerializeField] private Collider collider;
        [SerializeField] private float amplitude;
        [SerializeField] private float rotationAmplitude;
        /// <summary>
        /// Phase offset in radians, limited to one full cycle so TVs can bob out of step with each
        /// other.
        /// </summary>
        [SerializeField, Range(0f, Mathf.PI * 2f)] private float cycleOffset;
        [SerializeField] private VideoPlayer videoPlayer;

        private Vector3 startPosition;
        /// <summary>
        /// Kept separately because ad completion and ad hiding arrive as two distinct callbacks.
        /// </summary>
        private bool rewardedAdCompleted;
        private float pollAdReadyTimeStamp;

        private void Awake()
        {
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        private void OnEnable()
        {
          
        }

        private void OnDisable()
        {
          
        }

        private void OnGoldLevelTVTouched()
        {
        }

        private void OnGameStateUpdated(GameState gameState)
        {
           
        }

        private void OnRewardedAdCompleted()
        {
        }

        private void OnRewardedAdHidden()
        {
        }

        private void CancelTV()
        {
        }

        /// <summary>
        /// Ends straight away, so starting it produces no animation.
        /// </summary>
        private IEnumerator AnimateInRoutine()
        {
            yield break;
        }
    }
}
