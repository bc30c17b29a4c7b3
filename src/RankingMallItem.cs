/*
 * One cell in the arena shop grid. UpdateItem takes a RankShopInfo, looks up the item config by
 * ShopItemTag and fills the icon, the frame chosen by power rank, the price, name, count,
 * remaining purchases, discount badge and sold-out overlay. RankingMallPanel hands in the shared
 * detail panel through InitSubPanel. A click opens that panel with this cell's shopInfo unless no
 * purchases remain.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商店单个物品
/// </summary>
public class RankingMallItem : BaseUI
{
    public Text ScoreCost;

    public Text ItemName;

    public Text ItemCount;

    public Text LeftBuyTime;

    public Text SellDiscount;

    public GameObject SellOutGO;

    public Image ItemBG;

    public Image ItemInner;

    public Button ItemBuyBtn;

    public RankShopInfo shopInfo;

    //子面板
    RankingMallDetailPanel detPanel;

    int buyLeftTime;

    private Color ItemScoreOriColor;

    public Color ItemScoreLowWarn = Color.red;

    private bool isSellOut;

    /// <summary>
    /// The setter keeps the flag and the sold-out overlay in step.
    /// </summary>
    public bool IsSellOut
    {
        set
        {
            isSellOut = value;
            SellOutGO.SetActive(value);
        }

        get { return isSellOut; }
    }

    public override void Init()
    {
        base.Init();

        ItemScoreOriColor = ScoreCost.color;
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        ItemBuyBtn.onClick.AddListener(() =>
        {
            // Reads the live shared RankShopInfo, so a decrement made by the detail panel blocks
            // further clicks even before the cell is redrawn.
            if (shopInfo.ShopItemBuyLeftTime <= 0)
            {
                Util.ShowDialogTips(GameMsgManager.GetMsg("ranking", "ranking_mall_soldout"));
                return;
            }

            if (detPanel != null)
            {
                detPanel.Show(true, shopInfo);
            }
        });
    }

    /// <summary>
    /// 更新物品商店信息
    /// </summary>
    /// <param name="info">商品信息</param>
    public void UpdateItem(RankShopInfo info)
    {
        shopInfo = info;
        var itemInfo = BaseDataConfig.Instance.GetSysItemConfigDataByID(info.ShopItemTag);

        // If no config matches, shopInfo is still replaced but the widgets keep their previous
        // contents.
        if (itemInfo != null)
        {
            ItemInner.sprite = GenericResourceManager.Instance.GetSysItemIcon(itemInfo.ItemTag);
            ItemBG.sprite = GenericResourceManager.Instance.GetSysItemFrame(itemInfo.ItemPowerRank);
            ScoreCost.text = info.ShopItemPrice.ToString();
            ScoreCost.color = InfoManager.Instance.CurPlayerInfo.RankShopScore < shopInfo.ShopItemPrice ? ItemScoreLowWarn : ItemScoreOriColor;
            ItemName.text = itemInfo.ItemName;
            ItemCount.text = string.Format("x{0}", info.ShopItemCount);
            LeftBuyTime.text = string.Format(GameMsgManager.GetMsg("ranking", "ranking_mall_purchus_num"), info.ShopItemBuyLeftTime.ToString());
            SellDiscount.text = string.Format(GameMsgManager.GetMsg("ranking", "stadium_mall_rare"), info.ShopItemDiscount);
            // The badge's parent object is hidden for a discount of zero or less, although its
            // text is still set.
            SellDiscount.transform.parent.gameObject.SetActive(info.ShopItemDiscount > 0);

            IsSellOut = info.ShopItemBuyLeftTime <= 0;
        }
    }

    public void InitSubPanel(RankingMallDetailPanel panel)
    {
        // Only the first panel given is kept, so cells refilled later by
        // RankingMallPanel.UpdatePlayerInfo keep their original reference.
        if (detPanel == null)
        {
            detPanel = panel;
        }
    }
}
