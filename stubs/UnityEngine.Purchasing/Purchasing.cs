// Stand-in for Unity IAP's purchase result, passed on to the analytics.
namespace UnityEngine.Purchasing
{
    public class PurchaseEventArgs
    {
    }
}
