/*
 * Shop tile for an item on sale: UpdateItem reads the first reward and first cost entries of the
 * sale info, fills name, count, icon, frame, currency icon and price, then sets the discount and
 * sold-out flags, whose setters update the badges. The buy button opens the detail panel with this
 * tile.
 */
using UnityEngine;
using UnityEngine.UI;

public class MallItemSaleItem : BaseUI
{
    private bool hasDiscount = false;
    public bool HasDiscount
    {
        get
        {
            return hasDiscount;
        }
        set
        {
            hasDiscount = value;
            DiscountIcon.gameObject.SetActive(value);
        }
    }

    private bool isSellOut = false;
    /// <summary>
    /// Setting true greys the whole tile, resets the sold-out icon's material and turns the price
    /// outline grey; setting false only hides the icon and leaves any earlier grey state in place.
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
            if (value)
            {
                //灰色化
                Util.SetUIWidgetGrey(gameObject, true, true, false);
                SellOutIcon.material = null;

                Shadow sd = ItemPriceTxt.GetComponent<Outline>();

                sd.effectColor = Color.grey;
            }
        }
    }

    public Text ItemNameTxt;                    //物品名

    public Text ItemPriceTxt;                   //物品价值
    public Text ItemDiscountTxt;                //物品折扣

    public Text ItemNum;                          //物品数目

    public Image ItemFrame;                     //物品框图
    public Image ItemIcon;                      //物品图标
    public Image DiscountIcon;
    public Image SellOutIcon;

    public Image ItemCostType;                  //花费物品的类型【使用哪种货币、钻石or钻石or...】
    public Button BuyItemBtn;                   //购买物品按钮

    public MallSpeShopItemInfo itemSaleInfo;

    private MallItemSaleDetailPanel detPanel;

    protected override void InitEvent()
    {
        base.InitEvent();
        BuyItemBtn.onClick.AddListener(OnBuyItemSale);
    }

    public void UpdateItem(MallSpeShopItemInfo info)
    {
        itemSaleInfo = info;
        //设置道具信息
        SysItemConfigData configData = BaseDataConfig.Instance.GetSysItemConfigDataByID(info.RewardItemInfos[0].ItemTag);

        //道具名称
        ItemNameTxt.text = configData.ItemName;

        //道具数目
        ItemNum.text = "x"+info.RewardItemInfos[0].ItemCount.ToString();

        //设置图标
        ItemIcon.sprite = GenericResourceManager.Instance.GetSysItemIcon(configData.ItemTag);

        //设置框体
        ItemFrame.sprite = GenericResourceManager.Instance.GetSysItemFrame(configData.ItemPowerRank);

        //获取消耗物品信息
        SysItemConfigData costItemData = BaseDataConfig.Instance.GetSysItemConfigDataByID(info.CostItemInfos[0].ItemTag);
        ItemCostType.sprite = GenericResourceManager.Instance.GetSprite(string.Format("sysItem_Icon_{0}",costItemData.ItemTag));

        //设置价格标签
        float cost = (info.Discount > 0f) ? info.Discount *info.CostItemInfos[0].ItemCount : info.CostItemInfos[0].ItemCount;
        ItemPriceTxt.text = cost.ToString();

        ItemDiscountTxt.text = string.Format("-{0}%", (1-info.Discount) * 100);

        // The badge shows only for a Discount strictly between 0 and 1; the tile counts as sold
        // out when RemainTime is 0 or less.
        HasDiscount = info.Discount > 0f && info.Discount < 1f;
        IsSellOut = info.RemainTime <= 0;
    }

    public void InitSubPanel(MallItemSaleDetailPanel panel)
    {
        detPanel = panel;
    }


    private void OnBuyItemSale()
    {
        if (detPanel != null)
        {
            detPanel.Show(true, this);
        }
    }
}
