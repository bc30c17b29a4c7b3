/*
 * Singleton holding the state of one exploration run: map identity, elimination-event counts,
 * power, vigor, score, reward counters, mode flags, and lists of event, portal, power-reward and
 * mission info copied from an AdventureGameInfo. Init starts a fresh run, and ReInit restores a
 * run after reconnecting with the current energy, strength, score and player position. Both call
 * ClearData first, so the lists are emptied before they are filled again. HasStorageInfoKey and
 * HasPvPGameMode compare curMapIndex with the record kept by SiginResetManager. ExploreCoords is a
 * plain pair of grid integers.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class ExploreModel : Singleton<ExploreModel>
{
    /// <summary>
    /// -1 means no map is loaded; ClearData restores it, and both properties below compare it with
    /// the saved map ID.
    /// </summary>
    private int curMapIndex = -1;
    private List<ExploreCoords> barrierCoords = new List<ExploreCoords>(); //障碍物坐标(地图上必须可见障碍物才会在这个队列里)
    private List<ExploreCoords> tempRandomChestCoords = new List<ExploreCoords>();
    private List<ExploreCoords> randomChestCoords = new List<ExploreCoords>(); //随机宝箱坐标

    private ExploreCoords originSpawn; //玩家原始刷新点-绝对左上角
    private Vector3 originPos; //所有格子的中心点
    private ExploreCoords leftBattleCoords; //初始化战斗站位坐标

    private int totalRow; //实际总行数
    private int totalLines; //实际总列数

    private int curMapTag = 0; //关卡唯一ID
    private int curMapSceneID = 0; //关卡的场景ID
    /// <summary>
    /// Loaded from curRandomRewardNum; any value above 0 makes HasPvPGameMode return true.
    /// </summary>
    private int matchedNum = 0; //当前获得消除是第几次
    private int totalMatchNum = 0; //最大X次消除事件

    private int power = 0; //当前获得能量
    private int maxPower = 0; //最大能量

    private int originVigor = 0; //初始体力
    private int vigor = 0; //当前体力
    /// <summary>
    /// Init sets this to maxStrength, ReInit to curStrength.
    /// </summary>
    private int lastVigor = 0;//进副本前体力

    private int lastEventID = 0; //记录最近触发的事件ID

    private List<AdventureEventInfo> curEventInfo = new List<AdventureEventInfo>(); //当前存储的事件信息
    private List<AdventurePortalInfo> curPortalInfo = new List<AdventurePortalInfo>(); //传送点信息
    private List<AdventurePowerRewardInfo> curRewardInfo = new List<AdventurePowerRewardInfo>(); //奖励信息
    private List<AdventureMissionInfo> curMissionInfo = new List<AdventureMissionInfo>(); //成就信息

    private List<SystemItemInfo> curMatchRewardInfo = new List<SystemItemInfo>(); //当前执行中的随机事件整轮奖励信息

    /// <summary>  -- 记录游戏得分  </summary>
    private int score;

    /// <summary>  -- 记录当前获得的奖励次数  </summary>
    private int curActRewardCount = 0;

    /// <summary> 记录事件奖励发出次数  </summary>
    private int curEventRewardCount = 0;

    /// <summary> 记录驿站发出的奖励次数 </summary>
    private int curEventExRewardCount = 0;

    /// <summary>  -- 是中途退出的  </summary>
    private bool isStepOut = false;

    /// <summary> -- 是否从战斗返回 </summary>
    private bool isBackFromBattle = false;

    /// <summary> -- 是中途重连 </summary>
    private bool isReconnected = false;

    /// <summary>  -- 是否是第一次进入探险成就  </summary>
    private bool isFirstGoToAdventure = true;

    /// <summary>  -- 是否是游戏初始化状态  </summary>
    private bool isNotExploreMode = true;

    /// <summary>  -- 记录上一次的对局输赢情况  </summary>
    private bool lastWin = false;

    /// <summary>  -- PvE累加BUFF活动是否激活 </summary>
    private bool extraEventConstActive;

    //断线重连存储的真实坐标
    private Vector3 realTimePos = Vector3.zero;

    //阻挡视野的障碍物
    public List<ExploreCoords> BarrierCoords { get { return barrierCoords; } }
    //随机宝箱
    public List<ExploreCoords> RandomChestCoords { get { return randomChestCoords; } }
    public ExploreCoords OriginSpawn { get { return originSpawn; } }

    public Vector3 GridOriginPos { get { return originPos; } set { originPos = value; } }
    public ExploreCoords LeftBattleCoords { get { return leftBattleCoords; } set { leftBattleCoords = value; } }

    public int TotalRows { get { return totalRow; } }
    public int TotalLines { get { return totalLines; } }
    public int CurMapIndex { get { return curMapIndex; } }
    public int CurMapTag { get { return curMapTag; } set { curMapTag = value; } }
    public int CurMapSceneID { get { return curMapSceneID; } }

    public int MatchCount { get { return matchedNum; }  set { matchedNum = value; } }
    public int TotalMatchCount { get { return totalMatchNum; } }

    public int CurPower { get { return power; } set { power = value; } }
    public int MaxPower { get { return maxPower; } }

    public int OriginVigor { get { return originVigor; } set { originVigor = value; } }
    public int CurVigor { get { return vigor; } set { vigor = value; } }
    public int LastVigor { get { return lastVigor; } set { lastVigor = value; } }

    public int LastEventID { get { return lastEventID; } set { lastEventID = value; } }

    public List<AdventureEventInfo> CurEventInfos { get { return curEventInfo; } }

    public List<AdventurePortalInfo> CurPortalInfos { get { return curPortalInfo; } }

    public List<AdventurePowerRewardInfo> CurRewardInfos { get { return curRewardInfo; } }

    public List<AdventureMissionInfo> CurMissionInfos { get { return curMissionInfo; } }

    public List<SystemItemInfo> CurMatchRewardInfos { get { return curMatchRewardInfo; } }

    public int Score { get { return score; } set { score = value; } }
    public int CurBuffRewardCount { get { return curActRewardCount; } set { curActRewardCount = value; } }
    public int CurEventRewardTime { get { return curEventRewardCount; } set { curEventRewardCount = value; } }
    public int CurEventExRewardTime { get { return curEventExRewardCount; } set { curEventExRewardCount = value; } }

    public bool IsFirstGoToAdventure { get { return isFirstGoToAdventure; } set { isFirstGoToAdventure = value; } }
    public bool IsStepOut { get { return isStepOut; } set { isStepOut = value; } }
    public bool IsBackFromBattle { get { return isBackFromBattle; } set { isBackFromBattle = value; } }
    public bool IsReconnected { get { return isReconnected; } set { isReconnected = value; } }
    public bool IsNotExploreMode { get { return isNotExploreMode; } set { isNotExploreMode = value; } }
    public bool IsLastPVEWin { get { return lastWin; } set { lastWin = value; } }
    public bool IsExtraEventActive { get { return extraEventConstActive; } set { extraEventConstActive = value; } }
    public Vector3 RealTimePos { get { return realTimePos; } set { realTimePos = value; } }

    public AdventureCompleteStatInfo CurCompleteStatInfo = new AdventureCompleteStatInfo();
    public AdventureMatchStatInfo CurMatchStatInfo = new AdventureMatchStatInfo();
    /// <summary>
    /// 重链如果有关卡ID则返回真
    /// </summary>
    public bool HasStorageInfoKey 
    {
        get 
        {
            // A local record counts only if its map ID equals curMapIndex and its saved position
            // does not truncate to 100 on all three axes. For example, a saved position of (100.7,
            // 100.2, 100.9) casts to (100, 100, 100) and yields false even when the map matches.
            int siginMapID = SiginResetManager.Instance.GetAdventureMapID();
            Vector3 siginRTPos = SiginResetManager.Instance.GetAdventureRTPos();
            bool equalVec = (int)siginRTPos.x == 100 && (int)siginRTPos.y == 100 && (int)siginRTPos.z == 100;
            if (curMapIndex != siginMapID || equalVec)
            {
                DYLogger.Log("本地没有记录");
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 本地记录为PVP或已有配对就判定为PVP，否则为PVE
    /// </summary>
    public bool HasPvPGameMode
    {
        get
        {
            int siginMapID = SiginResetManager.Instance.GetAdventureMapID();
            bool siginGameMode =  SiginResetManager.Instance.GetAdventureGameModePvP();
            // Because && binds tighter than ||, this is PvP when the saved map matches and the
            // saved mode is PvP, or when matchedNum is above 0. For example, matchedNum = 1 gives
            // PvP whatever the local record holds.
            if (siginMapID == curMapIndex && siginGameMode || matchedNum > 0)
                DYLogger.Log("当前为PVP模式");
            else
                DYLogger.Log("当前为PVE模式");
            return (siginMapID == curMapIndex && siginGameMode || matchedNum > 0) ;
        }
    }

    /// <summary>
    /// Starts a new run: the energy, score and last event are zeroed, and vigor, its original value
    /// and the pre-run value all start at maxStrength. ClearData does not reset score, the event
    /// reward counters, extraEventConstActive, realTimePos or the coordinate lists, so Init zeroes
    /// score itself.
    /// </summary>
    public void Init(AdventureGameInfo gameInfo) 
    {
        ClearData();
        matchedNum = gameInfo.curRandomRewardNum;
        totalMatchNum = gameInfo.randomRewardNum;
        power = 0;
        score = 0;
        lastEventID = 0;
        maxPower = gameInfo.maxEnergy;
        originVigor = gameInfo.maxStrength;
        vigor = gameInfo.maxStrength;
        lastVigor = gameInfo.maxStrength;
        // Resolved through the map config; an unknown tag gives scene ID 0.
        curMapSceneID = GetMapSceneIDByTag(gameInfo.mapTag);
        curMapTag = gameInfo.mapTag;
        curMapIndex = gameInfo.mapID;
        // curActRewardCount starts at 0 after ClearData and counts earned power rewards. For
        // example, three rewards with two marked isEarned leave it at 2.
        gameInfo.powerRewardInfo.ForEach((info)=> { 
            curRewardInfo.Add(info);
            if (info.isEarned)
                curActRewardCount++;
        });
        gameInfo.eventInfo.ForEach((info) =>{ curEventInfo.Add(info); });
        gameInfo.portalInfo.ForEach((info) => { curPortalInfo.Add(info); });
        gameInfo.missionInfo.ForEach((info) => { curMissionInfo.Add(info); });
        // Marks that the game is now in explore mode; ClearData sets it back to true.
        isNotExploreMode = false;
        lastWin = false;
    }

    public void ClearData()
    {
        matchedNum = 0;
        totalMatchNum = 0;
        power = 0;
        maxPower = 0;
        originVigor = 0;
        vigor = 0;
        lastVigor = 0;
        curMapIndex = -1;
        curMapTag = 0;
        curMapSceneID = 0;
        curActRewardCount = 0;
        lastEventID = 0;
        isStepOut = false;
        isReconnected = false;
        isBackFromBattle = false;
        lastWin = false;
        isNotExploreMode = true;
        isFirstGoToAdventure = true;
        curEventInfo.Clear();
        curRewardInfo.Clear();
        curPortalInfo.Clear();
        curMissionInfo.Clear();
        curMatchRewardInfo.Clear();
    }

    /// <summary>
    /// Restores a run after reconnecting, taking the current energy, strength and score from the
    /// server rather than starting them fresh. It also restores the buff flag and the player's
    /// world position.
    /// </summary>
    public void ReInit(AdventureGameInfo gameInfo)
    {
        ClearData();//先初始化一遍数据
        ExploreTeamModel.Instance.GetLocalTeamData();
        matchedNum = gameInfo.curRandomRewardNum;
        totalMatchNum = gameInfo.randomRewardNum;
        power = gameInfo.curEnergy;
        maxPower = gameInfo.maxEnergy;
        originVigor = gameInfo.maxStrength;
        vigor = gameInfo.curStrength;
        lastVigor = gameInfo.curStrength;
        score = gameInfo.score;
        curMapIndex = gameInfo.mapID;
        curMapTag = gameInfo.mapTag;
        curMapSceneID = GetMapSceneIDByTag(gameInfo.mapTag);
        // Only ReInit assigns this flag; ClearData leaves it as it was.
        extraEventConstActive = gameInfo.extraEventConstActive;
        // A missing coordinate string becomes 0; a string that cannot be parsed makes float.Parse
        // throw, and parsing uses the invariant culture.
        float rtPosx = float.Parse(string.IsNullOrEmpty(gameInfo.playerPosX) ? "0" : gameInfo.playerPosX, CultureInfo.InvariantCulture);
        float rtPosy = float.Parse(string.IsNullOrEmpty(gameInfo.playerPosY) ? "0" : gameInfo.playerPosY, CultureInfo.InvariantCulture);
        float rtPosz = float.Parse(string.IsNullOrEmpty(gameInfo.playerPosZ) ? "0" : gameInfo.playerPosZ, CultureInfo.InvariantCulture);
        // Stored for restoring the player's position; RealTimePos exposes it.
        realTimePos = new Vector3(rtPosx, rtPosy, rtPosz);
        isReconnected = true;
        isNotExploreMode = false;
        // A restored run is marked as reconnected and in explore mode, and not as the first entry.
        isFirstGoToAdventure = false;
        gameInfo.powerRewardInfo.ForEach((info)=> {
            curRewardInfo.Add(info);
            if (info.isEarned)
                curActRewardCount++;
        });
        gameInfo.eventInfo.ForEach((info) => { curEventInfo.Add(info); });
        gameInfo.portalInfo.ForEach((info) => { curPortalInfo.Add(info); });
        gameInfo.missionInfo.ForEach((info) => { curMissionInfo.Add(info); });
        // Writes the recounted earned-reward total into the local record.
        SiginResetManager.Instance.SaveAdventureEffectIndex(curActRewardCount);
    }

    /// <summary>
    /// Returns the config's SceneID for the tag, or logs and returns 0 when no level config exists.
    /// </summary>
    public int GetMapSceneIDByTag(int mapTag)
    {
        MapLevelConfigData levelConfig = ExploreMapConfig.Instance.GetMapLevelConfigDataByTag(mapTag);
        if (levelConfig == null)
        {
            DYLogger.Log("无法查找到该关卡对应ID.检查地图Tag是否存在");
            return 0;
        }
        return levelConfig.SceneID;
    }
}

/// <summary>
/// Being a class with no Equals override, two instances with the same x and y compare unequal in
/// List lookups such as Contains.
/// </summary>
public class ExploreCoords 
{
    public int x;
    public int y;

    public ExploreCoords()
    {
        x = 0;
        y = 0;
    }

    public ExploreCoords(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}
