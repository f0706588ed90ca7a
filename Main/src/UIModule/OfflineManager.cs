using System;
using LionStudios.Suite.Analytics;

namespace Main.UIModule
{
    /// <summary>
    /// The "more time" offer of the fail screen: a revive for a rewarded ad.
    /// </summary>
    public static class OfflineManager
    {
        public static Action MoreTimeAvailable;
        public static Action<AdAnalyticSenderCause> MoreTimeAvailableAnalytics;

        /// <summary>
        /// The offer is made at every loss.
        /// </summary>
        public static bool MoreTimeCapable => true;

        /// <summary>
        /// The offer has no time limit, so there is no timer to start.
        /// </summary>
        public static void InitializeMoreTimeTimer()
        {
        }
    }
}
