using LionStudios.Suite.Communication;
using System;
using Main.AdsModule;
using Main.UIModule;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Main.PurchaseModule
{
    /// <summary>
    /// The in-app purchases: no ads, bought once and kept.
    /// </summary>
    public class PurchaseModule
    {
        public const string NoAdsProduct = "no_ads";

        public static PurchaseModule Instance { get; } = new PurchaseModule();

        public static event Action IAPCompletedEvent;

        public bool IAPEnabled => true;

        public bool AdsRemoved => PlayerPrefs.GetInt("NoAds", 0) == 1;

        public void BuyNoAds()
        {
            UnityPurchasing.InitiatePurchase(NoAdsProduct, OnPurchased, (product, reason) => Debug.Log($"PurchaseModule: {product.id} failed, {reason}"));
        }

        /// <summary>
        /// The restore shows its toast and gives back what the store finds paid.
        /// </summary>
        public void PromptRestorePurchases()
        {
            IAPManager.BeginRestorePurchases?.Invoke();
            UnityPurchasing.RestoreTransactions(OnPurchased);
            IAPCompletedEvent?.Invoke();
        }

        /// <summary>
        /// No ads bought: the banner goes and no interstitial shows again.
        /// </summary>
        private void OnPurchased(PurchaseEventArgs args)
        {
            if (args.purchasedProduct.id == NoAdsProduct)
            {
                PlayerPrefs.SetInt("NoAds", 1);
                PlayerPrefs.Save();
                MAXHandler.Instance.HideAd(LionStudios.Suite.Ads.LionAdType.Banner);
                FenbeMexLogManager.Instance.NoAdsBought?.Invoke();
                LionEventBus<PurchaseEventArgs>.Publish(LionInternalDataKeys.IAP_ADSREMOVED_NEW_PURCHASE, args);
            }
            IAPCompletedEvent?.Invoke();
        }
    }
}
