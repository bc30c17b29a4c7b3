using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 道具特卖商品信息 (fetch_shop_item_specail). Discount is the price multiplier the server sends as
/// a string, e.g. "0.8" for 20% off; an item the server sends without one is sold at full price (1).
/// </summary>
public class MallSpeShopItemInfo
{
    public int SpecialID;
    public List<ItemInfo> RewardItemInfos;
    public List<ItemInfo> CostItemInfos;
    public float Discount;
    /// <summary> 剩余可购买次数，0及以下为售罄</summary>
    public int RemainTime;

    public MallSpeShopItemInfo(SprotoType.c2s.fetch_shop_item_specail.response.shop_special_item_info info)
    {
        SpecialID = (int)info.special_item_id;

        RewardItemInfos = new List<ItemInfo>();
        if (info.HasReward_item)
        {
            for (int i = 0; i < info.reward_item.Count; i++)
            {
                RewardItemInfos.Add(new ItemInfo(info.reward_item[i]));
            }
        }

        CostItemInfos = new List<ItemInfo>();
        if (info.HasCost_item)
        {
            for (int i = 0; i < info.cost_item.Count; i++)
            {
                CostItemInfos.Add(new ItemInfo(info.cost_item[i]));
            }
        }

        Discount = 1f;
        if (info.HasDiscount)
        {
            float discount;
            if (float.TryParse(info.discount, NumberStyles.Float, CultureInfo.InvariantCulture, out discount))
            {
                Discount = discount;
            }
        }

        RemainTime = (int)info.remain;
    }
}
