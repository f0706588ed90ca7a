/*
 * Exposes one static factory method whose result is null for either mocked value.
 */
namespace UnityEngine.Purchasing.Default
{
    public class Factory
    {
        public static IWindowsIAP Create(bool mocked)
        {
            return null;
        }
    }
}
