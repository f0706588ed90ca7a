using System;
using Main.CoreModule;

namespace Main.Managers
{
    /// <summary>
    /// How money is written, and the news of the player's balance changing.
    /// </summary>
    public class MoneyManager
    {
        public static MoneyManager Instance { get; } = new MoneyManager();

        /// <summary>
        /// The new balance, raised by ItemManager.
        /// </summary>
        public static event Action<float> OnMoneyUpdated;

        public MoneyFormatter Formatter { get; } = new MoneyFormatter();

        internal static void RaiseMoneyUpdated(float money)
        {
            OnMoneyUpdated?.Invoke(money);
        }

        public class MoneyFormatter
        {
            public string Format(float money)
            {
                return CoinUnitDefinitions.GetLargeCoinDisplayString((int)money);
            }
        }
    }
}
