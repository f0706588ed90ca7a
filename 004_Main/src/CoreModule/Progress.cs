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
