/*
 * Detail popup for either the month or the week VIP card. Show expects a MallVipItem in args[0]
 * and a month flag in args[1]. It switches between the month and week sections and shows the fee
 * and the end time from MallModel. It fills that card's reward and feature containers the first
 * time they are empty. The buy button runs Recharge with the row's payment info. On completion it
 * extends the card's end time locally. For a month card it also shows the rewards and sets the VIP
 * level. It then sets the first-recharge mark, fires the first-recharge event and red-point check,
 * and refreshes the row.
 */
using SprotoType;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MallVipDetailPanel : BaseUI
{
    public GameObject VipFeaturePref;
    public GameObject GenerRewardPref;
    public Transform DirectMonthContainer;
    public Transform DirectWeekContainer;
    public Transform DailyMonthContainer;
    public Transform DailyWeekContainer;
    public GameObject MonthPart;
    public GameObject WeekPart;
    public Text EndTimeTxt;
    public Text CostGoldTxt;
    public Button VipBuyBtn;
    public Button CloseBtn;
    /// <summary>
    /// These fields are set in Show and read by OnBuyVip, so the panel must have been shown for a
    /// card before a purchase.
    /// </summary>
    bool isMonthCard;
    MallVipConfigData vipData;
    MallVipItem vipItem;

    protected override void InitEvent()
    {
        base.InitEvent();
        CloseBtn.onClick.AddListener(() =>
        {
            Show(false);
        });

        VipBuyBtn.onClick.AddListener(OnBuyVip);
    }

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if (show)
        {
            vipItem = (MallVipItem)args[0];
            isMonthCard = (bool)args[1];
            vipData = vipItem.vipData;
            if(isMonthCard)
            {
                MonthPart.SetActive(true);
                WeekPart.SetActive(false);
                CostGoldTxt.text = string.Format(GameMsgManager.GetMsg("mall", "mall_vip_monthcard_cost"), vipItem.paymentInfo.fee);
                // An end time of zero or below means no active card, so the end-time text is
                // hidden.
                EndTimeTxt.gameObject.SetActive(Singleton<MallModel>.Instance.VipMonthEndTime > 0);
                if (Singleton<MallModel>.Instance.VipMonthEndTime > 0)
                {
                    // The stored end time is Unix time, converted by Util.GetUnixDateTime and
                    // printed with DateTime.ToString.
                    EndTimeTxt.text = string.Format(GameMsgManager.GetMsg("mall", "mall_vip_endtime"), Util.GetUnixDateTime(Singleton<MallModel>.Instance.VipMonthEndTime).ToString());
                }
                // Each container is filled only while empty, so its content is built on the first
                // open and kept afterwards; later opens do not rebuild it from vipData.
                if (DirectMonthContainer.childCount <= 0)
                {
                    for (int i = 0; i < vipData.RewardInfos.Count; i++)
                    {
                        SystemItemInfo info = new SystemItemInfo(vipData.RewardInfos[i].ItemTag, vipData.RewardInfos[i].ItemCount);
                        ItemManager.Instance.CreateRewardItem(info, GenerRewardPref, DirectMonthContainer);
                    }
                    for (int i = 0; i < vipData.FeatureInfos.Count; i++)
                    {
                        MallVipFeatureItem item = UIManager.Instance.CreateUIPrefab<MallVipFeatureItem>(VipFeaturePref, DirectMonthContainer);
                        item.UpdateItem(vipData.FeatureInfos[i]);
                    }
                }

                // The daily month section also adds item rewards before feature rows.
                if (DailyMonthContainer.childCount <= 0)
                {
                    for (int i = 0; i < vipData.DailyItemInfos.Count; i++)
                    {
                        SystemItemInfo info = new SystemItemInfo(vipData.DailyItemInfos[i].ItemTag, vipData.DailyItemInfos[i].ItemCount);
                        ItemManager.Instance.CreateRewardItem(info, GenerRewardPref, DailyMonthContainer);
                    }
                    for (int i = 0; i < vipData.DailyFeatureInfos.Count; i++)
                    {
                        MallVipFeatureItem item = UIManager.Instance.CreateUIPrefab<MallVipFeatureItem>(VipFeaturePref, DailyMonthContainer);
                        item.UpdateItem(vipData.DailyFeatureInfos[i]);
                    }
                }

            }
            else
            {
                MonthPart.SetActive(false);
                WeekPart.SetActive(true);
                CostGoldTxt.text = string.Format(GameMsgManager.GetMsg("mall", "mall_vip_weekcard_cost"), vipItem.paymentInfo.fee);
                EndTimeTxt.gameObject.SetActive(Singleton<MallModel>.Instance.VipWeekEndTime > 0);
                if (Singleton<MallModel>.Instance.VipWeekEndTime > 0)
                {
                    EndTimeTxt.text = string.Format(GameMsgManager.GetMsg("mall", "mall_vip_endtime"), Util.GetUnixDateTime(Singleton<MallModel>.Instance.VipWeekEndTime).ToString());
                }
                // The week sections add feature rows before item rewards, the reverse of the month
                // sections.
                if (DirectWeekContainer.childCount <= 0)
                {
                    for (int i = 0; i < vipData.FeatureInfos.Count; i++)
                    {
                        MallVipFeatureItem item = UIManager.Instance.CreateUIPrefab<MallVipFeatureItem>(VipFeaturePref, DirectWeekContainer);
                        item.UpdateItem(vipData.FeatureInfos[i]);
                    }
                    for (int i = 0; i < vipData.RewardInfos.Count; i++)
                    {
                        SystemItemInfo info = new SystemItemInfo(vipData.RewardInfos[i].ItemTag, vipData.RewardInfos[i].ItemCount);
                        ItemManager.Instance.CreateRewardItem(info, GenerRewardPref, DirectWeekContainer);
                    }
                }

                if (DailyWeekContainer.childCount <= 0)
                {
                    for (int i = 0; i < vipData.DailyFeatureInfos.Count; i++)
                    {
                        MallVipFeatureItem item = UIManager.Instance.CreateUIPrefab<MallVipFeatureItem>(VipFeaturePref, DailyWeekContainer);
                        item.UpdateItem(vipData.DailyFeatureInfos[i]);
                    }
                    for (int i = 0; i < vipData.DailyItemInfos.Count; i++)
                    {
                        SystemItemInfo info = new SystemItemInfo(vipData.DailyItemInfos[i].ItemTag, vipData.DailyItemInfos[i].ItemCount);
                        ItemManager.Instance.CreateRewardItem(info, GenerRewardPref, DailyWeekContainer);
                    }
                }
            }
        }
    }

    void OnBuyVip()
    {

        MallManager.Instance.Recharge(vipItem.paymentInfo, ()=>
        {
            // Closes the panel before updating state; the rest still uses the fields set by the
            // last Show.
            Show(false);
            if (isMonthCard)
            {
                // With no active card, the new period starts at the current logic time; otherwise
                // it is added to the existing end, so buying twice stacks two periods.
                if (Singleton<MallModel>.Instance.VipMonthEndTime <= 0)
                {
                    Singleton<MallModel>.Instance.VipMonthEndTime = Kernel.Instance.LogicTime;
                }
                // 30 * 24 * 60 * 60 is 2,592,000 seconds, which is 30 days.
                Singleton<MallModel>.Instance.VipMonthEndTime += 30 * 24 * 60 * 60;

                // The award panel and the VIP level change happen only for the month card.
                UIManager.Instance.ShowUI<GeneralAwardPanel>(true, vipData.RewardInfos);
                InfoManager.Instance.CurPlayerInfo.SetVipLevel(true);
            }
            else
            {
                if (Singleton<MallModel>.Instance.VipWeekEndTime <= 0)
                {
                    Singleton<MallModel>.Instance.VipWeekEndTime = Kernel.Instance.LogicTime;
                }
                // 7 * 24 * 60 * 60 is 604,800 seconds, which is 7 days.
                Singleton<MallModel>.Instance.VipWeekEndTime += 7 * 24 * 60 * 60;
            }
            // The mark is set to 1 only when it is not yet positive; the event and red-point check
            // below run on every purchase.
            if (InfoManager.Instance.CurPlayerInfo.FirstRechargePokemonMark <= 0) 
            {
                InfoManager.Instance.CurPlayerInfo.FirstRechargePokemonMark = 1;
            }

            EventDispatcher.Instance.DispatchEvent(EventEnum.FirstRecharge);
            RedPointController.Instance.CheckUpdateRedPoint(GameConst.SysTag.kFirstRecharge);
            // Refreshes the row so it reflects the new end time.
            vipItem.UpdateItem();
        });
    }
}
