using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop entry for one limited discount offer: its name, art, discounted price, discount and time
/// left. A sold-out entry is greyed and can't be opened; the others open the shared
/// MallSpeSaleDetailPanel.
/// </summary>
public class MallSpeSaleItem : BaseUI
{
    public Text ItemName;
    public Text ItemPrice;
    public Text ItemDiscount;
    public Text ItemLimitTime;
    public Image ItemIcon;
    public Image DiscountIcon;
    public Image SellOutIcon;
    public Button BuyItemBtn;

    public MallDiscountItemInfo info;

    private MallSpeSaleDetailPanel detPanel;

    private bool isSellOut = false;
    /// <summary>
    /// Greys the entry while it is sold out.
    /// </summary>
    public bool IsSellOut
    {
        get
        {
            return isSellOut;
        }
        set
        {
            isSellOut = value;
            SellOutIcon.gameObject.SetActive(value);
            Util.SetUIWidgetGrey(gameObject, value, true, false);
            BuyItemBtn.interactable = !value;
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BuyItemBtn.onClick.AddListener(() =>
        {
            if (detPanel != null && !IsSellOut)
            {
                detPanel.Show(true, this);
            }
        });
    }

    public void InitSubPanel(MallSpeSaleDetailPanel panel)
    {
        detPanel = panel;
    }

    public void UpdateItem(MallDiscountItemInfo itemInfo)
    {
        info = itemInfo;
        ItemName.text = GameMsgManager.GetMsg("mall", string.Format("mall_discount_item_{0}", itemInfo.ShopItemTag));
        ItemIcon.sprite = GenericResourceManager.Instance.GetSpecialDiscountSprite(itemInfo.ShopItemTag);
        // Discount is a percentage of the gold price, the same formula the detail panel charges.
        ItemPrice.text = "x" + (itemInfo.CostGoldPrice * itemInfo.Discount / 100).ToString();
        ItemDiscount.text = "-" + (100 - itemInfo.Discount).ToString() + "%";
        DiscountIcon.gameObject.SetActive(100 - itemInfo.Discount > 0);

        // -1 for the start or the end marks an offer with no time limit.
        if (itemInfo.AvaiableEndTime == -1 || itemInfo.AvaiableStartTime == -1)
        {
            ItemLimitTime.text = GameMsgManager.GetMsg("mall", "mall_special_item_longtime");
        }
        else
        {
            TimeSpan time = Util.GetUnixDateTime(itemInfo.AvaiableEndTime) - Util.GetUnixDateTime(Kernel.Instance.LogicTime);
            string timeStr = Util.GetFormatTimeForCounting((int)time.TotalSeconds, true, true, true);
            ItemLimitTime.text = string.Format(GameMsgManager.GetMsg("mall", "mall_special_item_limitTime_short"), timeStr);
        }
    }
}
