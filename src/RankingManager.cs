/*
 * Lazily created singleton for ranked-match network traffic. InitEvent registers server push
 * handlers that write into RankModel and PlayerInfo: match confirmation statuses, season info and
 * post-match rewards, plus one that opens the overtime reward panel. Each RPC* method sends a
 * single request and passes the caller's callback. RankingShopItemRequest and
 * RankingSeasonFinishRequest wrap two of them and process the response themselves. The remaining
 * helpers map scores and grades through RankGradeConfig, find the newest ranked chapter the
 * player's level unlocks, and pick entries from the player's proportion list.
 */
using UnityEngine;

/// <summary>
/// 排位赛相关的网络请求与数据处理.
/// </summary>
public class RankingManager : Manager
{
    private static RankingManager _ins;

    private bool _rankingModeActive = false;
    public RankingManager()
    {

    }

    /// <summary>
    /// Created on first access. Reset clears only the mode flag, so the same instance lives on.
    /// </summary>
    public static RankingManager Instance
    {
        get
        {
            if (_ins == null)
            {
                _ins = new RankingManager();
            }
            return _ins;
        }
    }

    public bool RankingModeActive
    {
        get
        {
            return _rankingModeActive;
        }
        set
        {
            _rankingModeActive = value;
        }
    }

    protected override void InitEvent()
    {
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.matchmaking_normal_notify_match_status>(OnGetAllMatchInfo);

        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.matchmaking_normal_require_confirm_match>(OnRequireConfirmMatch);

        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.adventure_update_season_info>(OnUpdateSeasonInfo);

        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.adventure_notify_match_reward>(OnUpdateRankRewardStatusInfo);

        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.matchmaking_normal_event_active>(OnUpdateOverTimeReward);
    }

    public void RankingStartAgree()
    {
        // Sends the confirmation with no body; a failed result is ignored and success is only
        // logged.
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.matchmaking_normal_confim_agree>(null, (rpcRsp) =>
        {
            var rsp = rpcRsp as SprotoType.c2s.matchmaking_normal_confim_agree.response;
            if (rsp.result)
            {
                DYLogger.Log("OK,Begin Loading Battle Info");
            }
        });
    }

    /// <summary>
    /// 赛季结束领奖
    /// </summary>
    public void RankingSeasonFinishRequest()
    {
        RPCEarnLastSeasonReward((rpcRsp) =>
        {
            var rsp = rpcRsp as SprotoType.c2s.adventure_earn_season_reward.response;
            if (rsp.result)
            {
                System.Collections.Generic.List<ItemInfo> itemList = new System.Collections.Generic.List<ItemInfo>();
                for (int i = 0; i < rsp.reward_item.Count; i++)
                {
                    ItemInfo itemInfo = new ItemInfo(rsp.reward_item[i]);
                    itemList.Add(itemInfo);
                }

                // Rewards are collected either way, but the settlement panel opens only if the
                // kRank system is unlocked.
                if (Singleton<RedPointModel>.Instance.IsUnLockSystem(SysType.kRank))
                {
                    UIManager.Instance.ShowUI<RankingSeasonSettlePanel>(true, itemList);
                }
            }
        });
    }

    /// <summary>
    /// 请求排位赛商店道具信息
    /// </summary>
    public void RankingShopItemRequest()
    {
        RPCGetCurRankShopInfo((rpcRsp) =>
        {
            var rsp = rpcRsp as SprotoType.c2s.adventure_fetch_shop_item.response;
            if (rsp.result)
            {
                // Replaces the whole model list with the server's, in response order;
                // RankingMallPanel sorts it afterwards.
                Singleton<RankModel>.Instance.CurRankShopInfo.Clear();
                for (int i = 0; i < rsp.shop_items.Count; i++)
                {
                    RankShopInfo info = new RankShopInfo(rsp.shop_items[i]);
                    Singleton<RankModel>.Instance.CurRankShopInfo.Add(info);
                    // Raised inside the loop, so an N-item list triggers N rebuilds and an empty
                    // list triggers none.
                    EventDispatcher.Instance.DispatchEvent((int)EGameEvent.OnRefreshShopPanel);
                }
            }
        });
    }

