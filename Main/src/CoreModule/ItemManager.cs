/*
 * Keeps coins and item choices in PlayerPrefs under keys built from a prefix, the item's type and
 * its value. Each write saves at once and raises ItemsModifiedEvent so listeners can refresh.
 */
using Main.Managers;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// The player's coins, kept across starts.
    /// </summary>
    public class ItemManager
    {
        private const string MoneyKey = "Money";

        public static ItemManager Instance { get; } = new ItemManager();

        public event System.Action ItemsModifiedEvent;

        public int GetMoney()
        {
            return PlayerPrefs.GetInt(MoneyKey, 0);
        }

        public void AddMoney(int amount)
        {
            // A negative amount spends coins: with 50 stored, AddMoney(-20) stores 30, and
            // MoneyManager hears the new total of 30.
            PlayerPrefs.SetInt(MoneyKey, GetMoney() + amount);
            PlayerPrefs.Save();
            MoneyManager.RaiseMoneyUpdated(GetMoney());
            ItemsModifiedEvent?.Invoke();
        }

        /// <summary>
        /// The item the player uses of its type, kept across starts.
        /// </summary>
        public void SetActiveItem(ItemInfo item)
        {
            PlayerPrefs.SetInt("Active" + item.ItemType, item.Value);
            PlayerPrefs.Save();
            ItemsModifiedEvent?.Invoke();
        }

        /// <summary>
        /// An item unlocked stays so across starts.
        /// </summary>
        public void UnlockItem(ItemInfo item)
        {
            // The key is "Unlocked" followed by the item's type and then its value, with nothing
            // between them.
            PlayerPrefs.SetInt("Unlocked" + item.ItemType + item.Value, 1);
            PlayerPrefs.Save();
            ItemsModifiedEvent?.Invoke();
        }

        public bool IsUnlocked(ItemInfo item)
        {
            return PlayerPrefs.GetInt("Unlocked" + item.ItemType + item.Value, 0) == 1;
        }

        public int GetActiveItem(ItemType itemType)
        {
            // Returns 0 when no item of this type was ever set active.
            return PlayerPrefs.GetInt("Active" + itemType, 0);
        }
    }
}
