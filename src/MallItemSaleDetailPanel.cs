/*
 * Detail view for one special-sale item. Show reads the MallItemSaleItem from args[0] and displays
 * the first reward's name, description and icon, plus the first cost item's price before and after
 * the discount. Buying checks local copper against the discounted price and calls the special-item
 * RPC. On success it shows the awards, closes the panel, lowers local copper, adds equipment
 * rewards to the bag and marks the list item sold out.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 道具特卖详情面板
/// </summary>
public class MallItemSaleDetailPanel : BaseUI
{
    public GameObject ItemPrefab;
    public Transform ItemContainer;
    public Text ItemNameTxt;
    public Text ItemIntroTxt;
    public Image NoDiscountCostImg;
    public Text NoDiscountCostTxt;
    public Image DiscountCostImg;
    public Text DiscountCostTxt;
    public Image DiscountImg;
    public Text DiscountTxt;
    public Button BuyItemBtn;
    public Button CloseBtn;

    MallItemSaleItem itemSaleItem;

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if (show)
        {
            itemSaleItem = (MallItemSaleItem)args[0];
            if (itemSaleItem!=null)
            {
                MallSpeShopItemInfo itemInfo = itemSaleItem.itemSaleInfo;
                SysItemConfigData configData= BaseDataConfig.Instance.GetSysItemConfigDataByID(itemInfo.RewardItemInfos[0].ItemTag);
                ItemNameTxt.text = configData.ItemName;
                ItemIntroTxt.text = configData.ItemDes;
                // The container is cleared before the reward icon is created, so reopening the
                // panel shows one icon instead of a growing row.
                Util.ClearChild(ItemContainer);

                ItemManager.Instance.CreateRewardItem(new SystemItemInfo(itemInfo.RewardItemInfos[0].ItemTag, itemInfo.RewardItemInfos[0].ItemCount), ItemPrefab, ItemContainer);
                SysItemConfigData costConfigData = BaseDataConfig.Instance.GetSysItemConfigDataByID(itemInfo.CostItemInfos[0].ItemTag);
                // Both price icons use the sprite named after the first cost item's tag.
                NoDiscountCostImg.sprite = GenericResourceManager.Instance.GetSprite(string.Format("sysItem_Icon_{0}", costConfigData.ItemTag));
                NoDiscountCostTxt.text = itemInfo.CostItemInfos[0].ItemCount.ToString();
                DiscountCostImg.sprite = GenericResourceManager.Instance.GetSprite(string.Format("sysItem_Icon_{0}", costConfigData.ItemTag));
                // Discount is a multiplier, and a value of 0 or below is treated as 1; a Discount
                // of 0.8 on a cost of 100 shows 80.
                DiscountCostTxt.text =((itemInfo.Discount > 0 ? itemInfo.Discount : 1)* itemInfo.CostItemInfos[0].ItemCount).ToString();
                // The original-price row and the discount badge appear only when Discount is
                // strictly between 0 and 1, so a value of 0 or 1 hides both.
                NoDiscountCostImg.transform.parent.gameObject.SetActive(itemInfo.Discount > 0 && itemInfo.Discount<1);
                DiscountImg.gameObject.SetActive(itemInfo.Discount > 0 && itemInfo.Discount < 1);
                // The percent off is (1 - Discount) × 100, so 0.8 gives "-20%".
                DiscountTxt.text = string.Format("-{0}%",(1-itemInfo.Discount)*100);
            }
          
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BuyItemBtn.onClick.AddListener(OnBuyCommonItem);
        CloseBtn.onClick.AddListener(()=> {
            Show(false);
        });
    }
    private void OnBuyCommonItem()
    {
        if (itemSaleItem != null)
        {
            MallSpeShopItemInfo info = itemSaleItem.itemSaleInfo;
            // Uses the same price as the label but casts it to int, which drops the fraction: 0.75
            // × 99 = 74.25 becomes 74.
            int costItemCount = (int)((info.Discount > 0 ? info.Discount : 1) * info.CostItemInfos[0].ItemCount);
            if (InfoManager.Instance.CurPlayerInfo.Copper<costItemCount)
            {
                Util.BuyCopperHint(() => {
                    Show(false);
                });
                return;
            }
            // The RPC is sent by SpecialID, and the copper check above runs only on local data.
            MallManager.Instance.RpcBuySpecialItem(info.SpecialID, (rpcRsp) => {
                var response = rpcRsp as SprotoType.c2s.buy_shop_item_specail.response;
                if (response.result)
                {
                    UIManager.Instance.ShowUI<GeneralAwardPanel>(true, info.RewardItemInfos);
                    Show(false);
                    InfoManager.Instance.CurPlayerInfo.SetCopper(costItemCount,false,true);
                    //购买商品后，实时刷新本地数据信息
                    for (int i = 0; i < info.RewardItemInfos.Count; i++)
                    {
                        // Only reward tags strictly between 1000 and 2000 go into the bag as
                        // equipment of type None; 1500 is added, while 1000 and 2000 are not.
                        if (info.RewardItemInfos[i].ItemTag>1000&& info.RewardItemInfos[i].ItemTag <2000)
                        {
                            InfoManager.Instance.CurPlayerInfo.AddBagEquip(info.RewardItemInfos[i].ItemTag,
                                (int)GameConst.EquipType.None,
                                info.RewardItemInfos[i].ItemCount);
                        }
                    }
                    // Sets the sold-out flag on the list item that this panel was opened from.
                    itemSaleItem.IsSellOut = true;
                }
            });

        }
    }
}
