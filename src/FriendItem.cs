/*
 * Row in the friend list. It joins its parent ToggleGroup, so only one friend is selected at a
 * time, and selecting it opens the chat panel for that friend. It keeps a per-row invite cooldown
 * measured in real time, which is reset when the row is reused for a different player. The arrow
 * button opens the confirm popup for this friend.
 */
using SprotoType;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文件名称:FriendItem.cs
/// 摘    要: 好友列表数据条目类
/// 创建时间:2015/8/24
/// </summary>
public class FriendItem : FriendBaseItem
{
    public Toggle TglSelectItem;                          ///<是否选择该条目
    /// <summary>
    /// Minimum number of seconds between two game invites from this row.
    /// </summary>
    public float InviteFriendGap = 10f;                   ///<邀请好友的时间间隔
    private float _inviteTime;                            ///<缓存邀请时间
    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init(FriendPanel friendPanel)
    {
        base.Init(friendPanel);
        // Joining the parent ToggleGroup makes the selection exclusive among friend rows.
        ToggleGroup parent = GetComponentInParent<ToggleGroup>();
        if (null != parent)
        {
            TglSelectItem.group = parent;
        }
    }

    /// <summary>
    /// 更新该条目数据
    /// </summary>
    /// <param name="baseInfo"></param>
    public override void UpdateData(PlayerBaseInfo baseInfo)
    {
        // Computed before base.UpdateData, which replaces CurPlayerBaseInfo.
        bool samePlayer = CurPlayerBaseInfo != null && baseInfo != null && CurPlayerBaseInfo.PlayerID == baseInfo.PlayerID;
        base.UpdateData(baseInfo);
        // Backdates the last invite by one gap when a new player is shown, so the first invite is allowed straight away.
        if (!samePlayer)
        {
            _inviteTime = Time.realtimeSinceStartup - InviteFriendGap;
        }
        // This is the opposite of request rows, which hide the arrow.
        ExtraArrowGO.SetActive(true);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // The group is joined again on enable, since the row may now sit under a different parent.
        ToggleGroup parent = GetComponentInParent<ToggleGroup>();
        if (null != parent)
        {
            TglSelectItem.group = parent;
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // A disabled row is deselected so it never stays selected while hidden.
        TglSelectItem.isOn = false;
    }

    /// <summary>
    /// 初始化事件
    /// </summary>
    protected override void InitEvent()
    {
        base.InitEvent();
        TglSelectItem.onValueChanged.AddListener(OnTglSelectItemChange);
        if (ExtraArrowGO != null)
        {
            ExtraArrowGO.GetComponent<Button>().onClick.AddListener(() => {
                RelationManager.Instance.CurGlobalChatPanel.CurPopConfirmPanel.ShowInFriend(CurPlayerBaseInfo);
            });
        }
    }

    /// <summary>
    /// 检查是否可以邀请好友
    /// </summary>
    /// <returns></returns>
    public bool CheckCanInviteFriend()
    {
        // Uses realtimeSinceStartup, so the cooldown ignores timeScale. Example with a 10 s gap:
        // after an invite at 100 s, an attempt at 105 s shows the tip and returns false; at 111 s
        // it succeeds and restarts the cooldown.
        if ((Time.realtimeSinceStartup - _inviteTime) > InviteFriendGap)
        {
            _inviteTime = Time.realtimeSinceStartup;
            return true;
        }
        else
        {
            //弹出提示，没有到间隔
            UIManager.Instance.ShowDialogTips(GameMsgManager.GetMsg("friend", "friend_invite_distance_tip"));
            return false;
        }
    }

    private void OnBtnInviteFriendClick()
    {
        // The row is marked as selected even when the cooldown then blocks the invite.
        _friendPanel.SetSelectedBaseItem(this);
        if (CheckCanInviteFriend())
        {
            _friendPanel.InviteFriendToGame(CurPlayerBaseInfo);
        }
    }

    private void OnBtnDelFriendClick()
    {
        RelationManager.Instance.DelFriend(CurPlayerBaseInfo.PlayerID, CurPlayerBaseInfo.PlayerName);
    }

    #region MemberFunction
    /// <summary>
    /// 响应条目选择
    /// </summary>
    /// <param name="value"></param>
    private void OnTglSelectItemChange(bool value)
    {
        // Only the on transition reacts; the off events that the group sends to other rows are
        // ignored.
        if (value)
        {
            _friendPanel.SetSelectedBaseItem(this);
            _friendPanel.CurChatPanel.Show(CurPlayerBaseInfo);
        }
    }
    #endregion


}
