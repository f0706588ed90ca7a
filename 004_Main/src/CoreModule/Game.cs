using System.Collections.Generic;
using Data.CoreModule;
using LionStudios.Suite.Analytics;
using LionStudios.Suite.Debugging;
using Main.AdsModule;
using Main.LocalizationModule;
using UnityEngine;
using static LionStudios.Suite.Analytics.Events;

namespace Main.CoreModule
{
    /// <summary>
    /// Static game-wide values; every figure here is currently zero and the item list is null.
    /// </summary>
    public static class Game
    {
        public static float RevivalAnimationDuration => 0f;

        public static int ItemUnlockCost => 0;

        public static int TotalUnlockableItemsCount => 0;

        /// <summary>
        /// Returns null rather than an empty list, so callers that iterate it must check first.
        /// </summary>
        public static List<ItemInfo> GetAllUnlockableItems()
        {
            return null;
        }
    }
}
