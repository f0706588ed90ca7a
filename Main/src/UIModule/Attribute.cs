/*
 * Nests the currency kinds. Cash is the only one, numbered 0.
 */
namespace Main.UIModule
{
    public class Attribute
    {
        public enum CurrencyType
        {
            Cash,
        }
    }
}
