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
    }
}
