/*
 * Shows the player's friend list and incoming friend requests as two tabs, and handles player
 * search, copying the player's ID and inviting friends into a game. Both lists are rebuilt from
 * RelationManager data through UpdateSubItemToCache, which reuses pooled items instead of
 * recreating them. Server relation events registered in InitEvent trigger partial refreshes, and
 * RemoveEvent detaches the same handlers. When an invite succeeds, a separate cancel-invite item
 * is created. It is destroyed when the invited friend leaves the list, goes Afk or starts playing,
 * or when a refusal arrives.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;
using System;

public class FriendPanel : BaseUI
{

    #region Variable

    [Header("Prefabs")]
    public GameObject FriendInvitationItemPrefab;
    public GameObject FriendItemPrefab;
    public GameObject FreindCancenInvitePrefab;

    [Header("Panels")]
    public GameObject PanelAddListContent;
    public GameObject PanelFriendListContent;
    public GameObject FriendInvitationLayoutGO;
    public GameObject FriendListLayoutGO;

    public Button BtnSearch;
    public Button BtnWEICHAT;
    public Button BtnCopyID;
    public InputField InputSearch;
    public Text TextPlayerID;
    public Toggle ToggleFriendInvitation;
    public Toggle ToggleFriendList;

    public GameObject FriednListRedIcon;
    public GameObject FriendInviteRedIcon;

    public GameObject EmptyFriendHintGO;
    public GameObject FriendPOPInviWChatGO;

    public PopChatPanel CurChatPanel;
    private FriendPOPInviWChatPanel _popInviWChatPanel;

    /// <summary>
    /// Pooled items for the request tab. This is null until the first UpdateSubItemToCache call
    /// creates the list through its ref parameter, and items are deactivated rather than destroyed
    /// when the request list shrinks.
    /// </summary>
    private List<FriendBaseItem> _friendInviteItemList;
    /// <summary>
    /// Pooled items for the friend tab, managed the same way as the request items and exposed
    /// through FriendItemList.
    /// </summary>
    private List<FriendBaseItem> _friendItemList;

    private FriendBaseItem _selectedBaseItem;//需要填充聊天面板。或者其他查看人物卡片等一些基础信息。

    private FriendCanceInviteItem _cacheFriendCancelIviItem; //好友的邀请取消界面
    #endregion

    #region Property
    public bool IsShowingChatPanel
    {
        get
        {
            return false;
        }
    }

    public List<FriendBaseItem> FriendItemList
    {
        get
        {
            return _friendItemList;
        }
    }

    public FriendBaseItem SelectedPlayerItem
    {
        get
        {
            return _selectedBaseItem;
        }
    }

    #endregion

    #region Init

    protected override void InitUI()
    {
        base.InitUI();
        // Resolved once here, so OnBtnWEIChat does nothing unless FriendPOPInviWChatGO carries
        // that component.
        _popInviWChatPanel = FriendPOPInviWChatGO.GetComponent<FriendPOPInviWChatPanel>();
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnSearch.onClick.AddListener(OnBtnSearch);

        BtnWEICHAT.onClick.AddListener(OnBtnWEIChat);
        BtnCopyID.onClick.AddListener(OnBtnCopyIDClick);

        ToggleFriendInvitation.onValueChanged.AddListener(OnToggleFriendInvitationClick);
        ToggleFriendList.onValueChanged.AddListener(OnToggleFriendListClick);

        // Each server event registered here has a matching RemoveEvent call with the same handler,
        // so a new event must be added in both places.
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.relation_add_new_friend>(OnAddNewFriend);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.relation_del_friend>(OnRelFriend);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.relation_update_player_friend_status>(OnUpdatePlayerFriendStatus);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.relation_refresh_friend_req_list>(OnRefreshFriendReqList);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.relation_player_refuse_invite>(OnRefuseInvite);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.relation_add_new_friend>(OnAddNewFriend);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.relation_del_friend>(OnRelFriend);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.relation_update_player_friend_status>(OnUpdatePlayerFriendStatus);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.relation_refresh_friend_req_list>(OnRefreshFriendReqList);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.relation_player_refuse_invite>(OnRefuseInvite);
    }

    #endregion

    #region Update


    public void SetSelectedBaseItem(FriendBaseItem baseItem)
    {
        _selectedBaseItem = baseItem;
    }

    public void UpdatePanel()
    {
        UpdateInviteContent();
        UpdateFriendListContent();

        TextPlayerID.text = InfoManager.Instance.CurPlayerInfo.PlayerID.ToString();
    }

    private void UpdateInviteContent()
    {
        var friendInviteInfoList = RelationManager.Instance.FriendReqBaseInfoList;
        // The request layout and its red dot are visible only while at least one request is
        // pending.
        var showPanel = friendInviteInfoList.Count != 0;
        FriendInvitationLayoutGO.SetActive(showPanel);
        FriendInviteRedIcon.SetActive(showPanel);
        UpdateSubItemToCache(ref _friendInviteItemList, friendInviteInfoList, FriendInvitationItemPrefab, FriendInvitationLayoutGO);
        UpdateEmptyGO();
    }

    public void UpdateFriendListContent()
    {
        // Unity's overloaded equality makes this true once the component has been destroyed, so a
        // relation event arriving late returns here instead of touching destroyed UI.
        if (null == this)
        {
            return;
        }

        var friendInfoList = RelationManager.Instance.FriendBaseInfoList;
        // List.Sort works in place, so RelationManager's shared list itself is reordered.
        friendInfoList.Sort(SortFriend);
        ToggleFriendList.interactable = true;

        UpdateSubItemToCache(ref _friendItemList, friendInfoList, FriendItemPrefab, FriendListLayoutGO);
        UpdateEmptyGO();
    }

    /// <summary>
    /// Comparison for descending order: higher status value first, then higher Vip, then higher
    /// GameExp, then higher PlayerID. For example, two friends with equal status and Vip 3 and 1
    /// put the Vip 3 friend first, and friends equal in all but IDs 200 and 100 put 200 first.
    /// </summary>
    private int SortFriend(PlayerBaseInfo info1, PlayerBaseInfo info2)
    {
        if (info1.PlayerStatus != info2.PlayerStatus)
        {
            return info2.PlayerStatus.CompareTo(info1.PlayerStatus);
        }
        else if (info1.Vip != info2.Vip)
        {
            return info2.Vip.CompareTo(info1.Vip);
        }
        else if (info1.GameExp != info2.GameExp)
        {
            return info2.GameExp.CompareTo(info1.GameExp);
        }
        else
        {
            return info2.PlayerID.CompareTo(info1.PlayerID);
        }
    }

    /// <summary>
    /// Makes itemList hold at least as many items as baseInfoList has entries, creating missing
    /// ones under parent and initialising them with this panel. The item at index i gets entry i
    /// and is shown; surplus items are hidden but kept. Because the loop runs downward and each
    /// shown item is moved to last sibling, entry 0 ends up as the last child: with three entries
    /// the children read entry 2, entry 1, entry 0.
    /// </summary>
    private void UpdateSubItemToCache(ref List<FriendBaseItem> itemList, List<PlayerBaseInfo> baseInfoList, GameObject prefab, GameObject parent)
    {
        if (itemList == null)
        {
            itemList = new List<FriendBaseItem>();
        }

        var itemCount = itemList.Count;
        var infoCount = baseInfoList.Count;
        int maxCount = Mathf.Max(itemCount, infoCount);

        FriendBaseItem item;
        // New items are appended in descending i order, so with 2 existing items and 5 entries the
        // items at list positions 2, 3 and 4 first receive entries 4, 3 and 2. Every index is
        // reassigned by position on the next call.
        for (var i = maxCount - 1; i >= 0; i--)
        {
            if (i < itemCount)
            {
                item = itemList[i];
            }
            else
            {
                item = UIManager.Instance.CreateUI<FriendBaseItem>(prefab, parent.transform);
                item.Init(this);
                itemList.Add(item);
            }

            if (i < infoCount)
            {
                item.UpdateData(baseInfoList[i]);
                item.transform.SetAsLastSibling();
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    public void InviteFriendToGame(PlayerBaseInfo playerInfo)
    {
        // The callback gets the invite request's result, and only a true result shows the
        // cancel-invite item.
        RelationManager.Instance.InviteFriendJoinGame(playerInfo.PlayerID, playerInfo.PlayerStatus, (inviteRet) =>
        {
            if (inviteRet)
            {
                CreateInviteCancelItem(playerInfo);
            }
        });
    }

    private void CreateInviteCancelItem(PlayerBaseInfo info)
    {
        // The cancel item is made the first child of the friend list content so it sits above the
        // friend items. It is then shown, linked to this panel and filled with the invited
        // player's info.
        _cacheFriendCancelIviItem = UIManager.Instance.CreateUI<FriendCanceInviteItem>(FreindCancenInvitePrefab, PanelFriendListContent.transform);
        _cacheFriendCancelIviItem.transform.SetAsFirstSibling();
        _cacheFriendCancelIviItem.Show(true);
        _cacheFriendCancelIviItem.Init(this);
        _cacheFriendCancelIviItem.UpdateItem(info);
    }

    private void DestroyInviteCancelItem()
    {
        if (_cacheFriendCancelIviItem != null)
        {
            _cacheFriendCancelIviItem.DesItem();
        }
    }

    private void UpdateInivteCancelItemStat()
    {
        // Looks up the currently invited player among friends. A null result covers a player who
        // is no longer in the list.
        var info = RelationManager.Instance.GetFriendBaseInfo(RelationManager.Instance.InvitingPlayerID);
        if (info == null || info.PlayerStatus == PlayerStatusEnum.Afk || info.PlayerStatus == PlayerStatusEnum.Playing)
        {
            DestroyInviteCancelItem();
        }
    }

    private void UpdateEmptyGO()
    {
        // The hint appears only on the friend tab and only with zero friends. With the request
        // toggle on, it stays hidden even when there are no friends.
        var show = !ToggleFriendInvitation.isOn && RelationManager.Instance.FriendBaseInfoList.Count == 0;
        EmptyFriendHintGO.SetActive(show);
    }

    #endregion

    #region EventHandler

    private object OnAddNewFriend(string eventName, params object[] args)
    {
        UpdateFriendListContent();
        return null;
    }

    /// <summary>
    /// Deletion and, below, status changes both re-sort and refresh the friend list, then re-check
    /// whether the pending invite still applies.
    /// </summary>
    private object OnRelFriend(string eventName, params object[] args)
    {
        UpdateFriendListContent();
        UpdateInivteCancelItemStat();
        return null;
    }

    private object OnUpdatePlayerFriendStatus(string eventName, params object[] args)
    {
        UpdateFriendListContent();
        UpdateInivteCancelItemStat();
        return null;
    }

    private object OnRefreshFriendReqList(string eventName, params object[] args)
    {
        UpdateInviteContent();
        return null;
    }

    private object OnRefuseInvite(string eventName, params object[] args)
    {
        // The args are not inspected, so any refusal removes the cancel item.
        DestroyInviteCancelItem();
        return null;
    }

    #endregion

    #region Listener

    /// <summary>
    /// Rejects empty input, and rejects the player's own ID or name with a local tip; anything else
    /// is sent to the server. On result 1 the returned target goes to AddFriend. Results -2 and -3
    /// show the search_error_tip_none tip and -1 the search_error_already_friend tip; any other
    /// value is only logged.
    /// </summary>
    private void OnBtnSearch()
    {
        int tempId = 0;
        string content = InputSearch.text;
        if (string.IsNullOrEmpty(content))
        {
            UIManager.Instance.ShowDialogTips("friend","search_error_null");
        }
        else if ((int.TryParse(content, out tempId) && tempId == InfoManager.Instance.PlayerID) || content == InfoManager.Instance.CurPlayerInfo.PlayerName)
        {
            UIManager.Instance.ShowDialogTips("friend", "search_error_tip_self");
            return;
        }
        else
        {
            RelationManager.Instance.RPCRelationSearchPlayer(content, (rpcRsp) =>
             {
                 var request = rpcRsp as SprotoType.c2s.relation_search_player.response;
                 int result = (int)request.result;
                 if (result != 1)
                 {
                     string TipStr = string.Empty;
                     switch (result)
                     {
                         case -3:
                         case -2:
                             TipStr = "search_error_tip_none";
                             break;
                         case -1:
                             TipStr = "search_error_already_friend";
                             DYLogger.LogError("already friend");
                             break;
                     }
                     if (!string.IsNullOrEmpty(TipStr))
                     {
                         UIManager.Instance.ShowDialogTips("friend", TipStr);
                     }
                     else
                     {
                         DYLogger.LogError("can not match RpcSearchOnlinePlayer result = " + result);
                     }

                 }
                 else
                 {
                     string targetName = request.target_name;
                     int targetId = (int)request.target_id;
                     RelationManager.Instance.AddFriend(targetId, targetName);
                 }
             });
            // Logged as soon as the request is sent, before the response callback runs.
            DYLogger.Log("OnBtnSearchClick : search content = " + content);
        }
    }

    private void OnBtnWEIChat()
    {
        if (null != _popInviWChatPanel)
        {
            _popInviWChatPanel.Show(true);
        }
    }

    private void OnBtnCopyIDClick()
    {
        if (string.IsNullOrEmpty(TextPlayerID.text))
        {
            return;
        }
        Util.SetSystemCopyBuffer(TextPlayerID.text);
    }

    private void OnBtnReturnClick()
    {
        Show(false);
    }

    /// <summary>
    /// Runs on every value change, on or off. Each time it sets the global chat panel to the Invite
    /// view, turns its world toggle off and hides its global chat layout and input root, then shows
    /// the request content only when isOn.
    /// </summary>
    private void OnToggleFriendInvitationClick(bool isOn)
    {
        RelationManager.Instance.CurGlobalChatPanel.CurSltShowType = GlobalChatShowType.Invite;
        RelationManager.Instance.CurGlobalChatPanel.TglWorld.isOn = false;
        RelationManager.Instance.CurGlobalChatPanel.ChatItemGlobalLayoutGO.SetActive(false);
        RelationManager.Instance.CurGlobalChatPanel.InputRootGO.SetActive(false);
        PanelAddListContent.SetActive(isOn);
        PanelFriendListContent.SetActive(!isOn);
        UpdateEmptyGO();
    }

    private void OnToggleFriendListClick(bool isOn)
    {
        // Same steps as the request handler, but for the Friend view and with the chat input root
        // shown instead of hidden.
        RelationManager.Instance.CurGlobalChatPanel.CurSltShowType = GlobalChatShowType.Friend;
        RelationManager.Instance.CurGlobalChatPanel.TglWorld.isOn = false;
        RelationManager.Instance.CurGlobalChatPanel.ChatItemGlobalLayoutGO.SetActive(false);
        RelationManager.Instance.CurGlobalChatPanel.InputRootGO.SetActive(true);
        PanelAddListContent.SetActive(!isOn);
        PanelFriendListContent.SetActive(isOn);
        UpdateEmptyGO();
    }
    #endregion
}
