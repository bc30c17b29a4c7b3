/*
 * Builds two VIP card rows, month then week, the first time the panel is shown. It keeps only the
 * available payments of the VIP type. It picks the month payment by a member_feature_reward value
 * of 1 and the week payment by a value of 2. The rows take their config from AllDatas[0] and
 * AllDatas[1], and both open the same detail panel.
 */
using System.Collections.Generic;
using SprotoType;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class MallVipPanel : BaseUI
{
    public GameObject MallVipItemPref;
    public Transform MallVipContainer;
    public MallVipDetailPanel detPanel;

    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            UpdatePanel();
        }
    }

    void UpdatePanel()
    {
        // Rows are built once; later shows return here, so changes to the payment list after the
        // first show are not reflected.
        if (MallVipContainer.childCount > 0)
        {
            return;
        }
        List<PaymentInfo> list = InfoManager.Instance.PlayerAvilablePaymentList;
        List<PaymentInfo> vipPaymentList = new List<PaymentInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].payment_type == GameConst.PaymentType.Vip)
            {
                vipPaymentList.Add(list[i]);
                Debug.Log("支付ID:"+list[i].payment_id);
            }
        }

        PaymentInfo monthPayInfo = null;
        PaymentInfo weekPayInfo = null;
        // When several payments carry the same value, the last one wins; one payment holding both
        // 1 and 2 fills both slots; if none matches, null is passed to UpdateItem.
        for (int i = 0; i < vipPaymentList.Count; i++)
        {
            PaymentInfo info = vipPaymentList[i];
            for (int j = 0; j < info.member_feature_reward.Count; j++)
            {
                if (info.member_feature_reward[j] == 1)
                {
                    monthPayInfo = info;
                }
                else if (info.member_feature_reward[j] == 2)
                {
                    weekPayInfo = info;
                }
            }
        }

        MallVipItem monthVipItem = UIManager.Instance.CreateUI<MallVipItem>(MallVipItemPref, MallVipContainer);
        monthVipItem.IsMonthCard = true;
        // Index 0 of the config is used for the month card and index 1 for the week card, so
        // AllDatas must hold at least two entries.
        monthVipItem.vipData = MallVipConfig.Ins.AllDatas[0];
        monthVipItem.UpdateItem(monthPayInfo);
        monthVipItem.InitSubPanel(detPanel);

        MallVipItem weekVipItem = UIManager.Instance.CreateUI<MallVipItem>(MallVipItemPref, MallVipContainer);
        weekVipItem.IsMonthCard = false;
        weekVipItem.vipData = MallVipConfig.Ins.AllDatas[1];
        weekVipItem.UpdateItem(weekPayInfo);
        weekVipItem.InitSubPanel(detPanel);
    }

}
