/*
 * Loads the game's tuning values and item catalogue from a JSON text asset in Resources and serves
 * them through static properties. Each property reads through Data, so whichever is used first
 * triggers the load. GetAllUnlockableItems pairs the catalogue with each item's current lock state
 * from ItemManager.
 */
using System.Collections.Generic;
using LionStudios.Suite.Analytics;
using Main.AdsModule;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Static game-wide values and the catalogue of items to unlock, as shipped (Resources/Game).
    /// </summary>
    public static class Game
    {
        public static float RevivalAnimationDuration => Data.revivalAnimationDuration;

        public static int ItemUnlockCost => Data.itemUnlockCost;

        public static int TotalUnlockableItemsCount => Data.items.Count;

        /// <summary>
        /// Each item of the catalogue, locked until the player unlocks it.
        /// </summary>
        public static List<ItemInfo> GetAllUnlockableItems()
        {
            List<ItemInfo> items = new List<ItemInfo>();
            foreach (ItemInfo item in Data.items)
            {
                // Builds a new ItemInfo instead of flagging the cached entry, so the shared
                // catalogue is left unchanged and lock state is fresh on each call.
                items.Add(new ItemInfo(item.ItemType, item.Value) { isLocked = !ItemManager.Instance.IsUnlocked(item) });
            }
            return items;
        }

        private static GameData data;

        private static GameData Data
        {
            get
            {
                if (data == null)
                {
                    data = new GameData();
                    // FromJsonOverwrite fills the existing object, so fields absent from the JSON
                    // keep their defaults, and items stays an empty list.
                    JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("Game").text, data);
                }
                return data;
            }
        }

        private class GameData
        {
            public float revivalAnimationDuration;
            public int itemUnlockCost;
            public List<ItemInfo> items = new List<ItemInfo>();
        }
    }
}
