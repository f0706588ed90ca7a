namespace Main.CoreModule
{
    /// <summary>
    /// How amounts of coins are written: whole below a thousand, then with K, M or B and one decimal.
    /// </summary>
    public static class CoinUnitDefinitions
    {
        public static string GetLargeCoinDisplayString(int coins)
        {
            string[] units = { "K", "M", "B" };
            if (coins < 1000)
            {
                return coins.ToString();
            }
            double value = coins;
            int unit = -1;
            while (value >= 1000 && unit < units.Length - 1)
            {
                value /= 1000;
                unit++;
            }
            return (System.Math.Floor(value * 10) / 10).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + units[unit];
        }
    }
}
