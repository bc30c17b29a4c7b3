/*
 * Popup that shows one arena shop item's icon, name, description and score price, and sends the
 * purchase request for it. Show takes a RankShopInfo as its first argument, keeps it in shopInfo
 * and fills the widgets from the item config. The buy button checks the player's RankShopScore
 * against the price before calling RankingManager.RPCBuyRankShopItem. On success it shows the
 * award panel, lowers the remaining purchase count in the shared RankModel list, deducts the price
 * locally, closes itself and dispatches kOnUpdatePlayerInfo so the shop grid redraws.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 竞技场商店-细节面板
/// </summary>
public class RankingMallDetailPanel : BasePopupPanel
{
    public Text ItemIntroDesc;

    public Text ItemName;

    public Text ScoreCost;

    public Image ItemIcon;

    public Button CloseBtn1;

    public Button CloseBtn2;

    public Button BuyItemBtn;

    RankShopInfo shopInfo;

    /// <summary>
    /// Captured from ScoreCost in Init so the price text can go back to its editor colour after
    /// being turned red for an unaffordable item.
    /// </summary>
    public Color ItemScoreOriColor;

    public Color ItemScoreLowWarn = Color.red;

    public override void Init()
    {
        base.Init();

        ItemScoreOriColor = ScoreCost.color;
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        CloseBtn1.onClick.AddListener(() =>
        {
            Show(false);
        });

        CloseBtn2.onClick.AddListener(() =>
        {
            Show(false);
        });

        BuyItemBtn.onClick.AddListener(() =>
        {
            // Local check against the cached score. With score 80 and price 100 a tip is shown and
            // no request is sent.
            if (InfoManager.Instance.CurPlayerInfo.RankShopScore < shopInfo.ShopItemPrice)
            {
                Util.ShowDialogTips(GameMsgManager.GetMsg("common", "purchus_fail_desc_rankingGold"));
                return;
            }

            if (shopInfo != null)
            {
                RankingManager.Instance.RPCBuyRankShopItem(shopInfo.ShopItemID, (rpcRsp) =>
                {
                    var rsp = rpcRsp as SprotoType.c2s.adventure_buy_shop_item.response;
                    if (rsp.result)
                    {
                        //购买道具成功
                        System.Collections.Generic.List<ItemInfo> itemList = new System.Collections.Generic.List<ItemInfo>();
                        ItemInfo newItem = new ItemInfo(shopInfo.ShopItemTag, shopInfo.ShopItemCount);
                        itemList.Add(newItem);
                        UIManager.Instance.ShowUI<GeneralAwardPanel>(true, new object[]{ itemList });
                        // Edits the shared model entry matched by ShopItemID rather than a copy,
                        // so list cells redrawn through kOnUpdatePlayerInfo show the lower count
                        // and the sold-out state.
                        Singleton<RankModel>.Instance.CurRankShopInfo.Find(tempInfo => { return tempInfo.ShopItemID == shopInfo.ShopItemID; }).ShopItemBuyLeftTime--;
                        // The score is deducted on the client from the known price; nothing in the
                        // response is read for the new balance.
                        InfoManager.Instance.CurPlayerInfo.RankShopScore = InfoManager.Instance.CurPlayerInfo.RankShopScore - shopInfo.ShopItemPrice;

                        Show(false);
                        // Dispatched after the model and score changes so that listeners such as
                        // RankingMallPanel read the updated values.
                        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
                    }
                    else
                    {
                        Util.ShowDialogTips(GameMsgManager.GetMsg("common", "common_purchus_false"));
                    }
                });
            }
        });
    }

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);

        if (show)
        {
            // A call with no arguments, as from the close buttons, leaves shopInfo and the widgets
            // untouched.
            if (args.Length > 0)
            {
                shopInfo = (RankShopInfo)args[0];
                UpdatePanel();
            }
        }
    }

    void UpdatePanel()
    {
        if (shopInfo != null)
        {
            var item = BaseDataConfig.Instance.GetSysItemConfigDataByID(shopInfo.ShopItemTag);

            if (item != null)
            {
                ItemIcon.sprite = GenericResourceManager.Instance.GetSysItemIcon(item.ItemTag);

                ScoreCost.text = shopInfo.ShopItemPrice.ToString();
                // Red when the cached score is below the price, otherwise the colour saved in
                // Init.
                ScoreCost.color = InfoManager.Instance.CurPlayerInfo.RankShopScore < shopInfo.ShopItemPrice ? ItemScoreLowWarn : ItemScoreOriColor;

                ItemName.text = item.ItemName;
                ItemIntroDesc.text = item.ItemDes;
            }
        }
    }
}
