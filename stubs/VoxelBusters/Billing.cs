// Stand-in for Voxel Busters' Billing (Native Plugins): the store. Nothing is paid for unless a
// test marks it bought.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    public class Billing : MonoBehaviour
    {
        public static event Action<BillingProduct[], string> DidFinishRequestForBillingProductsEvent;
        public static event Action<BillingTransaction> DidFinishProductPurchaseEvent;
        public static event Action<BillingTransaction[], string> DidFinishRestoringPurchasesEvent;

        readonly List<string> bought = new List<string>();

        // Not part of the game's calls: a test's own call standing for a paid purchase.
        public void MarkBought(string productId)
        {
            if (!bought.Contains(productId)) bought.Add(productId);
        }

        public void RequestForBillingProducts(BillingProduct[] products)
        {
            // Products come back at once, unchanged and with no error, inside this call, whereas
            // the real plugin asks the store and answers later.
            if (DidFinishRequestForBillingProductsEvent != null)
                DidFinishRequestForBillingProductsEvent(products, null);
        }

        public void BuyProduct(BillingProduct product)
        {
            // Only ids passed to MarkBought succeed; any other purchase fails at once with no
            // store dialog.
            bool paid = product != null && bought.Contains(product.ProductIdentifier);
            BillingTransaction transaction = new BillingTransaction
            {
                ProductIdentifier = product != null ? product.ProductIdentifier : null,
                TransactionState = paid ? eBillingTransactionState.PURCHASED : eBillingTransactionState.FAILED,
                VerificationState = paid ? eBillingTransactionVerificationState.SUCCESS : eBillingTransactionVerificationState.FAILED
            };
            Debug.Log("Billing: " + transaction.ProductIdentifier + " " + transaction.TransactionState);
            if (DidFinishProductPurchaseEvent != null)
                DidFinishProductPurchaseEvent(transaction);
        }

        public void RestorePurchases()
        {
            BillingTransaction[] transactions = new BillingTransaction[bought.Count];
            for (int i = 0; i < bought.Count; i++)
                transactions[i] = new BillingTransaction
                {
                    ProductIdentifier = bought[i],
                    TransactionState = eBillingTransactionState.PURCHASED,
                    VerificationState = eBillingTransactionVerificationState.SUCCESS
                };
            if (DidFinishRestoringPurchasesEvent != null)
                DidFinishRestoringPurchasesEvent(transactions, null);
        }
    }
}
