// Stand-in for Prime31's StoreKit plug-in (in-app billing). Billing can't be had here: it answers
// unpaid, so every purchase ends in purchaseCancelledEvent and nothing is bought. Only the tests
// (Game.Tests, through InternalsVisibleTo) can set paid, after which a purchase raises
// purchaseSuccessfulEvent with a transaction for the product.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Game.Tests")]

namespace Prime31
{
    public class StoreKitReceipt
    {
    }

    /// <summary>The plug-in's base for its sample GUI scripts.</summary>
    public class MonoBehaviourGUI : MonoBehaviour
    {
    }

    public class StoreKitTransaction
    {
        public string productIdentifier;
        public string transactionIdentifier;
        public int quantity;
    }

    public static class StoreKitManager
    {
        public static event Action<StoreKitTransaction> purchaseSuccessfulEvent;
        public static event Action<string> purchaseCancelledEvent;

        internal static void Raise(string productIdentifier, int quantity)
        {
            if (StoreKitBinding.paid)
            {
                var transaction = new StoreKitTransaction { productIdentifier = productIdentifier, transactionIdentifier = Guid.NewGuid().ToString("N"), quantity = quantity };
                if (purchaseSuccessfulEvent != null) purchaseSuccessfulEvent(transaction);
            }
            else if (purchaseCancelledEvent != null)
            {
                purchaseCancelledEvent("Purchase cancelled: billing is not available");
            }
        }
    }

    public static class StoreKitBinding
    {
        /// <summary>Set by the tests only: purchases succeed.</summary>
        internal static bool paid;

        public static void purchaseProduct(string productIdentifier, int quantity)
        {
            Debug.Log("billing: purchase " + productIdentifier + " x" + quantity);
            StoreKitManager.Raise(productIdentifier, quantity);
        }
    }
}
