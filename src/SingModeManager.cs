/*
 * Holds the single-player state: an active flag, league, badge and level tags, and a badge value.
 * It also totals stars from the player's mission and beginner records against the league
 * configuration, and wraps the mode's client-to-server requests. The star methods build on each
 * other: GetBadgeStarNum sums one badge, GetLegStarCounts sums the badges of one league, and
 * GetAllStarNum sums all leagues. Two server notifications registered in InitEvent write completed
 * ranks into the current player info, which the star methods read.
 */
using UnityEngine;
using System.Collections.Generic;
using SprotoType;

public class SingModeManager : Manager
{
    private static SingModeManager _ins;
    public SingleModePanel SingPanel;

    //是否已进入单人模式
    private bool _singleModeActive;
    //战役
    private int _battleLegueTag;
    //徽章
    private int _battleBadgesTag;
    //关卡
    private int _battleLevelTag;

    //激活商城点击的徽章显示
    private int _cacheUnlockBadge;

    public static SingModeManager Ins
    {
        get
        {
            // Created on first access, with no locking.
            if (_ins == null)
                _ins = new SingModeManager();
            return _ins;
        }
    }

    public bool SingleModeActive
    {
        get { return this._singleModeActive; }
        set { this._singleModeActive = value; }
    }

    public int BattleLegueTag
    {
        get { return this._battleLegueTag; }
        set { this._battleLegueTag = value; }
    }

    public int BattleBadgesTag
    {
        get { return this._battleBadgesTag; }
        set { this._battleBadgesTag = value; }
    }

    public int BattleLevelTag
    {
        get { return this._battleLevelTag; }
        set { this._battleLevelTag = value; }
    }

    public int CacheUnlockBadge
    {
        get { return this._cacheUnlockBadge; }
        set { this._cacheUnlockBadge = value; }
    }

    public void ResetRecoData()
    {
        // Clears the three tags through the singleton and leaves the active flag and
        // CacheUnlockBadge unchanged.
        Ins.BattleLegueTag = 0;
        Ins.BattleBadgesTag = 0;
        Ins.BattleLevelTag = 0;
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        // Until these handlers are registered, completion notices from the server don't reach the
        // player info.
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.mission_notify_complete_rank>(RPCNotifyCompleteRank);
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.beginner_notify_complete_rank>(RPCNotifyBeginnerCompleteRank);
    }

    /// <summary>
    /// 获取某徽章关已通关的徽章数
    /// </summary>
    public int GetSingleCompleteRank(SigLegueInfo.BadgeInfo info, int rank)
    {
        // For the badge's missions, counts the records whose rank equals rank exactly; a mission
        // with several matching records counts once per record. A null badge gives 0. Example:
        // missions 11, 12 and 13, with records 11 at rank 3 and 13 at rank 3, give 2 for rank 3.
        int num = 0;
        if (info != null)
        {
            for (int i = 0; i < info.Missions.Count; i++)
            {
                for (int j = 0; j < InfoManager.Instance.CurPlayerInfo.MissionRecodeInfo.Count; j++)
                {
                    MissionRecodeInfo recodeInfo = InfoManager.Instance.CurPlayerInfo.MissionRecodeInfo[j];
                    if (recodeInfo.LevelTag == info.Missions[i] && recodeInfo.CompleteRank == rank)
                    {
                        num++;
                    }
                }
            }
        }
        return num;
    }

    /// <summary>
    /// 通过tag获取MissionRecodeInfo 
    /// </summary>
    public MissionRecodeInfo GetMissReInfoByTag(int tag)
    {
        // Linear scan that returns the first record with this level tag, or null.
        MissionRecodeInfo info = null;

        for (int i = 0; i < InfoManager.Instance.CurPlayerInfo.MissionRecodeInfo.Count; i++)
        {
            if (InfoManager.Instance.CurPlayerInfo.MissionRecodeInfo[i].LevelTag == tag)
            {
                return InfoManager.Instance.CurPlayerInfo.MissionRecodeInfo[i];
            }
        }

        return info;
    }

