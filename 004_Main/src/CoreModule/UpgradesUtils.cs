namespace Main.CoreModule {
    /// <summary>
    /// Maps an upgrade level to its effect and its cost.
    /// </summary>
    public static class UpgradesUtils {
        public static float GetShieldDuration(int level) {
            return default;
        }

        public static int GetOfflineEarningsMultiplier(int level) {
            return default;
        }

        public static float GetPopsicleValue(int level) {
            return default;
        }

        public static int GetUpgradeCost(int level) {
            return default;
        }
    }
}
