/*
 * Runs in-game purchases through a server order. A purchase first asks the server to open an
 * order, and the returned payment number goes into a processing list and map. The purchase is then
 * handed to the UnityIAP wrapper or to the SDK facade. The payment number is also saved per
 * product id in preferences, so UnityIAP.ProcessPurchase can read it back and send the receipt for
 * that order. A polling coroutine asks the server for each open order's status, dropping orders
 * that close, fail or succeed, until the list is empty or a 60-second window ends. Server replies
 * are re-queued onto the main thread before they touch the shared collections or the UI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Sproto;

public static class Payment
{
    /// <summary>
    /// Open payment numbers, with the newest inserted at index 0. The poller walks the list from
    /// the end backwards, so the entry it has just handled can be removed without shifting the
    /// entries still to visit.
    /// </summary>
    private static List<string> _processingOrderList = new List<string>();
    /// <summary>
    /// Payment number to config data. RpcPaymentRequestStart adds entries only when config data
    /// exists, and RemoveProcessingOrder removes them alongside the list.
    /// </summary>
    private static Dictionary<string, PaymentInfo> _processingPayment = new Dictionary<string, PaymentInfo>();
    /// <summary>
    /// Set by every CheckPaymentOrderStat call. A running poll reads it after each pass to reset
    /// its 60-second window and go back to 1-second pauses.
    /// </summary>
    private static bool _checkPaymentStart = false;
    /// <summary>
    /// True while no poll coroutine is running, so at most one is started.
    /// </summary>
    private static bool _checkPaymentEnd = true;   

    /// <summary>
    /// Must run before any purchase, so the store gets initialized when the server's
    /// available-payment notification arrives.
    /// </summary>
    public static void Init()
    {
        InitEvent();
    }

    private static void InitEvent()
    {
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.system_notify_player_avilable_payment>(OnNotifyAvilablePayment);
    }

    /// <summary>
    /// Returns an empty string until the store has finished initializing or when the product id is
    /// unknown.
    /// </summary>
    public static string GetLocalizedPrice(string produceId)
    {
        return UnityIAP.Instance.GetLocalizedPrice(produceId);
    }

    /// <summary>
    /// Unlike PayWithIAP, response gets the server's order-start result straight away, including
    /// false, before the store purchase is attempted.
    /// </summary>
    public static void PayWithIAPShell(PaymentInfo tempPaymentInfoData, Action<bool> response = null)
    {
        if (tempPaymentInfoData == null)
        {
            DYLogger.LogError("PayWithIAP fail, payment info not found");
            return;
        }

        // The channel and platform sent to the server are fixed to googleiap and android.
        PaymentChannelType channelType = PaymentChannelType.googleiap;
        string produceId = tempPaymentInfoData.GetProduceIDByChannel(PaymentChannelType.googleiap);
        
        RpcPaymentRequestStart(channelType.ToString(), PaymentPlatform.android.ToString(),
            tempPaymentInfoData.payment_id, (result, paymentInfo, paymentNo) =>
            {
                if (result)
                {
                    IAPPayment(paymentInfo, paymentNo, produceId);
                }
                if (response != null)
                {
                    response(result);
                }
            });
    }

    /// <summary>
    /// The response is handed to UnityIAP as its end-purchase action, so it fires only after the
    /// server answers the receipt. If the order fails to open, response is never called.
    /// </summary>
    public static void PayWithIAP(PaymentInfo tempPaymentInfoData, Action<bool> response = null)
    {
        if (tempPaymentInfoData == null)
        {
            DYLogger.LogError("PayWithIAP fail, payment info not found");
            return;
        }

        PaymentChannelType channelType = PaymentChannelType.googleiap;
        string produceId = tempPaymentInfoData.GetProduceIDByChannel(PaymentChannelType.googleiap);

        RpcPaymentRequestStart(channelType.ToString(), PaymentPlatform.android.ToString(),
            tempPaymentInfoData.payment_id, (result, paymentInfo, paymentNo) =>
            {
                if (result)
                {
                    UnityIAP.Instance.SetEndPurchaseAction(response);
                    IAPPayment(paymentInfo, paymentNo, produceId);
                }
            });
    }

    /// <summary>
    /// The payment number is saved under the product id before buying. UnityIAP.ProcessPurchase
    /// looks it up to complete this order.
    /// </summary>
    private static void IAPPayment(string paymentInfo, string paymentNo, string produceId)
    {
        SetPaymentNo(produceId, paymentNo);

        // The success callback is empty because UnityIAP.ProcessPurchase sends the receipt itself.
        // On store failure, the order leaves the processing set and the loading animation is
        // hidden.
        bool begainPurchase = UnityIAP.Instance.DoPurchase(produceId, e =>
        {
        }, (item, r) =>
        {
            RemoveProcessingOrder(paymentNo);
            UIManager.Instance.HideLoadingTipAnim();
        });
        // DoPurchase returns false when the store isn't initialized or another purchase is
        // running, so the loader is shown only for a purchase that really started.
        if (begainPurchase)
        {
            UIManager.Instance.ShowLoadingTipAnim();
        }
    }

    /// <summary>
    /// Response receives true only for kSuccess, and it is not called at all when the server
    /// refuses to open the order.
    /// </summary>
    public static void PayWithSDK(string channelType, int paymentId, string fee, string productName, string paymentPlatform, Action<bool> response = null)
    {
        Debug.Log("pay with SDK");
        RpcPaymentRequestStart(channelType, paymentPlatform, paymentId, (result, paymentInfo, paymentNo) =>
        {
            if (result)
            {
                // The fee string is parsed as a whole number and scaled by 100, so "6" becomes
                // 600. A fee such as "6.5" makes int.Parse throw inside this callback.
                SDKFacade.Instance.DoPay(int.Parse(fee) * 100, paymentInfo, null, productName,
                payResult =>
                {
                    if (response != null)
                    {
                        response(payResult == CallbackStatus.kSuccess);
                    }
                });
            }
        });
    }

    /// <summary>
    /// While a poll is already running, a call only raises _checkPaymentStart to restart the timer.
    /// That call's checkDone is not kept; only the callback of the call that started the coroutine
    /// is run.
    /// </summary>
    public static void CheckPaymentOrderStat(Action checkDone)
    {
        _checkPaymentStart = true;
        if (_checkPaymentEnd)
        {
            _checkPaymentEnd = false;
            Loom.Instance.StartUnityStartCoroutine(CheckPaymentOrderCoroutine(checkDone));
        }
    }

    private static IEnumerator CheckPaymentOrderCoroutine(Action checkDone)
    {
        string paymentNo = string.Empty;
        // The pause after each order query. It starts at 1 second and becomes 5 seconds after the
        // first full pass.
        float checkWaitTime = 1f;
        float startCheckTime = Time.time;

        while (true)
        {
            for (int i = _processingOrderList.Count - 1; i >= 0; --i)
            {
                paymentNo = _processingOrderList[i];
                // Set by the reply callback. The loop below yields one frame at a time until it is
                // set, so if no reply arrives the coroutine waits here.
                bool fetchResponse = false;
                FetchPaymentRequestStatus(paymentNo, (paymentStat, handlePaymentNo) =>
                {
                    switch (paymentStat)
                    {
                        // Still pending, so the order stays listed for the next pass.
                        case PaymentStatus.START:
                            break;
                        // CLOSE also covers status strings that FetchPaymentRequestStatus could
                        // not parse.
                        case PaymentStatus.SIGNERROR:
                        case PaymentStatus.CLOSE:
                            UIManager.Instance.ShowDialogTips(GameMsgManager.GetMsg("Payment", "payment_failed"));
                            UIManager.Instance.HideLoadingTipAnim();
                            RemoveProcessingOrder(handlePaymentNo);
                            break;
                        case PaymentStatus.SUCCESS:
                            UIManager.Instance.ShowDialogTips(GameMsgManager.GetMsg("Payment", "payment_success"));
                            UIManager.Instance.HideLoadingTipAnim();
                            TrackPaymentFinish(paymentNo);
                            RemoveProcessingOrder(handlePaymentNo);
                            break;
                    }

                    fetchResponse = true;
                });
                
                while (!fetchResponse)
                {
                    yield return null;
                }

                yield return new WaitForSeconds(checkWaitTime);
            }

            // Every order reached a final state.
            if (_processingOrderList.Count == 0)
            {
                break;
            }

            // The 60 seconds count from the start or from the last restart. Orders still pending
            // stay in the list for a later check.
            if (Time.time - startCheckTime > 60)
            {
                UIManager.Instance.ShowDialogTips(GameMsgManager.GetMsg("Payment", "payment_timeout"));
                UIManager.Instance.HideLoadingTipAnim();
                break;
            }

            // For example: pauses are 1 second during the first pass, then 5 seconds on later
            // passes. A new CheckPaymentOrderStat call sets them back to 1 and restarts the
            // 60-second window.
            checkWaitTime = checkWaitTime == 1 ? 5 : checkWaitTime;
            if (_checkPaymentStart)
            {
                checkWaitTime = 1f;
                startCheckTime = Time.time;
                _checkPaymentStart = false;
            }
        }

        // Reached both when the list empties and when the time runs out.
        if (checkDone != null)
        {
            checkDone();
        }
        // Cleared last, so the next CheckPaymentOrderStat starts a fresh coroutine.
        _checkPaymentEnd = true;
    }

    /// <summary>
    /// True only if the number was in both collections. The map lacks entries whose config data was
    /// null, so false does not mean the number was absent from the list.
    /// </summary>
    private static bool RemoveProcessingOrder(string paymentNo)
    {
        bool totalRemove = false;
        totalRemove = _processingOrderList.Remove(paymentNo);
        totalRemove &= _processingPayment.Remove(paymentNo);
        return totalRemove;
    }

    /// <summary>
    /// The status string is matched to PaymentStatus by name. Unknown or null strings are logged
    /// and become CLOSE, which the poller reports as a failed payment.
    /// </summary>
    private static void FetchPaymentRequestStatus(string paymentNo, Action<PaymentStatus, string> onResponse)
    {
        InfoManager.Instance.RPCFetchPaymentStatus(paymentNo, (args) =>
        {
            Loom.QueueOnMainThread(() =>
            {
                var response = args as SprotoType.c2s.fetch_payment_request_status.response;
                var statusString = response.status;
                PaymentStatus paymentStat = PaymentStatus.CLOSE;
                try
                {
                    paymentStat = (PaymentStatus)Enum.Parse(typeof(PaymentStatus), statusString);
                }
                catch (Exception e)
                {
                    DYLogger.LogError("parse payment result fail! status=" + statusString +
                                      " \nerrorMSg=" + e.Message);
                }

                if (onResponse != null)
                {
                    onResponse(paymentStat, paymentNo);
                }
            });
        });
    }

    /// <summary>
    /// On success, the number is inserted at the front of the list and mapped to its config data
    /// unless that is null or already mapped. onResponse is called with the server's values whether
    /// or not the order opened.
    /// </summary>
    private static void RpcPaymentRequestStart(string channelType, string paymentPlatfrom,
        int paymentId, Action<bool, string, string> onResponse)
    {
        InfoManager.Instance.RPCPaymentStart(channelType, paymentPlatfrom, paymentId, (args) =>
        {            
            Loom.QueueOnMainThread(() =>
            {                
                var response = args as SprotoType.c2s.payment_request_start.response;

                var result = response.result;
                var paymentInfo = response.payment_info;
                var paymentNo = response.payment_no;

                if (result)
                {
                    _processingOrderList.Insert(0, paymentNo);
                    var paymentData = InfoManager.Instance.GetPaymentInfoData(paymentId);
                    if (paymentData != null &&
                        !_processingPayment.ContainsKey(paymentNo))
                    {
                        _processingPayment.Add(paymentNo, paymentData);
                    }
                }

                if (onResponse != null)
                {
                    onResponse(result, paymentInfo, paymentNo);
                }
            });
        });
    }

    /// <summary>
    /// The reply is re-queued to the main thread before onRespinse gets the server's result flag.
    /// </summary>
    public static void RpcClientCompleteOrder(string paymentNo, string receiptData, Action<bool> onRespinse)
    {
        InfoManager.Instance.RPCClientCompleteOrder(paymentNo, receiptData, args =>
        {
            Loom.QueueOnMainThread(() =>
            {
                var result = args as SprotoType.c2s.client_complete_order.response;
                if (onRespinse != null)
                {
                    onRespinse(result.result);
                }
            });
        });
    }

    private static void TrackPaymentFinish(string paymentNo)
    {

    }

    /// <summary>
    /// The key is "paymentno_" plus the product id. An empty string means no order is waiting for
    /// this product; UnityIAP.ConfirmPurchase writes empty after the server accepts the receipt.
    /// </summary>
    public static string GetPaymentNo(string productId)
    {
        return Util.GetString(string.Format("paymentno_{0}", productId), string.Empty);
    }

    public static void SetPaymentNo(string produceId, string paymentNo)
    {
        Util.SetString(string.Format("paymentno_{0}", produceId), paymentNo);
        // Flushes preferences to disk so the number is stored before the store purchase begins.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Collects the googleiap product id of each available payment, skipping empty ones, and
    /// initializes the store with them. A null available list still initializes it, with no
    /// products.
    /// </summary>
    private static object OnNotifyAvilablePayment(string eventName, params object[] args)
    {
        var produceIdList = new List<string>();
        if (InfoManager.Instance.PlayerAvilablePaymentList != null)
        {
            foreach (var payment in InfoManager.Instance.PlayerAvilablePaymentList)
            {
                string produceId = null;
                produceId = payment.GetProduceIDByChannel(PaymentChannelType.googleiap);
                if (!string.IsNullOrEmpty(produceId))
                {
                    produceIdList.Add(produceId);
                }
            }
        }

        UnityIAP.Instance.Init(produceIdList);

        return null;
    }
}
