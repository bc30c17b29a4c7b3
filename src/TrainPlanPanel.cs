/*
 * Runs the training-plan fund popup. It shows whether the player has joined, whether the join
 * deadline has passed and how much join time is left, plus one item per configured level with its
 * diamond cost and claimed state. Joining checks the cached diamonds against DiamondCost before
 * sending the purchase RPC. On success it marks the fund open, passes the cost to SetGold,
 * rebuilds the panel and logs the purchase. The panel also rebuilds on every open.
 */
using static GameConst;
using SprotoType;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TrainPlanPanel : BasePopupPanel
{
    public Button JoinPlanBtn;
    public Button CloseBtn1;
    public Button CloseBtn2;
    public GameObject TrainPlanPrefab;
    public Transform TrainPlanContainer;

    public GameObject HasJoinedGO;
    public GameObject OutDateGO;
    public Text JoinPlanLeftTime;
    public Text JoinDiamondCost;
    [Header("计划花费钻石")]
    public int DiamondCost = 2000;

    protected override void InitEvent()
    {
        base.InitEvent();
        JoinPlanBtn.onClick.AddListener(()=>
        {
            int selfDiamond = InfoManager.Instance.CurPlayerInfo.Gold;
            // With too few diamonds no request is sent, and the player sees the buy-diamonds hint
            // instead.
            if(selfDiamond < DiamondCost)
            {
                Util.BuyGoldHint();
                return;
            }
            ActivityManager.Instance.RpcBuyTrainPlan(
                new RpcRspHandler(
                    delegate (Sproto.SprotoTypeBase rpcRsp) 
                    {
                        var response = rpcRsp as c2s.general_buy_gamefund.response;
                        if(response.result)
                        {
                            Util.ShowDialogTips(GameMsgManager.GetMsg("common", "train_plan_purchus_success"));
                            InfoManager.Instance.CurPlayerInfo.IsGameFundOpen = true;
                            InfoManager.Instance.CurPlayerInfo.SetGold(DiamondCost, false, true);
                            UpdatePanel();
                            FBLogEHelper.Ins.LogDiaBuyActiFund(DiamondCost);
                        }
                        else
                        {
                            Util.ShowDialogTips(GameMsgManager.GetMsg("common", "common_purchus_false"));
                        }
                    }
                )
            );
        });
        CloseBtn1.onClick.AddListener(() =>
        {
            OnClose();
        });
        CloseBtn2.onClick.AddListener(() =>
        {
            OnClose();
        });
    }


    public override void Show(bool show)
    {
        base.Show(show);
        if(show == true)
        {
            UpdatePanel();
        }
    }

    private void UpdatePanel()
    {
        Singleton<RedPointModel>.Instance.IsFirstOpenTrainPlan = false;
        var info = InfoManager.Instance.CurPlayerInfo;
        HasJoinedGO.SetActive(info.IsGameFundOpen);
        Debug.Log("活动截止时间:" + Util.GetUnixDateTime(info.GameFundDeathLine));        
        // Exactly one of three states shows. If the player has joined, only HasJoinedGO shows.
        // Otherwise OutDateGO shows after the deadline, and the countdown text shows up to and
        // including it.
        OutDateGO.SetActive(Kernel.Instance.LogicTime > info.GameFundDeathLine && info.IsGameFundOpen == false);
        JoinPlanLeftTime.gameObject.SetActive(Kernel.Instance.LogicTime <= info.GameFundDeathLine && info.IsGameFundOpen == false);
        // The remaining time is shown in its largest whole unit. For example, 90000 seconds gives
        // TotalDays 1.04 and reads as 1 day, 5400 seconds reads as 1 hour, and anything under a
        // minute is shown in seconds.
        var ts = Util.GetUnixDateTime(info.GameFundDeathLine) - Util.GetUnixDateTime(Kernel.Instance.LogicTime);
        if(ts.TotalDays >= 1)
        {
            JoinPlanLeftTime.text = string.Format(GameMsgManager.GetMsg("common", "train_plan_time_tips"),
                string.Format(GameMsgManager.GetMsg("common", "time_unit_day"), (int)ts.TotalDays));
        }
        else if(ts.TotalHours >= 1 && ts.TotalDays < 1)
        {
            JoinPlanLeftTime.text = string.Format(GameMsgManager.GetMsg("common", "train_plan_time_tips"),
                string.Format(GameMsgManager.GetMsg("common", "time_unit_hour"), (int)ts.TotalHours));
        }
        else if (ts.TotalMinutes >= 1 && ts.TotalHours < 1)
        {
            JoinPlanLeftTime.text = string.Format(GameMsgManager.GetMsg("common", "train_plan_time_tips"), 
                string.Format(GameMsgManager.GetMsg("common", "time_unit_minute"), (int)ts.TotalMinutes));
        }
        else if (ts.TotalMinutes < 1)
        {
            JoinPlanLeftTime.text = string.Format(GameMsgManager.GetMsg("common", "train_plan_time_tips"), 
                string.Format(GameMsgManager.GetMsg("common", "time_unit_second"), (int)ts.TotalSeconds));
        }
        JoinDiamondCost.text = DiamondCost.ToString();

        Util.ClearChild(TrainPlanContainer);
        var models = info.GameFundEarnedLevels;
        var levels = BaseDataConfig.Instance.GetAllTrainPlanLevels();
        for (int j = 0; j < levels.Count; j++)
        {
            TrainPlanItem item = UIManager.Instance.CreateUIPrefab<TrainPlanItem>(TrainPlanPrefab, TrainPlanContainer);
            item.TargetLevel = levels[j];
            item.DiamondCost = BaseDataConfig.Instance.GetTrainPlanCost(levels[j]);
            // A level counts as claimed when its value appears in the player's earned-levels list.
            item.AlredayGetReward = models.Exists((int level) => { return level == item.TargetLevel; });
            item.HasPurchusePlan = info.IsGameFundOpen;
            // UpdateItem runs after all four fields are set, so the item draws from the final
            // values.
            item.UpdateItem();
        }
    }

    private void OnClose()
    {
        Show(false);
        InfoManager.Instance.SetMSPrimaryGO(true);
        USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.KTrainPlan);
    }
}
