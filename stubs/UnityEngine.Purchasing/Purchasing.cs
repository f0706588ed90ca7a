// Stand-in for Unity IAP (UnityEngine.Purchasing) and the app store behind it: there is no store to pay at, so a
// purchase fails and a restore finds nothing; only a test's own call (SetPaid) makes a product paid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class Product
    {
        public Product(string id)
        {
            this.id = id;
        }

        public string id { get; }
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; }
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined,
    }

    public static class UnityPurchasing
    {
        private static readonly HashSet<string> paid = new HashSet<string>();

        /// <summary>Tests only: the store answers paid for the product from now on.</summary>
        public static void SetPaid(string productId)
        {
            paid.Add(productId);
        }

        public static void InitiatePurchase(string productId, Action<PurchaseEventArgs> processPurchase, Action<Product, PurchaseFailureReason> onPurchaseFailed)
        {
            Debug.Log("Purchasing: buy " + productId);
            if (paid.Contains(productId))
            {
                processPurchase(new PurchaseEventArgs(new Product(productId)));
                return;
            }
            Debug.Log("Purchasing: " + productId + " not paid");
            onPurchaseFailed(new Product(productId), PurchaseFailureReason.PaymentDeclined);
        }

        public static void RestoreTransactions(Action<PurchaseEventArgs> processPurchase)
        {
            Debug.Log($"Purchasing: restore, {paid.Count} found");
            foreach (string productId in paid)
            {
                processPurchase(new PurchaseEventArgs(new Product(productId)));
            }
        }
    }
}
