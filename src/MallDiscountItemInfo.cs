using System.Collections.Generic;

/// <summary>
/// 限时特惠商品信息 (fetch_shop_discount_item). Discount is a percentage of CostGoldPrice (75 means
/// 25% off). A start or end time of -1 marks an offer without time limit. The three remaining
/// counts are what the player may still buy in total, this week and today.
/// </summary>
public class MallDiscountItemInfo
{
    public int ShopItemTag;
    public int AvaiableStartTime;
    public int AvaiableEndTime;
    public List<ItemInfo> RewardItemInfos;
    public int CostGoldPrice;
    public int Discount;
    public int DailyRemainTime;
    public int WeekRemainTime;
    public int BuyRemainTime;

    public MallDiscountItemInfo(SprotoType.c2s.fetch_shop_discount_item.response.shop_discount_item info)
    {
        ShopItemTag = (int)info.shop_item_tag;
        AvaiableStartTime = (int)info.available_start_time;
        AvaiableEndTime = (int)info.available_end_time;

        RewardItemInfos = new List<ItemInfo>();
        if (info.HasItem_reward)
        {
            for (int i = 0; i < info.item_reward.Count; i++)
            {
                RewardItemInfos.Add(new ItemInfo(info.item_reward[i]));
            }
        }

        CostGoldPrice = (int)info.item_gold_price;
        Discount = (int)info.discount;
        DailyRemainTime = (int)info.daily_remain_count;
        WeekRemainTime = (int)info.week_remain_count;
        BuyRemainTime = (int)info.player_remain_count;
    }
}
