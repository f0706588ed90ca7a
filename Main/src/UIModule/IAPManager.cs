namespace Main.UIModule
{
    /// <summary>
    /// The store's buttons' way to the purchases.
    /// </summary>
    public class IAPManager
    {
        public static IAPManager Instance { get; } = new IAPManager();

        public static System.Action BeginRestorePurchases;

        public void BuyNoAds()
        {
            PurchaseModule.PurchaseModule.Instance.BuyNoAds();
        }
    }
}
