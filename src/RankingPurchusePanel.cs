/*
 * Lets the player buy ranked score-multiplier time with gold, and shows each multiplier option's
 * state. RankingPurchusePanel refreshes when shown and after each successful buy, setting each
 * RankingPurchuseItem from RankingManager's current multiplier and that option's remaining value.
 * The item setters switch between its checked, unchecked and done objects. A successful purchase
 * updates the local player counters, then dispatches the shared ranking update event so the
 * ranking lobby redraws too.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankingPurchuseItem : BaseUI
{
    public float CurrentProportion;  // 当前物品表示的积分倍数
    public GameObject CheckedGO;  // 强调状态
    public GameObject UnCheckedGO;  // 非强调状态
    public GameObject DoneGO;   // 完成状态

    public Text LeftTimeCheck;   // 左边时间数
    public Text LeftTimeUnCheck;   // 右边时间数

    private bool hasRemainTime;
    private bool isDone;

    public bool HasRemainTime // 是否有剩余时间
    {
        get { return hasRemainTime; }
        // Shows exactly one of the checked and unchecked objects.
        set
        {
            hasRemainTime = value;
            CheckedGO.SetActive(value);
            UnCheckedGO.SetActive(!value);
        }
    }

    public bool IsDone //是否完成
    {
        get { return isDone; }
        // A true value hides both checked and unchecked objects, so it must be assigned after
        // HasRemainTime to override it.
        set
        {
            isDone = value;
            if (DoneGO != null)
            {
                DoneGO.SetActive(isDone);
            }

            if (value)
            {
                CheckedGO.SetActive(false);
                UnCheckedGO.SetActive(false);
            }
        }
    }

    public int LeftTime // 剩余时间
    {
        // Write-only; both labels get the same formatted value.
        set
        {
            if (LeftTimeCheck != null && LeftTimeUnCheck != null)
            {
                LeftTimeCheck.text = string.Format(GameMsgManager.GetMsg("ranking", "ranking_reward_num_text"), value);
                LeftTimeUnCheck.text = string.Format(GameMsgManager.GetMsg("ranking", "ranking_reward_num_text"), value);
            }
        }
    }
}

public class RankingPurchusePanel : BasePopupPanel
{
    private const int RankFinishInfoUpdateEvent = 13016; // 天梯赛信息更新事件

    public List<RankingPurchuseItem> PurchuseItems; // 积分提升选项

    public Text PurchuseLeftTime; // 剩余次数
    public Text PurchuseDiamondCost; // 消耗钻石文本
    public Button PurchuseBtn;    // 购买按钮

    /// <summary>
    /// Compared against the player's Gold before the buy request is sent.
    /// </summary>
    public int QuadBuyCostGold = 50; // 购买积分提升消耗的钻石数

    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            UpdatePanel();
        }
    }

    protected override void InitEvent()
    {
        // 购买积分提升按钮
        PurchuseBtn.onClick.AddListener(() =>
        {
            // With too little gold the button opens the gold purchase flow instead of sending the
            // request.
            if (InfoManager.Instance.CurPlayerInfo.Gold < QuadBuyCostGold)
            {
                MallManager.Instance.BuyGold();
            }
            else
            {
                RankingManager.Instance.RPCBuyQuadrupleScore(new RpcRspHandler((rpcRsp) =>
                {
                    var ackRsp = rpcRsp as SprotoType.c2s.adventure_buy_proportion_count.response;
                    if (ackRsp.result)
                    {
                        // On success the local counters change right away, then the panel
                        // refreshes and the event makes the ranking lobby redraw.
                        InfoManager.Instance.CurPlayerInfo.RankQuadrupleBuyLeftTime--;
                        InfoManager.Instance.CurPlayerInfo.SetGold(QuadBuyCostGold, false, true);
                        InfoManager.Instance.CurPlayerInfo.SetRankProportionRemain(4, 1, true);
                        Util.ShowDialogTips(GameMsgManager.GetMsg("ranking", "tips_purchus_x4_success"));
                        UpdatePanel();
                        EventDispatcher.Instance.DispatchEvent(RankFinishInfoUpdateEvent);
                        // log
                        FBLogEHelper.Ins.LogDiaBuyRankDouble(QuadBuyCostGold);
                    }
                    else
                    {
                        Util.ShowDialogTips(GameMsgManager.GetMsg("common", "common_purchus_false"));
                    }
                }));
            }
        });
    }

    // 界面更新
    private void UpdatePanel()
    {
        // 更新内容
        for (int i = 0; i < PurchuseItems.Count; i++)
        {
            var item = PurchuseItems[i];
            RankProportionInfo proportionInfo = RankingManager.Instance.GetRankProportionInfo();
            // For example, with a current multiplier of 2 and options 1, 2 and 4: option 1 is
            // unchecked, option 2 checked, and option 4 has both hidden and shows its done object.
            item.HasRemainTime = item.CurrentProportion >= proportionInfo.Proportion;
            item.IsDone = proportionInfo.Proportion < item.CurrentProportion && item.CurrentProportion > 0.5f;
            item.LeftTime = RankingManager.Instance.GetRankProportionInfoByTag(item.CurrentProportion).RemainTime;
        }

        int leftTime = InfoManager.Instance.CurPlayerInfo.RankQuadrupleBuyLeftTime;
        // With no purchases left the count's parent object is hidden and the buy button is
        // disabled.
        if (leftTime <= 0)
        {
            PurchuseLeftTime.transform.parent.gameObject.SetActive(false);
        }

        PurchuseLeftTime.text = string.Format(GameMsgManager.GetMsg("ranking", "ranking_reward_num_text"), leftTime);
        PurchuseBtn.interactable = leftTime > 0;
        PurchuseDiamondCost.text = $"x{QuadBuyCostGold.ToString()}";
    }
}
