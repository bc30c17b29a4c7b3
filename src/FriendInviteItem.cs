/*
 * Row for an incoming friend request. It hides the extra arrow, replaces the status label with
 * GetTimeMsg on each timed refresh, and its buttons accept or refuse the request for the shown
 * player through RelationManager RPCs.
 */
using SprotoType;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 文件名称:FriendInviteItem.cs
/// 摘    要: 好友申请数据条目类
/// 创建时间:2015/8/24
/// </summary>
public class FriendInviteItem : FriendBaseItem
{
    public Button BtnYes;                                  ///<同意好友申请
    public Button BtnNo;                                   ///<拒绝好友申请

    public override void UpdateData(PlayerBaseInfo baseInfo)
    {
        base.UpdateData(baseInfo);
        // Request rows offer no arrow action.
        if (ExtraArrowGO != null)
        {
            ExtraArrowGO.SetActive(false);
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnYes.onClick.AddListener(OnBtnYesClick);
        BtnNo.onClick.AddListener(OnBtnNoClick);
    }

    /// <summary>
    /// Overrides the online-status refresh; with GetTimeMsg as inherited, this writes an empty
    /// string.
    /// </summary>
    protected override void UpdateStatuTime()
    {
        if(null != LabelStatus)
        {
            LabelStatus.text = GetTimeMsg();
        }
    }

    private void OnBtnYesClick()
    {
        // Both buttons act on the player stored by the last UpdateData.
        RelationManager.Instance.RPCRelationAddFriendConfirm(CurPlayerBaseInfo.PlayerID);
    }

    private void OnBtnNoClick()
    {
        RelationManager.Instance.RPCRelationAddFriendRefuse(CurPlayerBaseInfo.PlayerID);
    }
}
