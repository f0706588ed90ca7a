using Main.CoreModule;

namespace Main.UIModule
{
    /// <summary>
    /// The player's currencies, read from ItemManager.
    /// </summary>
    public static class PlayerInventory
    {
        public static Attribute.CurrencyType CurrentTransferType => Attribute.CurrencyType.Cash;

        public static int GetCurrencyBalance(Attribute.CurrencyType currencyType)
        {
            return ItemManager.Instance.GetMoney();
        }
    }
}
