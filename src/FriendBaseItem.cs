/*
 * Base row for player entries in the friend relation panels. UpdateData stores the player info and
 * fills in the name, the level computed from experience, the VIP badge, a localized online status
 * and the player ID; the optional widgets are skipped when unassigned. Update counts elapsed time
 * and calls the virtual UpdateStatuTime once the counter passes UpdateStatuTimeGap, which
 * subclasses override to refresh their status text. Init must run first so subclasses have the
 * owning FriendPanel.
 */
using SprotoType;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文件名称:FriendBaseItem.cs
/// 摘    要: 好友基本数据条目类，用于展示在好友关系面板上的玩家数据条目
///                                           （好友列表，猜拳列表，平台邀请列表，黑名单）
/// 创建时间:2015/8/24
/// </summary>
public class FriendBaseItem : BaseUI
{
    public Image ImageHeadIcon;             ///<头像
    public Text TextPlayerName;             ///<玩家名字
    public Text TextPlayerLv;               ///<玩家等级
    public Text TextMaxRankScore;           ///<玩家最大段位分数
    public GameObject VipGo;                ///<Vip图片
    public GameObject ExtraArrowGO;         ///<额外组件游戏节点，目前用于点击箭头
    public  Text LabelStatus;               ///<状态标签
    public Text TextPlayerID;               ///<玩家ID

    /// <summary>
    /// Seconds between status refreshes done by Update.
    /// </summary>
    public float UpdateStatuTimeGap = 1f;   ///<更新上线状态间隙

    public PlayerBaseInfo CurPlayerBaseInfo
    {
        get { return _playerBaseInfo; }
    }                               //玩家信息
    /// <summary>
    /// The RectTransform is fetched once on first access and then cached.
    /// </summary>
    public RectTransform Trans                                      //缓存自己的Transform
    {
        get
        {
            if (null == _trans)
            {
                _trans = GetComponent<RectTransform>();
            }
            return _trans;
        }
    }
    
    private PlayerBaseInfo _playerBaseInfo;                         //玩家信息
    private float _cacheStatuTimeCount;                             //缓存状态更新时间间隔的计数器
    private RectTransform _trans;                                   //缓存自己的Transform
    /// <summary>
    /// Set by Init; subclasses use it to call back into the relation panel.
    /// </summary>
    protected FriendPanel _friendPanel;                                 /// <summary>关系面板</summary>

    /// <summary>
    /// 初始化玩家条目
    /// </summary>
    public virtual void Init(FriendPanel friendPanel)
    {
        _friendPanel = friendPanel;
    }

    /// <summary>
    /// 更新该条目数据
    /// </summary>
    /// <param name="baseInfo"></param>
    public virtual void UpdateData(PlayerBaseInfo baseInfo)
    {
        _playerBaseInfo = baseInfo;
        // Setting the counter to the gap means the check in Update (strictly greater) passes on
        // the second frame after an update, so the status refreshes almost at once instead of a
        // full gap later.
        _cacheStatuTimeCount = UpdateStatuTimeGap;
        TextPlayerName.text = baseInfo.PlayerName;
        // The level is derived from total experience through the level config, not read from the
        // info.
        TextPlayerLv.text = PlayerLevelConfig.Instance.GetCurrentPlayerLevel(baseInfo.GameExp).ToString();
        if (TextMaxRankScore != null)
        {
            //暂时不展示 策划屏蔽
            TextMaxRankScore.text = 0.ToString();
        }
        if (VipGo != null)
        {
            VipGo.SetActive(baseInfo.Vip > 0);
        }
        if (null != LabelStatus)
        {
            string statusStr = string.Empty;
            // Any status other than these three leaves the label's previous text in place.
            switch (baseInfo.PlayerStatus)
            {
                case PlayerStatusEnum.Afk:
                    statusStr = "status_outline";
                    break;
                case PlayerStatusEnum.Online:
                    statusStr = "status_online";
                    break;
                case PlayerStatusEnum.Playing:
                    statusStr = "status_playing";
                    break;
            }
            if (!string.IsNullOrEmpty(statusStr))
            {
                LabelStatus.text = GameMsgManager.GetMsg("friend", statusStr);
            }
        }
        if (null != TextPlayerID)
        {
            TextPlayerID.text = baseInfo.PlayerID.ToString();
        }
    }

    /// <summary>
    /// 更新玩家状态
    /// </summary>
    protected virtual void UpdateStatuTime()
    {
        // The base version only returns when no player is set; subclasses put the real refresh
        // here.
        if (_playerBaseInfo == null)
        {
            return;
        }
    }

    /// <summary>
    /// 刷新未读聊天信息
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public object OnUpdateUnreadStatus(string msg, params object[] args)
    {
        // Always returns null without doing anything.
        return null;
    }

    /// <summary>
    /// 获取刷新时间差消息
    /// </summary>
    /// <returns>返回时间间隔字符串</returns>
    protected virtual string GetTimeMsg()
    {
        // The base version returns an empty string.
        string showTimeString = string.Empty;
        return showTimeString;
    }

    protected virtual void Update()
    {
        // Example with a gap of 1: after the counter passes 1, UpdateStatuTime runs, the counter
        // resets to 0, and the time accumulates again frame by frame.
        if (_cacheStatuTimeCount > UpdateStatuTimeGap)
        {
            UpdateStatuTime();
            _cacheStatuTimeCount = 0;
        }
        _cacheStatuTimeCount += Time.deltaTime;
    }
}
