using System.Collections.Generic;

/// <summary>
/// 活动相关的网络请求与数据处理: the seven-day missions (kept in CurPlayerInfo.SevenDayTaskInfos),
/// the growth fund and the first-recharge reward.
/// </summary>
public class ActivityManager : Manager
{
    private static ActivityManager _instance;

    private ActivityManager()
    {
    }

    public static ActivityManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ActivityManager();
            }
            return _instance;
        }
    }

    protected override void InitEvent()
    {
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.task_notify_active_task_update>(RPCNotifyActiveTaskUpdate);

        base.InitEvent();
    }

    #region c2s

    /// <summary>
    /// 领取首充奖励
    /// </summary>
    public void RpcEarnFirstPokemon(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.payment_earn_first_payment_pokemon_reward>(null, onResponse);
    }

    /// <summary>
    /// 购买成长基金(训练计划)
    /// </summary>
    public void RpcBuyTrainPlan(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.general_buy_gamefund>(null, onResponse);
    }

    #endregion

    #region s2c

    /// <summary>
    /// 七日任务更新: each task sent replaces the player's task with the same tag (or joins the
    /// list), then the seven-day screens and red point are told. An update before the base info is dropped.
    /// </summary>
    private void RPCNotifyActiveTaskUpdate(Sproto.SprotoTypeBase args)
    {
        var req = args as SprotoType.s2c.task_notify_active_task_update.request;
        PlayerInfo playerInfo = InfoManager.Instance.CurPlayerInfo;
        if (playerInfo == null || !req.HasActive_task)
        {
            return;
        }

        List<SevenDayTaskInfo> taskInfos = playerInfo.SevenDayTaskInfos;
        for (int i = 0; i < req.active_task.Count; i++)
        {
            SevenDayTaskInfo info = new SevenDayTaskInfo(req.active_task[i]);
            int index = taskInfos.FindIndex((SevenDayTaskInfo t) => { return t.TaskTag == info.TaskTag; });
            if (index >= 0)
            {
                taskInfos[index] = info;
            }
            else
            {
                taskInfos.Add(info);
            }
        }

        EventDispatcher.Instance.DispatchEvent(GameEventID.UPDATE_SEVENDAY_INFO);
        if (USingleton<RedPointController>.Instance != null)
        {
            USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kNewHand);
        }
    }

    #endregion

    /// <summary>
    /// 该七日任务是否还未完成: true while the player's task with this tag (as last sent by the
    /// server) has not reached its goal, so its reward can't be claimed yet.
    /// </summary>
    public bool IsExistUnCompleteSevenDayTaskInfo(SevenDayTaskInfo info)
    {
        List<SevenDayTaskInfo> taskInfos = InfoManager.Instance.CurPlayerInfo.SevenDayTaskInfos;
        for (int i = 0; i < taskInfos.Count; i++)
        {
            if (taskInfos[i].TaskTag == info.TaskTag && taskInfos[i].CurProgress < taskInfos[i].GoalProgress)
            {
                return true;
            }
        }
        return false;
    }
}
