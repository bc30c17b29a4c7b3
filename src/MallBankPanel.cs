/*
 * Lists the gold packs the player can buy. On each show it takes the player's available payments,
 * keeps only the Normal type, sorts them by payment id and writes them into a pool of MallBankItem
 * views that grows as needed. An OnUpdateBankProfile event, which MallBankDetailPanel sends after
 * a recharge, reruns the same fill so the first-charge marks update.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 商城礼包面板
/// </summary>
public class MallBankPanel : BaseUI
{

    public GameObject BankItemPref;
    public Transform BankItemLayout;
    public MallBankDetailPanel detPanel;

    /// <summary>
    /// Pool of created views; after a fill, index i shows the i-th sorted payment.
    /// </summary>
    private List<MallBankItem> bankItems = new List<MallBankItem>();
    

    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
            UpdatePanel();
    }

    protected override void InitEvent()
    {
        EventDispatcher.Instance.RegistEvent(EventEnum.OnUpdateBankProfile, OnUpdateBankProfile);

    }
    protected override void RemoveEvent()
    {
        EventDispatcher.Instance.RemoveEvent(EventEnum.OnUpdateBankProfile, OnUpdateBankProfile);

    }

    private void UpdatePanel()
    {
        List<PaymentInfo> playerPaymentInfos = InfoManager.Instance.PlayerAvilablePaymentList;
        List<PaymentInfo> bankInfos = new List<PaymentInfo>();
        playerPaymentInfos.ForEach((info) =>
        {
            if (info.payment_type == GameConst.PaymentType.Normal)
            {
                bankInfos.Add(info);
            }
        });
        //按照paymentID的大小排序
        bankInfos.Sort(OnSortByPaymenID);
        for (int i = 0; i < bankInfos.Count; i++)
        {
            MallBankItem bankItem;
            // Items are created only for entries that have no item yet; existing items are
            // reused. When the list shrinks, the extra items stay and are not updated.
            if (i >= bankItems.Count)
            {
                bankItem = UIManager.Instance.CreateUIPrefab<MallBankItem>(BankItemPref,
               BankItemLayout);
                bankItems.Add(bankItem);
                    }
            else
                bankItem = bankItems[i];
           // Each item's IsFirstCharge is the opposite of the player's flag, so after a recharge
           // sets that flag, every item reads false on the next refresh.
           bankItem.IsFirstCharge = !InfoManager.Instance.CurPlayerInfo.IsFirstCharge;
            bankItem.UpdateItem(bankInfos[i]);
            bankItem.InitSubPanel(detPanel);
        }

    }

    private object OnUpdateBankProfile(string eventName, object[] args)
    {
        UpdatePanel();
        return null;
    }

    private int OnSortByPaymenID(PaymentInfo x, PaymentInfo y)
    {
        // Sorts in ascending order of id, so ids 7, 2 and 5 come out as 2, 5, 7.
        return x.payment_id - y.payment_id;
    }
}
