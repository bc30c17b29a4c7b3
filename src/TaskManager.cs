/*
 * Handles daily-task and achievement data with the server. It sends reward-claim requests and
 * reports success or failure through optional callbacks. On each daily-mission push it rebuilds
 * the player's mission list and asks the red-point controller to refresh the daily-mission marker.
 */
using System;

using Sproto;
using SprotoType;

public class TaskManager : Manager
{
    /// <summary>
    /// Lazily created singleton; the private constructor leaves Instance as the only way to get it.
    /// </summary>
    static TaskManager instance;
    private TaskManager() { }

    public static TaskManager Instance
    {
        get
        {
            if (instance == null)
                instance = new TaskManager();
            return instance;
        }
    }

    protected override void InitEvent()
    {
        // Registers the daily-mission push handler before base.InitEvent runs.
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.task_notify_daily_mission>(OnRushDailyTaskStatus);
        base.InitEvent();
    }

    /// <summary>
    /// Rs the pc system get day active chest reward.
    /// </summary>
    /// <param name="chestID">Chest I.</param>
    /// <param name="yesAction">Yes action.</param>
    /// <param name="noAction">No action.</param>
    public void RPCSystemGetDayActiveChestReward(int chestID, Action yesAction, Action noAction)
    {
        // The response's boolean result decides the callback: yesAction on true, noAction
        // otherwise. Either callback may be null.
        var request = new SprotoType.c2s.task_earn_daily_active_reward.request();
        request.active_reward_id = chestID;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.task_earn_daily_active_reward>(
            request,
            delegate (Sproto.SprotoTypeBase rpcRsp)
            {
                var rsp = rpcRsp as SprotoType.c2s.task_earn_daily_active_reward.response;
                if (rsp.result == true)
                {
                    if (yesAction != null)
                        yesAction();
                }
                else
                {
                    if (noAction != null)
                        noAction();
                }
            });
    }

    /// <summary>
    /// 领取成就奖励
    /// </summary>
    /// <param name="achieveTag">成就ID.</param>
    /// <param name="yesAction">是回调.</param>
    /// <param name="noAction">否回调.</param>
    public void RPCSystemGetAchievementReward(int achieveTag, Action yesAction, Action noAction)
    {
        // Same pattern as the daily-active chest claim, keyed by achievement tag instead of chest
        // ID.
        var request = new SprotoType.c2s.task_earn_achievement_reward.request();
        request.achievement_tag = achieveTag;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.task_earn_achievement_reward>(
            request,
            delegate (Sproto.SprotoTypeBase rpcRsp)
            {
                var rsp = rpcRsp as SprotoType.c2s.task_earn_achievement_reward.response;
                if (rsp.result == true)
                {
                    if (yesAction != null)
                        yesAction();
                }
                else
                {
                    if (noAction != null)
                        noAction();
                }
            });
    }



    #region RPC Response Process

    private void OnRushDailyTaskStatus(Sproto.SprotoTypeBase rpcReq)
    {
        var request = rpcReq as SprotoType.s2c.task_notify_daily_mission.request;

        // Each push replaces the whole mission list instead of merging into it.
        InfoManager.Instance.CurPlayerInfo.CurDailyMissionInfos.Clear();
        foreach (var v in request.daily_mission_list)
        {
            DailyMissionItemInfo item = new DailyMissionItemInfo(v);
            InfoManager.Instance.CurPlayerInfo.CurDailyMissionInfos.Add(item);
        }

        // The red-point refresh is skipped when no RedPointController instance exists.
        if (USingleton<RedPointController>.Instance != null)
        {
            USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kDailyMission);
        }
    }

    #endregion
}
