/*
 * Row shown while an invite sent to a player is waiting for an answer. Updating it writes a
 * waiting message, marks the invite as pending in RelationManager and refreshes the friend list.
 * Cancelling sends the cancel RPC and destroys the row, and OnDestroy clears the pending flag.
 */
using SprotoType;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 文件名称:FriendCanceInviteItem.cs
/// 摘    要: 取消邀请猜拳条目
/// 创建时间:2015/8/11
/// </summary>
public class FriendCanceInviteItem : BaseUI
{
    public Text TextWaitResponse;        ///<等待响应文本
    public Button BtnCancel;             ///<取消按钮

    private FriendPanel _friendPanel;    ///<好友界面

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="panel"></param>
    public void Init(FriendPanel panel)
    {
        _friendPanel = panel;
    }

    protected override void InitEvent()
    {
        BtnCancel.onClick.AddListener(OnBtnCancel);
        base.InitEvent();
    }

    public void UpdateItem(PlayerBaseInfo info)
    {
        // Friends get a message that includes their name; other players get a general one.
        if (RelationManager.Instance.IsFriendInList(info.PlayerID))
        {
            TextWaitResponse.text = GameMsgManager.GetMsg("friend", "friend_invite_waiting_desc1", info.PlayerName);
        }
        else
        {
            TextWaitResponse.text = GameMsgManager.GetMsg("friend", "friend_invite_waiting_desc2");
        }
            
        // The flag is set before the list refresh so the list reflects the pending invite.
        RelationManager.Instance.SetInviteSta(true,info.PlayerID);
        _friendPanel.UpdateFriendListContent();
    }

    public void DesItem()
    {
        // The list refreshes before DestroyUI, and the invite flag stays set until OnDestroy runs.
        _friendPanel.UpdateFriendListContent();
        DestroyUI();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Clears the pending invite, with 0 as the player ID.
        RelationManager.Instance.SetInviteSta(false, 0 );
    }

    void OnBtnCancel()
    {
        RelationManager.Instance.RPCRelationInvateJoinReqCancel();
        DesItem();
    }


}