    public BeginnerRecodeInfo GetBeginReInfoByTag(int begTag)
    {
        // Same scan over the beginner records: the first match, or null.
        BeginnerRecodeInfo info = null;

        for (int i = 0; i < InfoManager.Instance.CurPlayerInfo.BeginnerRecodeInfo.Count; i++)
        {
            if (InfoManager.Instance.CurPlayerInfo.BeginnerRecodeInfo[i].BeginnerTag == begTag)
            {
                return InfoManager.Instance.CurPlayerInfo.BeginnerRecodeInfo[i];
            }
        }

        return info;
    }

    /// <summary>
    /// 一个徽章的总星星数
    /// isTotal == true 获取总数
    /// isTotal ==false 获取已得数
    /// </summary>
    public int GetBadgeStarNum(int legTag, int badgeTag, bool isTotal = false)
    {
        // The total counts three per mission. The earned count adds each mission's CompleteRank,
        // and a mission with no record adds 0. Example: four missions with ranks 3 and 2 recorded
        // for two of them give a total of 12 and 5 earned. An unknown league or badge tag gives 0.
        int num = 0;

        SigLegueInfo legInfo = SigMLegueConfig.Ins.GetSigLegueInfoByTag(legTag);
        if (legInfo != null)
        {
            SigLegueInfo.BadgeInfo badInfo = legInfo.GetBdgeInfoByBadgeTag(badgeTag);
            if (badInfo != null)
            {
                if (isTotal)
                {
                    num = badInfo.Missions.Count * 3;
                }
                else
                {
                    for (int i = 0; i < badInfo.Missions.Count; i++)
                    {
                        MissionRecodeInfo info = GetMissReInfoByTag(badInfo.Missions[i]);
                        if (info != null)
                        {
                            num +=info.CompleteRank;
                        }
                    }
                }
            }
        }

        return num;
    }

    /// <summary>
    /// 获取星星数
    /// 0  已得星星数
    /// 1  总星星数
    /// </summary>
    public List<int> GetLegStarCounts(int legTag)
    {
        // Index 0 of the result holds the stars earned and index 1 the total, each summed over
        // every badge of the league.
        List<int> info = new List<int>();

        int totalNum = 0;
        int num = 0;
        SigLegueInfo leg = SigMLegueConfig.Ins.GetSigLegueInfoByTag(legTag);
        if (leg != null)
        {
            for (int i = 0; i < leg.BadgeList.Count; i++)
            {
                totalNum += Ins.GetBadgeStarNum(legTag, leg.BadgeList[i].BadgeTag, true);
                num += Ins.GetBadgeStarNum(legTag, leg.BadgeList[i].BadgeTag, false);
            }
        }

        //新手引导
        List<SigNewPlayerInfo> newPlaInfoList = SigNewPlaConfig.Ins.GetAllSigNewPlayerInfos();
        // The beginner total counts one per stage, while the earned value adds each stage's
        // CompleteRank. Both are computed for every league but added only when the tag is 101.
        int totalNewNum = newPlaInfoList.Count;
        int newNum = 0;
        for (int i = 0; i < newPlaInfoList.Count; i++)
        {
            BeginnerRecodeInfo beInfo = Ins.GetBeginReInfoByTag(newPlaInfoList[i].BeginnerTag);
            if (beInfo != null)
            {
                newNum += beInfo.CompleteRank;
            }
        }

        // Example: two badges of four missions each give a total of 24, and with five beginner
        // stages this league reports 29.
        if (legTag == 101)
        {
            totalNum += totalNewNum;
            num += newNum;
        }

        info.Add(num);
        info.Add(totalNum);

        return info;
    }

    /// <summary>
    /// 所有已得星星数
    /// </summary>
    public int GetAllStarNum()
    {
        // Adds index 0 of GetLegStarCounts for each configured league, so beginner stars are
        // counted once, through league 101 when it is configured.
        int num = 0;
        List<SigLegueInfo> legInfoList = SigMLegueConfig.Ins.GetAllLegInfos();
        for (int i = 0; i < legInfoList.Count; i++)
        {
            List<int> temp = GetLegStarCounts(legInfoList[i].LegueTag);
            num += temp[0];
        }
        return num;
    }



