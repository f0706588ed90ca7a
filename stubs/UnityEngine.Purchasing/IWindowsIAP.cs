// Stand-in for Unity IAP's Windows store interface, which part 001's factory returns.
namespace UnityEngine.Purchasing.Default
{
    public interface IWindowsIAP
    {
    }
}
