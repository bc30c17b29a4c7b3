/*
 * Runs a self-contained variant of UnityIAP's store listener, used by Payment_ShellTest.
 * ProcessPurchase confirms the purchase at once and returns Complete, with no server step and no
 * saved payment number. On initialization it also fetches the Apple extensions to register a
 * deferred-purchase listener, which only logs. Purchases are limited to one at a time, and the
 * stored callbacks are cleared after each use as in UnityIAP.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public class UnityIAP_ShellTest : IStoreListener
{
    public delegate void UnityIAPProcessPurchaseDelegate(PurchaseEventArgs e);
    public delegate void UnityIAPPurchaseFailDelegate(Product item, PurchaseFailureReason r);

    private static UnityIAP_ShellTest _instance;

    private IStoreController _controller;
    /// <summary>
    /// Fetched in OnInitialized only to register OnDeferred.
    /// </summary>
    private IAppleExtensions _appleExtensions;

    private bool _purchaseInProgress;
    private bool _inited;

    private UnityIAPProcessPurchaseDelegate _onProcessPurchase;
    private UnityIAPPurchaseFailDelegate _onPurchaseFail;


    private UnityIAP_ShellTest() { }

    public static UnityIAP_ShellTest Instance
    {
        get
        {
            return _instance ?? (_instance = new UnityIAP_ShellTest());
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
    /// Products are added in reverse order as consumables. A null list is logged but initialization
    /// still starts.
    /// </summary>
    public void Init(List<string> produceIdList)
    {
        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module);
        if (produceIdList != null)
        {
            for (var i = produceIdList.Count - 1; i >= 0; --i)
            {
                builder.AddProduct(produceIdList[i], ProductType.Consumable); // 系统自带的内购类型
            }
        }
        else
        {
            DYLogger.LogError("init produce null?!");
        }

        Debug.Log("Payment IAP Init");

        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Returns an empty string before initialization or when no product has this id.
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

    public Product GetProduct(string produceId)
    {
        if (_inited)
        {
            return _controller.products.WithID(produceId);
        }
        return null;
    }

    /// <summary>
    /// Confirms only when the product has a receipt. Unlike UnityIAP, it does not touch any saved
    /// payment number.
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

    }

    /// <summary>
    /// Returns false when the store isn't initialized or a purchase is running. Otherwise it starts
    /// the purchase and stores the callbacks.
    /// </summary>
    public bool DoPurchase(string produceId, UnityIAPProcessPurchaseDelegate onProcessPurchase, UnityIAPPurchaseFailDelegate onPurchaseFail)
    {
        if (!_inited)
        {
            DYLogger.LogError("iap not inited");
            return false;
        }

        Debug.Log(" Purchase Flag: " + _purchaseInProgress + " " + _onProcessPurchase + " " + this);
        if (_purchaseInProgress)
        {
            DYLogger.LogError("processing a purchase!");
            return false;
        }

        DYLogger.Log("DoPurchase: " + produceId);
        _purchaseInProgress = true;
        _controller.InitiatePurchase(produceId);

        // set delegate
        _onProcessPurchase = onProcessPurchase;
        _onPurchaseFail = onPurchaseFail;
        return true;
    }

    #region unity iap interfae
    public void OnInitialized(IStoreController controller, IExtensionProvider extension)
    {
        _controller = controller;
        _appleExtensions = extension.GetExtension<IAppleExtensions>();
        _appleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
        _inited = true;
        DYLogger.Log("(Unity IAP): Inint Success(SHELL)");
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        DYLogger.LogError("(Unity IAP)Billing failed to initialize!");
        switch (error)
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
    /// Returning Complete finishes the transaction immediately. The success callback runs after the
    /// purchase slot is freed, so that callback can start a new purchase.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        DYLogger.Log("Purchase OK: " + e.purchasedProduct.definition.id);
        DYLogger.Log("Receipt: " + e.purchasedProduct.receipt);

        Instance.ConfirmPurchase(e.purchasedProduct.definition.id);

        DYLogger.Log("Reset _purchaseInProgress");
        _purchaseInProgress = false;

        if (_onProcessPurchase != null)
            _onProcessPurchase(e);
        _onProcessPurchase = null;

        DYLogger.Log("Finish Process Purchase " + _purchaseInProgress + " " + this);

        // Any exception while hiding the waiting indicator is logged as a warning, so Complete is
        // still returned.
        try
        {
            Sh_Mg.Ins.CurSheScCtr.ShowWaitingTipGO(false);
        }
        catch (Exception ex)
        {
            Debug.LogWarning(ex);
        }

        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Every failure reason frees the purchase slot and is forwarded once to the stored failure
    /// callback.
    /// </summary>
    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        DYLogger.Log("Reset _purchaseInProgress");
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
