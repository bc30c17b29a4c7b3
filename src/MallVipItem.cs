using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop entry for the monthly or the weekly membership card: its art, price and how long the
/// player's card still runs. Buying opens the shared MallVipDetailPanel with this entry and the
/// card kind.
/// </summary>
public class MallVipItem : BaseUI
{
    public GameObject MonthCardGO;
    public GameObject WeekCardGO;
    public Image VipIcon;
    public Text CostGoldTxt;
    public Text EndTimeTxt;
    public Button VipBuyBtn;

    /// <summary>
    /// Set by MallVipPanel before UpdateItem; true for the monthly card.
    /// </summary>
    [HideInInspector]
    public bool IsMonthCard;

    public MallVipConfigData vipData;

    /// <summary>
    /// The real-money payment of this card; null when the server offers none, and the card can't
    /// be bought then.
    /// </summary>
    public PaymentInfo paymentInfo;

    private MallVipDetailPanel detPanel;

    protected override void InitEvent()
    {
        base.InitEvent();
        VipBuyBtn.onClick.AddListener(() =>
        {
            if (detPanel != null && paymentInfo != null)
            {
                detPanel.Show(true, this, IsMonthCard);
            }
        });
    }

    public void UpdateItem(PaymentInfo info)
    {
        paymentInfo = info;
        UpdateItem();
    }

    /// <summary>
    /// Redraws the entry, e.g. after a purchase moved the card's end time.
    /// </summary>
    public void UpdateItem()
    {
        MonthCardGO.SetActive(IsMonthCard);
        WeekCardGO.SetActive(!IsMonthCard);

        VipBuyBtn.interactable = paymentInfo != null;
        if (paymentInfo != null)
        {
            VipIcon.sprite = GenericResourceManager.Instance.GetMallSprite(paymentInfo.icon_id);
            CostGoldTxt.text = string.Format(GameMsgManager.GetMsg("mall", IsMonthCard ? "mall_vip_monthcard_cost" : "mall_vip_weekcard_cost"), paymentInfo.fee);
        }

        // An end time of zero or less means the player has no such card running.
        int endTime = IsMonthCard ? Singleton<MallModel>.Instance.VipMonthEndTime : Singleton<MallModel>.Instance.VipWeekEndTime;
        if (endTime > 0)
        {
            EndTimeTxt.text = string.Format(GameMsgManager.GetMsg("mall", "mall_vip_endtime"), Util.GetUnixDateTime(endTime).ToString());
        }
        else
        {
            EndTimeTxt.text = GameMsgManager.GetMsg("mall", "mall_vip_none");
        }
    }

    public void InitSubPanel(MallVipDetailPanel panel)
    {
        detPanel = panel;
    }
}
