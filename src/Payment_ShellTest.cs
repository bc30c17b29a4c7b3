/*
 * Runs an offline variant of the IAP purchase flow with no server order. A purchase goes straight
 * to UnityIAP_ShellTest, and on success the rewards of the cached PaymentInfo are granted through
 * Sh_Mg.Ins.GoldModify and DiamondModify. InitShellTestAvilablePayment supplies the store's
 * product ids and must run before any purchase. Only the most recent PaymentInfo passed to
 * PayWithIAP is kept, in a static field that the success callback reads, so one purchase is
 * tracked at a time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using System;

/// <summary>
/// 支付模块
/// </summary>
public static class Payment_ShellTest
{

    private static List<string> _processingOrderList = new List<string>();
    private static Dictionary<string, PaymentInfo> _processingPayment = new Dictionary<string, PaymentInfo>();
    private static bool _checkPaymentStart = false;
    private static bool _checkPaymentEnd = true;


    #region 测试支付模块

    /// <summary>
    /// 支付接口
    /// </summary>
    public static string GetLocalizedPrice(string produceId)
    {
        return UnityIAP_ShellTest.Instance.GetLocalizedPrice(produceId);
    }

    /// <summary>
    /// Response gets true as soon as the purchase is handed on, before the store outcome is known.
    /// It gets false only when the payment info is null.
    /// </summary>
    public static void PayWithIAP(PaymentInfo tempPaymentInfoData, Action<bool> response = null)
    {
        if (tempPaymentInfoData == null)
        {
            DYLogger.LogError("PayWithIAP fail, payment info not found");
            if (response != null)
            {
                response(false);
            }
            return;
        }

        // Kept so the store success callback can read this payment's reward list and type.
        _cachePaymentInfo = tempPaymentInfoData;

        PaymentChannelType channelType = PaymentChannelType.googleiap;
        string produceId = string.Empty;
        channelType = PaymentChannelType.googleiap;
        produceId = tempPaymentInfoData.GetProduceIDByChannel(PaymentChannelType.googleiap);
        IAPPayment(produceId);
        if (response != null)
        {
            response(true);
        }
    }

    /// <summary>
    /// IAP支付
    /// </summary>
    static void IAPPayment(string produceId)
    {
        bool beginPurchase = UnityIAP_ShellTest.Instance.DoPurchase(produceId, (PurchaseEventArgs e) =>
        {
            if (_cachePaymentInfo != null && _cachePaymentInfo.payment_reward != null && _cachePaymentInfo.payment_reward.Count > 0)
            {
                for (int i = 0; i < _cachePaymentInfo.payment_reward.Count; i++)
                {
                    ItemInfo tempInfo = _cachePaymentInfo.payment_reward[i];
                    // ItemTag 1 is gold and ItemTag 2 is diamonds. Rewards with any other tag are
                    // skipped.
                    if (tempInfo.ItemTag == 1)
                    {
                        //金币
                        int mult = 1;
                        // The amount is doubled only when FirstPayment is set and the payment type
                        // is Normal. For example, ItemCount 100 grants 200.
                        if (Sh_Mg.Ins.FirstPayment && _cachePaymentInfo.payment_type == GameConst.PaymentType.Normal)
                        {
                            mult = 2;
                        }

                        Sh_Mg.Ins.GoldModify(tempInfo.ItemCount * mult, true, () =>
                        {
                            if (Sh_Mg.Ins.FirstPayment && _cachePaymentInfo.payment_type == GameConst.PaymentType.Normal)
                            {
                                string temMsg = string.Format("Recharge success，get double coins: x{0}", tempInfo.ItemCount * 2);//次充值成功，获得双倍金币
                                Sh_Mg.Ins.CurSheScCtr.ShowPopPabel(temMsg);
                            }
                            else
                            {
                                string temMsg = string.Format("Recharge success，get coins: x{0}", tempInfo.ItemCount);//次充值成功，获得金币
                                Sh_Mg.Ins.CurSheScCtr.ShowPopPabel(temMsg);
                            }

                            // FirstPayment is cleared only after a Normal-type purchase, so other
                            // payment types leave the double bonus available.
                            if (_cachePaymentInfo.payment_type == GameConst.PaymentType.Normal)
                            {
                                Sh_Mg.Ins.FirstPayment = false;
                            }

                        });
                    }
                    else if (tempInfo.ItemTag == 2)
                    {
                        //钻石
                        int mult = 1;
                        if (Sh_Mg.Ins.FirstPayment && _cachePaymentInfo.payment_type == GameConst.PaymentType.Normal)
                        {
                            mult = 2;
                        }
                        Sh_Mg.Ins.DiamondModify(tempInfo.ItemCount * mult, true, () =>
                        {
                            if (Sh_Mg.Ins.FirstPayment && _cachePaymentInfo.payment_type == GameConst.PaymentType.Normal)
                            {
                                string temMsg = string.Format("Recharge success，get double diamonds: x{0}", tempInfo.ItemCount * 2);//次充值成功，获得双倍钻石
                                Sh_Mg.Ins.CurSheScCtr.ShowPopPabel(temMsg);
                            }
                            else
                            {
                                string temMsg = string.Format("Recharge success，get diamonds: x{0}", tempInfo.ItemCount);//次充值成功，获得钻石
                                Sh_Mg.Ins.CurSheScCtr.ShowPopPabel(temMsg);
                            }
                            if (_cachePaymentInfo.payment_type == GameConst.PaymentType.Normal)
                            {
                                Sh_Mg.Ins.FirstPayment = false;
                            }
                        });

                    }
                }
            }
            else
            {
                // Reached when no payment is cached or its reward list is null or empty, in which
                // case nothing is granted.
                DYLogger.Log("Plase Check The PaymentReward Config!!!!");
            }
            Sh_Mg.Ins.CurSheScCtr.ShowWaitingTipGO(false);

        }, (item, r) =>
        {
            Sh_Mg.Ins.CurSheScCtr.ShowWaitingTipGO(false);
        });

        // DoPurchase refuses when the store isn't initialized or a purchase is already running.
        if (!beginPurchase)
        {
            Sh_Mg.Ins.CurSheScCtr.ShowWaitingTipGO(false);
        }
    }

    /// <summary>
    /// Converts the config data to PaymentInfo records and registers their non-empty googleiap
    /// product ids with the test store.
    /// </summary>
    public static void InitShellTestAvilablePayment(Sh_IapConfigData data)
    {
        List<string> produceIdList = new List<string>();
        List<PaymentInfo> tempPaymentInfoList = data.ChageToPaymentInfo();
        foreach (var payment in tempPaymentInfoList)
        {
            string produceId = null;
            produceId = payment.GetProduceIDByChannel(PaymentChannelType.googleiap);
            if (!string.IsNullOrEmpty(produceId))
            {
                produceIdList.Add(produceId);
            }
        }
        UnityIAP_ShellTest.Instance.Init(produceIdList);
    }
    #endregion

    //===================================================================
    private static PaymentInfo _cachePaymentInfo = null;


}