    /// <summary>
    /// 接受服务端发来的排位赛状态信息
    /// </summary>
    /// <param name="rpcRsp"></param>
    private void OnGetAllMatchInfo(Sproto.SprotoTypeBase rpcRsp)
    {
        SprotoType.s2c.matchmaking_normal_notify_match_status.request rsp = rpcRsp as SprotoType.s2c.matchmaking_normal_notify_match_status.request;

        // Statuses are replaced only when the push carries info; otherwise the previous list
        // stays. player_id is narrowed to int.
        if (rsp.HasInfo)
        {
            Singleton<RankModel>.Instance.MatchStatusInfos = new System.Collections.Generic.List<RankMatchStatusInfo>();

            for (int i = 0; i < rsp.info.Count; i++)
            {
                var info = rsp.info[i];
                RankMatchStatusInfo temp = new RankMatchStatusInfo((int)info.player_id, info.confirmed);
                Singleton<RankModel>.Instance.MatchStatusInfos.Add(temp);
            }
        }
    }

    private void OnRequireConfirmMatch(Sproto.SprotoTypeBase rpcRsp)
    {
    }

    /// <summary>
    /// 4倍时间到了
    /// </summary>
    /// <param name="rpcRsp"></param>
    private void OnUpdateOverTimeReward(Sproto.SprotoTypeBase rpcRsp)
    {
        Debug.LogError("已经超时！现在弹出超时奖励面板");
        SprotoType.s2c.matchmaking_normal_event_active.request req = rpcRsp as SprotoType.s2c.matchmaking_normal_event_active.request;
        // The panel is shown only when a reward is present and time remains; a zero or negative
        // remain_time shows nothing.
        if (req.HasReward && req.remain_time > 0)
        {
            RankingWaitingRewardPanel r = UIManager.Instance.GlobalCanvas.ShowRankingOverTimeRewardPanel();
            r.Show(true, req);
        }
    }

    private void OnUpdateSeasonInfo(Sproto.SprotoTypeBase rpcRsp)
    {
        var req = rpcRsp as SprotoType.s2c.adventure_update_season_info.request;
        // Without season info the previous CurRankSeasonInfo is kept, which GetMaxSeasonGrade
        // reads.
        if (req.HasSeason_info)
        {
            Singleton<RankModel>.Instance.CurRankSeasonInfo = new RankSeasonInfo(req.season_info);
        }
    }

    private void OnUpdateRankRewardStatusInfo(Sproto.SprotoTypeBase rpcRsp)
    {
        var req = rpcRsp as SprotoType.s2c.adventure_notify_match_reward.request;
        //更新排位赛比例信息
        InfoManager.Instance.CurPlayerInfo.UpdateRankProporationInfo(req.update_status);
        Singleton<RankModel>.Instance.CurRankPokeBallStatInfo = new RankPokeBallStatInfo(req.pokeball_status);
        Singleton<RankModel>.Instance.CurRankItemRewardInfo = new System.Collections.Generic.List<SystemItemInfo>();
        foreach (var info in req.reward_item)
        {
            SystemItemInfo temp = new SystemItemInfo(info);
            Singleton<RankModel>.Instance.CurRankItemRewardInfo.Add(temp);
        }
        // Raised after all model fields are set so that listeners read the new values.
        EventDispatcher.Instance.DispatchEvent(13016);
    }

    /// <summary>
    /// 支付4倍排位赛奖励
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCBuyQuadrupleScore(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.adventure_buy_proportion_count>(null, onResponse);
    }

    /// <summary>
    /// 领取首胜奖励
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCAdventureEarnFinalReward(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.adventure_earn_first_win_reward>(null, onResponse);
    }
    /// <summary>
    /// 赛季结束领奖
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCEarnLastSeasonReward(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.adventure_earn_season_reward>(null, onResponse);
    }

    /// <summary>
    /// 获取服务端预估排位赛匹配时间
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCGetPredictMatchTime(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.adventure_get_predict_match_time>(null, onResponse);
    }

    /// <summary>
    /// 获取服务端排位赛商店道具信息
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCGetCurRankShopInfo(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.adventure_fetch_shop_item>(null, onResponse);
    }

    /// <summary>
    /// 强制刷新当前竞技场商店中已购买的商品
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCForceRushCurRankShopInfo(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.adventure_force_refrash_shop_item>(null, onResponse);
    }

