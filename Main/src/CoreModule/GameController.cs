using LionStudios.Suite.Communication;
using System;
using Main.InputModule;
using Main.UIModule;
using TMPro;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Runs early, so Instance is set before the UI reads the state.
    /// </summary>
    [DefaultExecutionOrder(-100)]
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// Single shared reference, set in Awake.
        /// </summary>
        public static GameController Instance;
        /// <summary>
        /// Static delegate that stays null until something subscribes, so invoke it with a null
        /// check.
        /// </summary>
        public static Action<GameState> StateUpdated;
        /// <summary>
        /// Set by the main UI's tap to play: the level that opens next starts its run at once.
        /// </summary>
        public static bool PlayOnStart;
        /// <summary>
        /// Only this class sets the state; others change it through SetState.
        /// </summary>
        public GameState State { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// The level opens on its intro, with the upgrades on offer; the first touch starts the run,
        /// or, tapped to play as it loaded, the run starts at once.
        /// </summary>
        private void Start()
        {
            SetState(GameState.LevelIntro);
            UIStackManager.PushUI<Upgrades>();
            if (PlayOnStart)
            {
                PlayOnStart = false;
                SetState(GameState.Gameplay);
            }
        }

        private void OnEnable()
        {
            InputProcessor.ScreenTouch += OnTouch;
            Player.StateUpdated += OnPlayerStateUpdated;
        }

        private void OnDisable()
        {
            InputProcessor.ScreenTouch -= OnTouch;
            Player.StateUpdated -= OnPlayerStateUpdated;
        }

        private void OnTouch(Vector2 touchPosition)
        {
            if (State == GameState.LevelIntro)
            {
                SetState(GameState.Gameplay);
            }
            else if (State == GameState.GameWin)
            {
                // "Tap to continue": on to the next level.
                Main.Managers.GameProgressionManager.Instance.ProgressFromPopsicleTutorial();
            }
        }

        /// <summary>
        /// The player dying loses the level; the player stopping at the end of the run wins it.
        /// </summary>
        private void OnPlayerStateUpdated(PlayerState playerState)
        {
            if (State != GameState.Gameplay)
            {
                return;
            }
            if (playerState == PlayerState.Dead)
            {
                // The loss shows the fail screen, and the level can then be retried.
                SetState(GameState.Lose);
                UIStackManager.PushUI<Fail>();
                SetState(GameState.Retryable);
            }
            else if (playerState == PlayerState.Waiting)
            {
                OnWin();
            }
        }

        public void SetState(GameState state)
        {
            State = state;
            StateUpdated?.Invoke(state);
            LionEventBus<GameState>.Publish(state);
        }

        private void OnWin()
        {
            SetState(GameState.GameWin);
        }
    }
}
