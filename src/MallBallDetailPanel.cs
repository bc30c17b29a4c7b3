using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 精灵球详情面板: the ball a MallBallItem offers (passed as args[0]), with its price, and the
/// purchase. A bought ball opens at once in the chest-opening screen.
/// </summary>
public class MallBallDetailPanel : BaseUI
{
    public Text BallName;
    public Image BallFrame;
    public Image BallBG;
    public Image BallIcon;
    public Image BallDisCount;
    public Text DiamondCost;
    public Button BuyBallBtn;
    public Button CloseBtn;

    private MallBallItem item;

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if (show)
        {
            item = (MallBallItem)args[0];
            UpdatePanel();
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BuyBallBtn.onClick.AddListener(OnBuyBall);
        CloseBtn.onClick.AddListener(() =>
        {
            Show(false);
        });
    }

    /// <summary>
    /// The first common ball costs half, as long as the player has bought none (as on the item).
    /// </summary>
    private int GetDiamondCost()
    {
        int cost = item.ballData.GetCostInfoByRarity(item.Rarity).ItemCount;
        return item.HasDiscount ? cost / 2 : cost;
    }

    private void UpdatePanel()
    {
        if (item == null)
        {
            return;
        }
        BallName.text = item.BallName.text;
        BallFrame.sprite = GenericResourceManager.Instance.GetSysItemFrame((GameConst.ItemPowerRank)item.Rarity);
        BallBG.sprite = GenericResourceManager.Instance.GetSysItemBG((GameConst.ItemPowerRank)item.Rarity);
        BallIcon.sprite = GenericResourceManager.Instance.GetPokemonBallSprite(item.Rarity.ToString());
        BallDisCount.gameObject.SetActive(item.HasDiscount);
        DiamondCost.text = string.Format("x{0}", GetDiamondCost());
    }

    private void OnBuyBall()
    {
        if (item == null)
        {
            return;
        }
        MallBallItem buyItem = item;
        int cost = GetDiamondCost();
        // Too few diamonds opens the buy hint, which closes this panel, and sends nothing.
        if (InfoManager.Instance.CurPlayerInfo.Gold < cost)
        {
            Util.BuyGoldHint(() =>
            {
                Show(false);
            });
            return;
        }

        if (buyItem.IsCommonBall)
        {
            MallManager.Instance.RpcBuyPokeBall(buyItem.Rarity, (rpcRsp) =>
            {
                var rsp = rpcRsp as SprotoType.c2s.shop_buy_pokeball.response;
                OnBuyBallResponse(buyItem, cost, rsp.result, rsp.reward);
            });
        }
        else
        {
            MallManager.Instance.RpcBuyRotatePokeBall(buyItem.Rarity, (rpcRsp) =>
            {
                var rsp = rpcRsp as SprotoType.c2s.shop_buy_rotate_pokemon_ball.response;
                OnBuyBallResponse(buyItem, cost, rsp.result, rsp.reward);
            });
        }
    }

    private void OnBuyBallResponse(MallBallItem buyItem, int cost, bool result, List<SprotoType.c2s.research_reward_info> rewards)
    {
        if (!result)
        {
            Util.ShowDialogTips(GameMsgManager.GetMsg("common", "Purchus_fail"));
            return;
        }
        List<ItemInfo> itemInfos = new List<ItemInfo>();
        if (null != rewards)
        {
            for (int i = 0; i < rewards.Count; i++)
            {
                ResearchRewardInfo info = new ResearchRewardInfo(rewards[i]);
                if (null != info.RewardItem)
                {
                    itemInfos.AddRange(info.RewardItem);
                }
            }
        }
        Show(false);
        UIManager.Instance.ShowUI<GeneralChestOpenPanel>(true, itemInfos, buyItem.Rarity);
        // The diamonds are taken locally only after the server agreed.
        InfoManager.Instance.CurPlayerInfo.SetGold(cost, false, true);
        if (buyItem.IsCommonBall)
        {
            // The half price of the first common ball ends with this purchase.
            InfoManager.Instance.CurPlayerInfo.MallCommonBallBuyCount++;
        }
        EventDispatcher.Instance.DispatchEvent(EventEnum.UpdateMallBalls);
        FBLogEHelper.Ins.LogDiaBuyChest(cost);
    }
}
