namespace Main.CoreModule
{
    /// <summary>
    /// Whether a freezer has swapped the player in this level.
    /// </summary>
    public static class ResetLevelPowerup
    {
        public static bool IsPowerupAdded { get; set; }
    }
}
