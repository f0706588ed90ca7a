using Main.CoreModule;

namespace Main.Managers
{
    /// <summary>
    /// Moves the player on through the levels.
    /// </summary>
    public class GameProgressionManager
    {
        public static GameProgressionManager Instance { get; } = new GameProgressionManager();

        public static bool Exists => Instance != null;

        /// <summary>
        /// On to the next level, which loads.
        /// </summary>
        public void ProgressFromPopsicleTutorial()
        {
            LevelDatabase.SetCurrentLevelID(LevelDatabase.GetCurrentLevelID() + 1);
            AppController.LoadLevel();
        }
    }
}
