/*
 * Arena shop window. Opening it requests the shop list from the server through RankingManager. The
 * response fills RankModel.CurRankShopInfo and raises OnRefreshShopPanel, which rebuilds the grid
 * from scratch, sorted by discount. kOnUpdatePlayerInfo, raised after a purchase, refreshes the
 * currency labels and refills the existing cells in place without recreating them. The refresh
 * button spends DiamondCost gold to replace the shop list with new items from the server. The
 * event handlers registered in InitEvent are removed in RemoveEvent.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 竞技场商店面板
/// </summary>
public class RankingMallPanel : BasePopupPanel
{
    //积分数量
    public Text ShopScore;

    //钻石数
    public Text DiamondCount;

    //刷新时消耗的钻石数
    public Text DiamondRushCost;

    //商店物件 预设
    public GameObject ShopItemPrefab;

    //商品布局
    public Transform ShopItemLayout;

    //刷新道具按钮
    public Button ShopItemRushBtn;

    //购买钻石按钮
    public Button DiamondBuyBtn;

    //关闭按钮
    public Button CloseBtn;

    //每次刷新消耗多少钻石
    [Header("刷新消耗钻石")]
    public int DiamondCost;

    [Header("细节面板")]
    public RankingMallDetailPanel detPanel;

    public override void Show(bool show)
    {
        base.Show(show);

        if (show)
        {
            RankingManager.Instance.RankingShopItemRequest();
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnUpdatePlayerInfo, UpdatePlayerInfo);
        EventDispatcher.Instance.RegistEvent((int)EGameEvent.OnRefreshShopPanel, UpdatePanel);

        ShopItemRushBtn.onClick.AddListener(() =>
        {
            PlayerInfo info = InfoManager.Instance.CurPlayerInfo;
            // Gold is the diamond balance shown in DiamondCount; when it is below DiamondCost the
            // buy-gold hint is shown and no request is sent.
            if (info.Gold < DiamondCost)
            {
                Util.BuyGoldHint();
            }
            else
            {
                RankingManager.Instance.RPCForceRushCurRankShopInfo((rpcRsp) =>
                {
                    var rsp = rpcRsp as SprotoType.c2s.adventure_force_refrash_shop_item.response;
                    if (rsp.result)
                    {
                        // The model list is cleared on any successful response. Gold is charged
                        // and the grid rebuilt only when the response carries items.
                        Singleton<RankModel>.Instance.CurRankShopInfo.Clear();
                        if (rsp.HasShop_items)
                        {
                            for (int i = 0; i < rsp.shop_items.Count; i++)
                            {
                                RankShopInfo info1 = new RankShopInfo(rsp.shop_items[i]);
                                Singleton<RankModel>.Instance.CurRankShopInfo.Add(info1);
                            }
                            info.SetGold(DiamondCost, false, true);
                            UpdatePanel();

                            Util.ShowDialogTips(GameMsgManager.GetMsg("common", "common_renew_true"));
                            FBLogEHelper.Ins.LogDiaBuyRankShopUpdate(DiamondCost);
                        }
                    }
                    else
                    {
                        Util.ShowDialogTips(GameMsgManager.GetMsg("common", "common_renew_false"));
                    }
                });
            }
        });

        DiamondBuyBtn.onClick.AddListener(() => { MallManager.Instance.BuyGold(); });

        CloseBtn.onClick.AddListener(() =>
        {
            Show(false);
        });
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();

        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnUpdatePlayerInfo, UpdatePlayerInfo);
        EventDispatcher.Instance.RemoveEvent((int)EGameEvent.OnRefreshShopPanel, UpdatePanel);
    }

    /// <summary>
    /// 更新玩家货币状态
    /// </summary>
    object UpdatePlayerInfo(string eventName, params object[] args)
    { 
        UpdatePlayerInfo();
        // When there are fewer cells than model entries (for example before the first rebuild),
        // the in-place refill is skipped so GetChild is never asked for a missing index.
        if(ShopItemLayout.childCount<Singleton<RankModel>.Instance.CurRankShopInfo.Count)
        {
            return null;
        }
        var shopItemList = Singleton<RankModel>.Instance.CurRankShopInfo;
        // Relies on child order matching list order. This holds because UpdatePanel creates the
        // cells in the list's sorted order and a purchase does not reorder the list.
        for (int i = 0; i < shopItemList.Count; i++)
        {
            var item = ShopItemLayout.GetChild(i).GetComponent<RankingMallItem>();
            item.UpdateItem(shopItemList[i]);
            item.InitSubPanel(detPanel);
        }

        return null;
    }

    object UpdatePanel(string eventName, params object[] args)
    {
        UpdatePanel();
        return null;
    }

    void UpdatePlayerInfo()
    {
        ShopScore.text = InfoManager.Instance.CurPlayerInfo.RankShopScore.ToString();
        //更新钻石显示
        DiamondCount.text = InfoManager.Instance.CurPlayerInfo.Gold.ToString();
        // Shows the editor-set refresh price next to the refresh button.
        DiamondRushCost.text = DiamondCost.ToString();
    }

    /// <summary>
    /// 更新面板
    /// </summary>
    void UpdatePanel()
    {
        //更新玩家积分和钻石
        UpdatePlayerInfo();

        //更新道具布局
        Util.ClearChild(ShopItemLayout);

        var shopItemList = Singleton<RankModel>.Instance.CurRankShopInfo;
        // Sorts the shared model list in place, which keeps later index-based lookups in
        // UpdatePlayerInfo aligned with the cells.
        shopItemList.Sort(SortByDiscount);
        for (int i = 0; i < shopItemList.Count; i++)
        {
            var item = UIManager.Instance.CreateUIPrefab<RankingMallItem>(ShopItemPrefab, ShopItemLayout);

            item.UpdateItem(shopItemList[i]);

            item.InitSubPanel(detPanel);
        }
    }

    int SortByDiscount(RankShopInfo x, RankShopInfo y)
    {
        // Descending by discount: discounts 10 and 30 give 30 - 10 = 20 > 0, so the 30 item comes
        // first. List.Sort is unstable, so equal discounts may swap between rebuilds.
        return y.ShopItemDiscount - x.ShopItemDiscount;
    }
}
