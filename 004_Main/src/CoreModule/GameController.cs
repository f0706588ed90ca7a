using System;
using Data.CoreModule;
using Main.AdsModule;
using Main.BalanceModule;
using Main.LocalizationModule;
using Main.ShopModule;
using Main.UIModule;
using TMPro;
using UnityEngine;

namespace Main.CoreModule
{
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// Single shared reference; nothing shown assigns it, so it stays null until set elsewhere.
        /// </summary>
        public static GameController Instance;
        /// <summary>
        /// Static delegate that stays null until something subscribes, so invoke it with a null
        /// check.
        /// </summary>
        public static Action<GameState> StateUpdated;
        /// <summary>
        /// Only this class can change the state, through SetState.
        /// </summary>
        public GameState State { get; private set; }

        private void Awake()
        {
        }

        private void Start()
        {
        }

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        private void OnTouch(Vector2 touchPosition)
        {
        }

        private void OnPlayerStateUpdated(PlayerState playerState)
        {
          
        }

        private void SetState(GameState state)
        {
        }

        private void OnWin()
        {
        }
    }
}