    /// <summary>
    /// 竞技场积分商店购买物品
    /// </summary>
    /// <param name="itemID"></param>
    /// <param name="onResponse"></param>
    public void RPCBuyRankShopItem(int itemID, RpcRspHandler onResponse)
    {
        // The only request here that carries a body; the callers pass RankShopInfo.ShopItemID as
        // the item id.
        SprotoType.c2s.adventure_buy_shop_item.request req = new SprotoType.c2s.adventure_buy_shop_item.request();
        req.item_id = itemID;

        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.adventure_buy_shop_item>(req, onResponse);
    }

    /// <summary>
    /// 通过当前分数计算检测该分数所对应排位段位等级
    /// </summary>
    public int GetCurrentGradeByScore(int score)
    {
        // Delegates directly to RankGradeConfig; the range handling lives there.
        return RankGradeConfig.Instance.GetCurrentRankGrade(score);
    }

    /// <summary>
    /// 通过排位段位等级获取对应的分数
    /// </summary>
    public int GetCurrentScoreByGrade(int grade)
    {
        return RankGradeConfig.Instance.GetCurrentRankScore(grade);
    }

    /// <summary>
    /// 返回排位赛的历史最高等级
    /// </summary>
    public int GetMaxSeasonGrade()
    {
        if (Singleton<RankModel>.Instance.CurRankSeasonInfo != null)
        {
            // With no season info received yet this returns 0.
            return (int)Singleton<RankModel>.Instance.CurRankSeasonInfo.SeasonLimitHighLevel;
        }
        return 0;
    }

    public int GetNewRankAreaUnlockedID()
    {
        // Scans chapters 1..RankChapterCount and keeps the last one whose required level is at or
        // below the player's. With chapter levels 1, 10 and 20 and player level 15 the result is
        // 2. It defaults to 1 even if none qualifies.
        int tempID = 1;
        for (int i = 0; i < BaseDataConfig.Instance.RankChapterCount; i++)
        {
            RankChapterSelectConfigData rankChapterSelectConfigData = BaseDataConfig.Instance.GetRankChapterSelectDataByTag(i + 1);

            if (rankChapterSelectConfigData.level <= InfoManager.Instance.CurPlayerInfo.GetPlayerLv())
            {
                tempID = i + 1;
            }
        }

        return tempID;
    }

    public bool HasNewRankAreaUnlocked()
    {
        int lastUnlockedID = Singleton<SiginResetManager>.Instance.GetRankingNewestUnlockedID();
        int curUnlockedID = GetNewRankAreaUnlockedID();
        Debug.Log("本地储存的已解锁等级:" + lastUnlockedID);
        Debug.Log("最新解锁等级:" + curUnlockedID);
        // Any difference counts as new, including a stored ID higher than the computed one.
        return !(lastUnlockedID == curUnlockedID);
    }

    /// <summary>
    /// 获取排位赛比例信息最高的比例值
    /// </summary>
    public RankProportionInfo GetRankProportionInfo()
    {
        // Picks the largest Proportion among entries with RemainTime above zero; on a tie the
        // earlier entry wins. For (2, 0s), (3, 60s), (4, 0s) it returns the 3 entry. If none
        // qualifies, a fresh default instance is returned.
        RankProportionInfo tempInfo = new RankProportionInfo();
        int temp = 0;
        var list = InfoManager.Instance.CurPlayerInfo.CurRankProportionInfo;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Proportion > temp && list[i].RemainTime > 0)
            {
                tempInfo = list[i];
                temp = list[i].Proportion;
            }
        }
        return tempInfo;
    }

    public RankProportionInfo GetRankProportionInfoByTag(float tag)
    {
        // Returns the first entry in list order whose Proportion is at or below tag, without
        // checking RemainTime. For tag 3 and a list of 4, 2, 3 it returns the 2 entry, so list
        // order decides the result.
        RankProportionInfo tempInfo = new RankProportionInfo();
        var list = InfoManager.Instance.CurPlayerInfo.CurRankProportionInfo;
        for (int i = 0; i < list.Count; i++)
        {
            if (tag >= list[i].Proportion)
            {
                tempInfo = list[i];
                break;
            }
        }
        return tempInfo;
    }

    public override void Reset()
    {
        base.Reset();

        // Leaves ranked mode off after a manager reset; the cached model data is not touched here.
        RankingModeActive = false;
    }
}
