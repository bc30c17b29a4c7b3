/*
 * Singleton wrapper that acts as Unity IAP's store listener. Init registers product ids as
 * consumables and starts initialization, and queries and purchases work only after OnInitialized.
 * DoPurchase allows one purchase at a time and stores the caller's success and failure callbacks;
 * the store callbacks call each one once and then clear it. ProcessPurchase returns Pending and
 * sends the receipt with the payment number saved by Payment. Only after the server accepts is the
 * purchase confirmed and the saved number cleared. The server reply also starts Payment's order
 * polling and runs the end-purchase action set by Payment.PayWithIAP.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public class UnityIAP : IStoreListener
{
    public delegate void UnityIAPProcessPurchaseDelegate(PurchaseEventArgs e);
    public delegate void UnityIAPPurchaseFailDelegate(Product item, PurchaseFailureReason r);

    private static UnityIAP _instance;

    private IStoreController _controller;

    /// <summary>
    /// Set by DoPurchase and cleared by ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    private bool _purchaseInProgress;
    private bool _inited;

    private UnityIAPProcessPurchaseDelegate _onProcessPurchase;
    private UnityIAPPurchaseFailDelegate _onPurchaseFail;
    /// <summary>
    /// One-shot action, run on the main thread after the server answers the receipt and then
    /// cleared.
    /// </summary>
    private Action<bool> _endPurchaseAction;

    private UnityIAP()
    {
    }

    public static UnityIAP Instance
    {
        get
        {
            return _instance ?? (_instance = new UnityIAP());
        }
    }

    public bool PurchaseInProgress
    {
        get
        {
            return _purchaseInProgress;
        }
    }

    public bool IsInited
    {
        get
        {
            return _inited;
        }
    }

    /// <summary>
    /// Products are added in reverse list order as consumables. A null list is logged and
    /// initialization still starts with no products.
    /// </summary>
    public void Init(List<string> produceIdList)
    { 
        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module);
        builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
       
        if (produceIdList != null)
        {
            for (var i = produceIdList.Count - 1; i >= 0; --i)
            {
                builder.AddProduct(produceIdList[i], ProductType.Consumable);
            }
        }
        else
        {
            DYLogger.LogError("init produce null?!");
        }

        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Searches all products linearly. It returns an empty string before initialization or when no
    /// product has this id.
    /// </summary>
    public string GetLocalizedPrice(string produceId)
    {
        string localizedPrice = string.Empty;
        if (_inited)
        {
            var products = _controller.products.all;
            foreach (var product in products)
            {
                if (produceId == product.definition.id)
                {
                    localizedPrice = product.metadata.localizedPriceString;
                    break;
                }
            }
        }
        return localizedPrice;
    }

    public void SetEndPurchaseAction(Action<bool> action) { _endPurchaseAction = action; }

    public Product GetProduct(string produceId)
    {
        if (_inited)
        {
            return _controller.products.WithID(produceId);
        }
        return null;
    }

    /// <summary>
    /// ConfirmPendingPurchase runs only if the product holds a receipt, but the saved payment
    /// number is cleared either way.
    /// </summary>
    public void ConfirmPurchase(string produceId)
    {
        if (!_inited)
        {
            return;
        }

        var tmp = _controller.products.WithID(produceId);
        if (tmp.hasReceipt)
        {
            _controller.ConfirmPendingPurchase(tmp);
        }

        Payment.SetPaymentNo(produceId, string.Empty);
    }

    /// <summary>
    /// Returns false without changing state when the store isn't initialized or a purchase is
    /// running. Otherwise it replaces the stored callbacks for this purchase.
    /// </summary>
    public bool DoPurchase(string produceId, UnityIAPProcessPurchaseDelegate onProcessPurchase, UnityIAPPurchaseFailDelegate onPurchaseFail)
    {
        if (!_inited)
        {
            DYLogger.LogError("iap not inited");
            return false;
        }

        if (_purchaseInProgress)
        {
            DYLogger.LogError("processing a purchase!");
            return false;
        }

        _purchaseInProgress = true;
        _controller.InitiatePurchase(produceId);

        // set delegate
        _onProcessPurchase = onProcessPurchase;
        _onPurchaseFail = onPurchaseFail;
        return true;
    }

    #region Unity IAP
    public void OnInitialized(IStoreController controller, IExtensionProvider extension)
    {
        _controller = controller;
        _inited = true;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        DYLogger.LogError("(Unity IAP)Billing failed to initialize!");
        switch(error)
        {
            case InitializationFailureReason.AppNotKnown:
                DYLogger.LogError("Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                DYLogger.LogError("Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                DYLogger.LogError("No products available for purchase!");
                break;
        }    
    }

    /// <summary>
    /// Pending keeps the store transaction open until ConfirmPurchase runs after the server accepts
    /// the receipt. With no saved payment number, nothing is sent and the transaction stays
    /// pending. The caller's success callback runs right away, without waiting for the server.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        DYLogger.Log("Purchase OK: " + e.purchasedProduct.definition.id);
        DYLogger.Log("Receipt: " + e.purchasedProduct.receipt);
        
        var paymentNo = Payment.GetPaymentNo(e.purchasedProduct.definition.id);
        if (!string.IsNullOrEmpty(paymentNo))
        {
            Payment.RpcClientCompleteOrder(paymentNo, e.purchasedProduct.receipt, (result) =>
            {
                if (result)
                {
                    Instance.ConfirmPurchase(e.purchasedProduct.definition.id);

                    var paymentInfo = MallManager.Instance.CurPaymentInfo;
                    if (paymentInfo != null)
                    {
                        FBLogEHelper.Ins.LogPurchase(float.Parse(paymentInfo.fee, System.Globalization.CultureInfo.InvariantCulture));
                    }
                }

                // Polling starts whether the server accepted or rejected the receipt.
                Payment.CheckPaymentOrderStat(null);
                Loom.QueueOnMainThread(() =>
                {
                    if (_endPurchaseAction != null)
                    {
                        _endPurchaseAction(result);
                        _endPurchaseAction = null;
                    }
                });
            });
        }

        
        _purchaseInProgress = false;

        if (_onProcessPurchase != null)
            _onProcessPurchase(e);
        _onProcessPurchase = null;

        return PurchaseProcessingResult.Pending;
    }

    /// <summary>
    /// Every failure reason, including UserCancelled, frees the purchase slot and is passed on to
    /// the failure callback.
    /// </summary>
    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        _purchaseInProgress = false;
        DYLogger.LogErrorFormat("Purchase failed: {0}\n{1}", item.definition.id, r);
        switch (r)
        {
            case PurchaseFailureReason.UserCancelled:
                break;
        }

        if (_onPurchaseFail != null)
            _onPurchaseFail(item, r);
        _onPurchaseFail = null;
    }

    private void OnDeferred(Product item)
    {
        DYLogger.Log("Purchase deferred: " + item.definition.id);
    }
    #endregion
}
