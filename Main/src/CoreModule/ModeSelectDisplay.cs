namespace Main.CoreModule
{
    /// <summary>
    /// The way the game is played: exploring, or training where the freezers are off.
    /// </summary>
    public class ModeSelectDisplay
    {
        public static ModeSelectDisplay Instance { get; } = new ModeSelectDisplay();

        public GameplayMode CurrentMode { get; private set; }

        public void ChooseMode(GameplayMode mode)
        {
            CurrentMode = mode;
        }
    }

    public enum GameplayMode
    {
        Explorer,
        Trainer,
    }
}
