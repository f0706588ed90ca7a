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

        public int GetMoney()
        {
            return PlayerPrefs.GetInt(MoneyKey, 0);
        }

        public void AddMoney(int amount)
        {
            PlayerPrefs.SetInt(MoneyKey, GetMoney() + amount);
            PlayerPrefs.Save();
            MoneyManager.RaiseMoneyUpdated(GetMoney());
        }
    }
}
