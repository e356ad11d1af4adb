/*
 * Keeps the Unity IAP store controller and extensions handed over on initialization, reports
 * initialization success or failure through static delegates, and forwards purchase outcomes to
 * IAPResultBroadcaster. PurchaseProduct reads m_StoreController, so it needs OnInitialized to have
 * run first. It caches the requested model so the later purchase callbacks can report against it.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPStoreListner : IStoreListener
{
    IStoreController m_StoreController;
    IExtensionProvider m_StoreExtensionProvider;
    /// <summary>
    /// Holds one product; a second PurchaseProduct before callbacks arrive overwrites it, so
    /// results are reported against the latest request.
    /// </summary>
    IAPModel productInPurchase;

    /// <summary>
    /// Static, so it is shared by every listener instance, and it is invoked only when a handler is
    /// set.
    /// </summary>
    public static InitializationDone onInitializationDone;
    public static InitializationFailed onInitializationFailed;

    #region Getter

    public IStoreController storeController()
    {
        return m_StoreController;
    }

    #endregion


    #region IStore Listener Inheritance
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        if(onInitializationDone != null)
        {
            onInitializationDone(m_StoreController.products);
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.LogError("OnInitializeFailed InitializationFailureReason:" + error);

        if(onInitializationFailed != null)
        {
            onInitializationFailed();
        }
    }

    #endregion

    #region Purchase methods
    /// <summary>
    /// Cache the product and start its purchase
    /// </summary>
    /// <param name="product">Product to purchase.</param>
    public void PurchaseProduct(IAPModel product)
    {
        productInPurchase = product;
        var p = m_StoreController.products.WithID(product.uid);
        InitatePurchase(p);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        IAPResultBroadcaster.BroadcastPurchaseSuccess(productInPurchase, args.purchasedProduct.transactionID, args.purchasedProduct.receipt);
        // Complete tells Unity IAP the transaction is finished, so it is not delivered again on a
        // later launch.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("Product Purchase Failed :" + failureReason);

        // Reports against the cached model rather than the product argument.
        IAPResultBroadcaster.BroadcastPurchaseFailed(productInPurchase, failureReason.ToString(), IAPResultType.IAP_Purchase_Failed);
    }
    #endregion

    #region IAP interface function

    public bool IsInitialized()
    {
        // Both fields are set only in OnInitialized, so this is true only after successful
        // initialization.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Initiate the purchase of "Product"
    /// </summary>
    /// <param name="product">Product.</param>
    private void InitatePurchase(Product product)
    {
        try
        {
            m_StoreController.InitiatePurchase(product);
        }
        catch (Exception)
        {
            // An exception here becomes a failed-purchase broadcast with a generic reason instead
            // of reaching the caller.
            IAPResultBroadcaster.BroadcastPurchaseFailed(productInPurchase, "Purchase Failed Unknown Reason", IAPResultType.IAP_Purchase_Failed);
        }
    }

    #endregion

    public delegate void InitializationDone(ProductCollection products);
    public delegate void InitializationFailed();
}
