namespace Main.CoreModule
{
    /// <summary>
    /// The states of the game that GameController moves through, from start-up to the level's end.
    /// </summary>
    public enum GameState
    {
        Initializing,
        Initialized,
        LevelIntro,
        Gameplay,
        Settings,
        GameWin,
        Lose,
        Retryable,
        NoPath,
    }
}
