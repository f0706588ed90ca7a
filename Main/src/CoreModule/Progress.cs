namespace Main.CoreModule
{
    /// <summary>
    /// How far the player has come through the level.
    /// </summary>
    public static class Progress
    {
        /// <summary>
        /// 0 at the start of the runway, 1 at its end.
        /// </summary>
        public static float ProgressPercent => UnityEngine.Mathf.Clamp01(Player.Instance.Z / LevelManager.Instance.zMax);

        /// <summary>
        /// The player's progress kept in the save data.
        /// </summary>
        public static ProgressState State { get; } = new ProgressState();

        /// <summary>
        /// A retry with no progress made: the level loads again.
        /// </summary>
        public static void RetryInternal()
        {
            AppController.LoadLevel();
        }

        /// <summary>
        /// The level loads again. Its statistics (earnings, tasks) are the scene's and start over with it,
        /// and the load raises its events, so neither flag changes anything here.
        /// </summary>
        public static void Restart(bool clearStatistics, bool invokeEvents)
        {
            AppController.LoadLevel();
        }

        public class ProgressState
        {
            public MapProgress MapState { get; } = new MapProgress();
        }

        public class MapProgress
        {
            /// <summary>
            /// The passes kept for the end-of-level meter, each spent for a larger share.
            /// </summary>
            public int BallTheraPass
            {
                get => UnityEngine.PlayerPrefs.GetInt("BallTheraPass", 0);
                set => UnityEngine.PlayerPrefs.SetInt("BallTheraPass", value);
            }
        }
    }
}
