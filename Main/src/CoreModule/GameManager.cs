namespace Main.CoreModule
{
    /// <summary>
    /// Shorthands for where the game and the player are.
    /// </summary>
    public class GameManager
    {
        public static GameManager Instance { get; } = new GameManager();

        /// <summary>
        /// Raised with haptics turned on or off.
        /// </summary>
        public static event System.Action<bool> HapticsStateUpdatedEvent;

        public bool IsGameFinished => GameController.Instance.State == GameState.GameWin || GameController.Instance.State == GameState.Lose;

        public bool IsPlayersDead => Player.Instance.State == PlayerState.Dead;

        public bool IsPlayingPrelevel => GameController.Instance.State == GameState.LevelIntro;
    }
}
