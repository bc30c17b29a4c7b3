/*
 * Shows the detail view for one special-sale item, passed to Show as args[0]. UpdatePanel reads
 * item.info to fill the name, the original and discounted prices, the discount percentage, the
 * time left and the reward icons. The buy button compares gold against the discounted price and
 * then sends the purchase RPC. On success the callback updates gold, shows the awards and
 * decrements the remaining-purchase counters. It then marks the row sold out when all counters
 * reach zero and closes the panel.
 */
using SprotoType;
using System;
using UnityEngine;
using UnityEngine.UI;

public class MallSpeSaleDetailPanel : BaseUI
{
    public Text ItemName;
    public Text ItemOriPrice;
    public Text ItemCurPrice;
    public Text ItemDiscount;
    public Text ItemDiscountEndTime;
    public Image ItemIcon;
    public Button BuyItemBtn;
    public Button CloseBtn;
    public GameObject DiscountGO;

    public GameObject GenerRewardItemPref;
    public Transform SpeItemLayout;

    /// <summary>
    /// Set only in Show, and read by both UpdatePanel and the buy handler, so Show(true, item) must
    /// come first.
    /// </summary>
    MallSpeSaleItem item;

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if (show)
        {
            item = (MallSpeSaleItem)args[0];
            UpdatePanel();
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        CloseBtn.onClick.AddListener(() =>
        {
            Show(false);
        });

        BuyItemBtn.onClick.AddListener(() =>
        {
            MallDiscountItemInfo info = item.info;
            if (info != null)
            {
                // Discount is the percentage of the price that is paid: a price of 200 with
                // Discount 80 costs 200 * 80 / 100 = 160.
                float curPrice = info.CostGoldPrice * info.Discount / 100;
                if (InfoManager.Instance.CurPlayerInfo.Gold < curPrice)
                {
                    // With too little gold, the panel shows the buy-gold hint, which closes this
                    // panel through its callback, and no purchase RPC is sent.
                    Util.BuyGoldHint(() =>
                    {
                        Show(false);
                    });
                    return;
                }
                MallManager.Instance.RpcBuyDiscountItem(info.ShopItemTag, (rpcRsp) =>
                {
                    c2s.buy_shop_discount_item.response rsp = rpcRsp as c2s.buy_shop_discount_item.response;
                    if (rsp.result)
                    {
                        // Passes the discounted price, truncated to int, to SetGold only after the
                        // server accepts the purchase.
                        InfoManager.Instance.CurPlayerInfo.SetGold((int)curPrice, false, true);

                        UIManager.Instance.ShowUI<GeneralAwardPanel>(true, info.RewardItemInfos);
                        // Each counter is decremented only while positive, so none goes below
                        // zero; the item is sold out only when all three are zero or below.
                        if (info.BuyRemainTime > 0)
                            info.BuyRemainTime--;
                        if (info.WeekRemainTime > 0)
                            info.WeekRemainTime--;
                        if (info.DailyRemainTime > 0)
                            info.DailyRemainTime--;
                        item.IsSellOut = info.BuyRemainTime <= 0 && info.WeekRemainTime <= 0 && info.DailyRemainTime <= 0;
                        Show(false);
                        Util.ShowDialogTips(GameMsgManager.GetMsg("common", "Purchus_success"));

                        FBLogEHelper.Ins.LogDiaBuyLmtGoods(info.CostGoldPrice * info.Discount / 100);
                    }
                    else
                    {
                        Util.ShowDialogTips(GameMsgManager.GetMsg("common", "Purchus_fail"));
                    }
                });
            }
        });
    }

    public void UpdatePanel()
    {
        MallDiscountItemInfo info = item.info;
        if (info != null)
        {
            string key = string.Format("mall_discount_item_{0}", info.ShopItemTag);
            ItemName.text = GameMsgManager.GetMsg("mall", key);
            // The original price is rounded up to a whole number, while the current price below is
            // printed as computed.
            ItemOriPrice.text = "x" + Mathf.CeilToInt((float)info.CostGoldPrice).ToString();
            ItemCurPrice.text = "x" + (info.CostGoldPrice * info.Discount / 100).ToString();
            // Shows the part that is taken off: Discount 80 displays as "-20%".
            ItemDiscount.text = "-" + (100 - info.Discount).ToString() + "%";
            // A value of -1 in either the start time or the end time means no time limit, so the
            // long-time message is shown instead of a countdown.
            if (info.AvaiableEndTime == -1 || info.AvaiableStartTime == -1)
            {
                ItemDiscountEndTime.text = GameMsgManager.GetMsg("mall", "mall_special_item_longtime");
            }
            else
            {
                // The time left is the end time minus the current logic time, with both converted
                // from Unix time; it is shown together with the remaining purchase count.
                TimeSpan time = Util.GetUnixDateTime(info.AvaiableEndTime)  - Util.GetUnixDateTime(Kernel.Instance.LogicTime);
                string timeStr = Util.GetFormatTimeForCounting((int)time.TotalSeconds, true, true, true);
                ItemDiscountEndTime.text = string.Format(GameMsgManager.GetMsg("mall", "mall_special_item_limitTime_long"), timeStr, info.BuyRemainTime);
            }
            
            ItemIcon.sprite = GenericResourceManager.Instance.GetSpecialDiscountSprite(info.ShopItemTag);
            // Hides the discount badge when Discount is 100 or more, which means nothing is taken
            // off.
            DiscountGO.SetActive(100 - info.Discount > 0);

            // Clears the reward icons on every update so they do not pile up across opens.
            Util.ClearChild(SpeItemLayout);
            for (int i = 0; i < info.RewardItemInfos.Count; i++)
            {
                ItemInfo itemInfo = info.RewardItemInfos[i];
                SystemItemInfo info2 = new SystemItemInfo(itemInfo.ItemTag, itemInfo.ItemCount);
                ItemManager.Instance.CreateRewardItem(info2, GenerRewardItemPref, SpeItemLayout);
            }
        }
    }
}