    #region 单机模式 

    //开始单机游戏
    public void RPCMissionStartSoloGame(int level, List<int> pokeList, RpcRspHandler onResponse)
    {
        // pokeList goes through Util.ConvertList before sending; the reply reaches the caller
        // through onResponse.
        SprotoType.c2s.mission_start_solo_game.request request = new SprotoType.c2s.mission_start_solo_game.request();
        request.level = level;
        request.pokemon_list = Util.ConvertList(pokeList, true);
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.mission_start_solo_game>(request, onResponse);
    }

    //领取通关资源     = 通关资源+3倍资源
    public void RPCEardMissonClearReward(int level, RpcRspHandler onResponse)
    {
        // Each reward request carries only the level, and the reply reaches the caller through
        // onResponse.
        SprotoType.c2s.mission_earn_mission_clear_reward.request request = new SprotoType.c2s.mission_earn_mission_clear_reward.request();
        request.level = level;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.mission_earn_mission_clear_reward>(request, onResponse);
    }

    //领取单次战斗奖励
    public void RPCEardMissionNormalReward(int level, RpcRspHandler onResponse)
    {
        SprotoType.c2s.mission_earn_mission_normal_reward.request request = new SprotoType.c2s.mission_earn_mission_normal_reward.request();
        request.level = level;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.mission_earn_mission_normal_reward>(request, onResponse);
    }

    //领取关卡三倍奖励
    public void RPCEardMissionPrefectReward(int level,RpcRspHandler onResponse)
    {
        SprotoType.c2s.mission_earn_mission_prefect_reward.request request = new SprotoType.c2s.mission_earn_mission_prefect_reward.request();
        request.level = level;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.mission_earn_mission_prefect_reward>(request, onResponse);
    }

    //解锁战役
    public void RPCUnlockMissionLegue(int legueTag, RpcRspHandler onResponse)
    {
        // Sends only the league tag and changes no local state; any follow-up belongs to the
        // response handler.
        SprotoType.c2s.mission_unlock_mission_legue.request request = new SprotoType.c2s.mission_unlock_mission_legue.request();
        request.legue_tag = legueTag;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.mission_unlock_mission_legue>(request, onResponse);
    }

    //开始新手引导
    public void RPCBeginnerStartSoloGame(int begaTag,RpcRspHandler onResponse)
    {
        SprotoType.c2s.beginner_start_solo_game.request request = new SprotoType.c2s.beginner_start_solo_game.request();
        request.beginner_tag = begaTag;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.beginner_start_solo_game>(request, onResponse);
    }

    //领取新手引导通关奖励
    public void RPCBeginnerEardClearReward(int begaTag,RpcRspHandler onResponse)
    {
        SprotoType.c2s.beginner_earn_clear_reward.request request = new SprotoType.c2s.beginner_earn_clear_reward.request();
        request.beginner_tag = begaTag;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.beginner_earn_clear_reward>(request, onResponse);
    }

    //通知已通关
    void RPCNotifyCompleteRank(Sproto.SprotoTypeBase args)  
    {
        // Server push: the args are cast to the request type, and its level tag and rank, narrowed
        // to int, are passed to the current player info.
        SprotoType.s2c.mission_notify_complete_rank.request request = args as SprotoType.s2c.mission_notify_complete_rank.request;
        InfoManager.Instance.CurPlayerInfo.NotifyComoleteRank((int)request.level_tag,(int)request.rank);
    }

    //通知新手关卡已通关
    void RPCNotifyBeginnerCompleteRank(Sproto.SprotoTypeBase args)
    {
        // Same as the mission notice, but for beginner stages.
        SprotoType.s2c.beginner_notify_complete_rank.request requet = args as SprotoType.s2c.beginner_notify_complete_rank.request;
        InfoManager.Instance.CurPlayerInfo.NotifyNewCompleteRank((int)requet.beginner_level_tag,(int)requet.rank);
    }
    #endregion

    public override void Reset()
    {
        // Only the active flag is cleared. The tags and CacheUnlockBadge keep their values until
        // ResetRecoData or the setters change them.
        base.Reset();
        this.SingleModeActive = false;

    }
}
