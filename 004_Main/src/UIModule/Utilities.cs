using Main.CoreModule;

namespace Main.UIModule
{
    public static class Utilities
    {
        public static string FormatIntToReadableWithDecimals(int value)
        {
            return CoinUnitDefinitions.GetLargeCoinDisplayString(value);
        }
    }
}
