namespace Main.CoreModule
{
    /// <summary>
    /// The game's values as the stations see them: the currency is the player's coins.
    /// </summary>
    public class GameModel
    {
        public static GameModel Instance { get; } = new GameModel();

        public CurrencyValue Currency { get; } = new CurrencyValue();

        public class CurrencyValue
        {
            public int Value
            {
                get => ItemManager.Instance.GetMoney();
                set => ItemManager.Instance.AddMoney(value - ItemManager.Instance.GetMoney());
            }
        }
    }
}
