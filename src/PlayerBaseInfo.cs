/*
 * Holds a player shown in relation lists: id, name, current status and when that status began,
 * plus experience, VIP level and an unread message count. Each constructor copies from one server
 * relation message. ParsePlayerStat turns the server's status string into PlayerStatusEnum. After
 * construction, UpdateStat is the only method that changes state, and it sets status and start
 * time together; id and name can only be read from outside.
 */
using SprotoType;
using UnityEngine;

//玩家基本信息
public class PlayerBaseInfo
{
    public int UnreadMsgCount;
    //玩家ID
    protected int _playerID;
    //玩家名称
    protected string _playerName;
    //状态开始时间
    protected int _statStartTime;
    //玩家当前状态
    protected PlayerStatusEnum _playerStat;
    public int GameExp;
    public int Vip;

    public PlayerBaseInfo()
    {
    }

    /// <summary>
    /// This message carries no experience or VIP value, so GameExp and Vip stay 0.
    /// </summary>
    public PlayerBaseInfo(s2c.relation_add_new_friend.request.sync_info baseInfo)
    {
        _playerID = (int) baseInfo.player_id;
        _playerName = baseInfo.player_name;
        _statStartTime = (int) baseInfo.status_start_time;
        _playerStat = ParsePlayerStat(baseInfo.status);
    }

    public PlayerBaseInfo(s2c.relation_friend_req_info baseInfo)
    {
        _playerID = (int) baseInfo.player_id;
        _playerName = baseInfo.player_name;
        _statStartTime = (int) baseInfo.status_start_time;
        // The friend request message's status is not parsed, so the status is always Unknow for
        // players built here.
        _playerStat = PlayerStatusEnum.Unknow;
        GameExp = (int) baseInfo.game_exp;

        Vip =(int)baseInfo.vip;
    }

    public PlayerBaseInfo(s2c.relation_init_friend_info.request.relation_friend_detail_info baseInfo)
    {
        _playerID = (int) baseInfo.player_id;
        _playerName = baseInfo.player_name;
        _statStartTime = (int) baseInfo.status_start_time;
        _playerStat = ParsePlayerStat(baseInfo.status);
        GameExp = (int) baseInfo.game_exp;

        Vip =(int)baseInfo.vip;
    }

    public PlayerBaseInfo(s2c.relation_update_player_friend_status.request.sync_info baseInfo)
    {
        _playerID = (int) baseInfo.player_id;
        _playerName = baseInfo.player_name;
        _statStartTime = (int) baseInfo.status_start_time;
        _playerStat = ParsePlayerStat(baseInfo.status);
        GameExp = (int) baseInfo.game_exp;
        Vip = (int)baseInfo.vip;
    }

    //玩家ID
    public int PlayerID
    {
        get { return _playerID; }
    }

    //玩家名称
    public string PlayerName
    {
        get { return _playerName; }
    }

    //状态开始时间
    public int StatusStartTime
    {
        get { return _statStartTime; }
    }

    //玩家当前状态
    public PlayerStatusEnum PlayerStatus
    {
        get { return _playerStat; }
    }

    /// <summary>
    /// Status and start time are set in the same call so the start time always belongs to the new
    /// status.
    /// </summary>
    public void UpdateStat(string stat, int statStartTime)
    {
        _playerStat = ParsePlayerStat(stat);
        _statStartTime = statStartTime;
    }

    protected PlayerStatusEnum ParsePlayerStat(string stat)
    {
        PlayerStatusEnum pStat = PlayerStatusEnum.Unknow;
        // Matching is exact and case-sensitive: "Online" or any other unlisted string, including
        // null, leaves Unknow.
        switch (stat)
        {
            case "afk":
                pStat = PlayerStatusEnum.Afk;
                break;
            case "online":
                pStat = PlayerStatusEnum.Online;
                break;
            case "preparing":
                pStat = PlayerStatusEnum.Preparing;
                break;
            case "playing":
                pStat = PlayerStatusEnum.Playing;
                break;
        }
        return pStat;
    }
}
