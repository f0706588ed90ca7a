namespace Main.CoreModule {
    /// <summary>
    /// Maps an upgrade level to its effect and its cost.
    /// </summary>
    public static class UpgradesUtils {
        /// <summary>
        /// Seconds of shield at the start of a run: none before the first upgrade.
        /// </summary>
        public static float GetShieldDuration(int level) {
            return 2f * level;
        }

        /// <summary>
        /// Coins earned for each whole minute away.
        /// </summary>
        public static int GetOfflineEarningsMultiplier(int level) {
            return level + 1;
        }

        public static float GetPopsicleValue(int level) {
            return 1f + 0.5f * level;
        }

        public static int GetUpgradeCost(int level) {
            return 100 * (level + 1);
        }
    }
}
