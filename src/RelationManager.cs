/*
 * Keeps the client's social state (friends, pending friend requests, incoming game invitations,
 * chat histories and system messages) and exchanges it with the server. InitEvent registers
 * handlers for server pushes that rebuild or patch these lists. The public RPC methods build
 * outgoing requests, and AddFriend and DelFriend put a confirmation dialog in front of theirs.
 * Friend and request lists are re-sorted with SortPlayerFunc after bulk loads and status changes.
 * Chat is held in lists capped at ChatHistoryLimitCount, and invitations form a queue whose head
 * is shown as a dialog only in MainScene.
 */
using Sproto;
using System;
using System.Collections.Generic;
using System.Globalization;
using static GameConst;
using SprotoType;

/// <summary>
/// Lazily created singleton; every handler and list below belongs to the one instance returned by
/// Instance.
/// </summary>
public class RelationManager : Manager
{
    /// <summary>
    /// 聊天缓存数量
    /// </summary>
    public const byte ChatHistoryLimitCount = 99;
    /// <summary>
    /// Created in Init and read directly by SortPlayerFunc, so name ordering only works once this
    /// is non-null.
    /// </summary>
    private CultureInfo _cachedChineseInfo;
    private static RelationManager _instance;
    /// <summary>
    /// Set and cleared only through SetInviteSta and Reset.
    /// </summary>
    private bool _isInInviteSta;
    private int _invitingPlayerID;
    private List<PlayerBaseInfo> _friendReqBaseInfoList = new List<PlayerBaseInfo>();
    private List<PlayerBaseInfo> _friendBaseInfoList = new List<PlayerBaseInfo>();
    /// <summary>
    /// Stays null until the first invitation arrives; index 0 is the head of the queue, the one
    /// whose dialog is shown.
    /// </summary>
    private List<FriendGameInvitationInfo> _friendGameInvitationInfoList;
    List<SysMsgInfo> systemMsgList = new List<SysMsgInfo>();
    private List<ChatMessageInfo> _globalChatHistory = new List<ChatMessageInfo>();
    private List<ChatMessageInfo> _unitChatHistory = new List<ChatMessageInfo>();
    /// <summary>
    /// Friend-channel chat keyed by the other party's player ID, whichever side sent the message.
    /// </summary>
    private Dictionary<int, List<ChatMessageInfo>> _cacheChatMessageInfoDic = new Dictionary<int, List<ChatMessageInfo>>();
    public RelationManager()
    {
    }

    public CultureInfo ChineseCultureInfo
    {
        get
        {
            // Builds the culture from LCID 0x804 again if Init did not leave one cached, for
            // example because construction threw there.
            if (_cachedChineseInfo == null)
            {
                _cachedChineseInfo = new CultureInfo(0x804);
            }
            return _cachedChineseInfo;
        }
    }

    public static RelationManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new RelationManager();
            }
            return _instance;
        }
    }


    public override IManager Init()
    {
        // A failure is logged and swallowed, leaving the culture null so player sorting falls back
        // to comparing IDs.
        try
        {
            _cachedChineseInfo = new CultureInfo(0x804);
        }
        catch (Exception e)
        {
            DYLogger.LogException(e);
        }
        return base.Init();
    }

    /// <summary>
    /// Gets a value indicating whether this instance is in invite sta.
    /// </summary>
    /// <value><c>true</c> if this instance is in invite sta; otherwise, <c>false</c>.</value>
    public bool IsInInviteSta { get { return _isInInviteSta; } }

    /// <summary>
    /// Gets the inviting player I.
    /// </summary>
    /// <value>The inviting player I.</value>
    public int InvitingPlayerID { get { return _invitingPlayerID; } }

    /// <summary>
    /// Gets the friend req base info list.
    /// </summary>
    /// <value>The friend req base info list.</value>
    public List<PlayerBaseInfo> FriendReqBaseInfoList { get { return _friendReqBaseInfoList; } }

    /// <summary>
    /// Gets the friend base info list.
    /// </summary>
    /// <value>The friend base info list.</value>
    public List<PlayerBaseInfo> FriendBaseInfoList { get { return _friendBaseInfoList; } }

    public List<SysMsgInfo> SystemMsgList { get { return systemMsgList; } }

    /// <summary>
    /// Gets the global chat history.
    /// </summary>
    /// <value>The global chat history.</value>
    public List<ChatMessageInfo> GlobalChatHistory { get { return _globalChatHistory; } }

    /// <summary>
    /// Gets the unit chat history.
    /// </summary>
    /// <value>The unit chat history.</value>
    public List<ChatMessageInfo> UnitChatHistory { get { return _unitChatHistory; } }

    /// <summary>
    /// Gets the cache chat message info dic.
    /// </summary>
    /// <value>The cache chat message info dic.</value>
    public Dictionary<int, List<ChatMessageInfo>> CacheChatMessageInfoDic { get { return _cacheChatMessageInfoDic; } }

    /// <summary>
    /// 当前打开的全局聊天面板
    /// </summary>
    /// <value>The current global chat panel.</value>
    public GlobalChatPanel CurGlobalChatPanel { get; set; }

    /// <summary>
    /// Hooks ten server push messages to the handlers below; base.InitEvent runs first.
    /// </summary>
    protected override void InitEvent()
    {
        base.InitEvent();
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.relation_add_new_friend>(RPCRelationAddNewFriend);
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.relation_refresh_friend_req_list>(RPCRelationRefreshFriendReqList);
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.relation_init_friend_info>(RPCRelationInitFriendInfo);
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.relation_update_player_friend_status>(RPCRelationUpdatePlayerFriendStatus);
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.relation_del_friend>(RPCRelationDelFriendHandler);
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.relation_invite_join_req>(RPCRelationInvateJoinReqHandler);
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.relation_player_refuse_invite>(RPCRelationPlayerRefuseInvateHandler);
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.relation_friend_invite_join_game_del>(RPCRelationFriendInvateJoinGameDelHandler);
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.msgserver_sync_message>(RPCRelationFriendReceiveMessageHandler);
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.msgserver_sync_system_message>(RPCSystemMessage);
    }

    /// <summary>
    /// Compares two players by status, then by name, then by ID.
    /// </summary>
    /// <returns>The comparison result.</returns>
    /// <param name="playerA">Player a.</param>
    /// <param name="playerB">Player b.</param>
    private int SortPlayerFunc(PlayerBaseInfo playerA, PlayerBaseInfo playerB)
    {
        // Used with List.Sort, which is ascending, so a positive result puts playerA later. When
        // statuses differ, Online sorts last, then Preparing before it, then Playing, then Afk,
        // and any other status sorts first. Two differing statuses outside those four fall through
        // to the name comparison.
        if (playerA.PlayerStatus != playerB.PlayerStatus)
        {
            if (playerA.PlayerStatus == PlayerStatusEnum.Online)
                return 1;
            else if (playerB.PlayerStatus == PlayerStatusEnum.Online)
                return -1;
            else if (playerA.PlayerStatus == PlayerStatusEnum.Preparing)
                return 1;
            else if (playerB.PlayerStatus == PlayerStatusEnum.Preparing)
                return -1;
            else if (playerA.PlayerStatus == PlayerStatusEnum.Playing)
                return 1;
            else if (playerB.PlayerStatus == PlayerStatusEnum.Playing)
                return -1;
            else if (playerA.PlayerStatus == PlayerStatusEnum.Afk)
                return 1;
            else if (playerB.PlayerStatus == PlayerStatusEnum.Afk)
                return -1;
        }

        // Names are compared B against A, so equal statuses order by name descending under the
        // cached culture. If the culture is missing or the comparison throws, the code falls
        // through to IDs, also descending.
        try
        {
            if (_cachedChineseInfo != null)
                return _cachedChineseInfo.CompareInfo.Compare(playerB.PlayerName, playerA.PlayerName);
        }
        catch { }

        return playerB.PlayerID.CompareTo(playerA.PlayerID);
    }

    /// <summary>
    /// Sets the invite sta.
    /// </summary>
    /// <param name="isIn">If set to <c>true</c> is in.</param>
    /// <param name="playerID">Player I.</param>
    public void SetInviteSta(bool isIn, int playerID)
    {
        // Clearing the state leaves the last inviting ID in place; only a true call replaces it.
        _isInInviteSta = isIn;
        if (isIn)
        {
            _invitingPlayerID = playerID;
        }
    }

    /// <summary>
    /// Replaces any entry with the same PlayerID by appending the new one at the end, so the list
    /// is unsorted until the caller sorts it.
    /// </summary>
    private void UpdatePlayerBaseInfo(List<PlayerBaseInfo> baseInfoList, PlayerBaseInfo baseInfo)
    {
        RemovePlayerBaseInfo(baseInfoList, baseInfo);
        baseInfoList.Add(baseInfo);
    }

    private bool RemovePlayerBaseInfo(List<PlayerBaseInfo> baseInfoList, PlayerBaseInfo baseInfo)
    {
        return RemovePlayerBaseInfo(baseInfoList, baseInfo.PlayerID);
    }

    /// <summary>
    /// Scans from the end and removes at most one match, the last one in the list. Returns false
    /// for a null list or when no entry has that ID.
    /// </summary>
    private bool RemovePlayerBaseInfo(List<PlayerBaseInfo> baseInfoList, int playerID)
    {
        if (baseInfoList != null)
        {
            for (int i = baseInfoList.Count - 1; i >= 0; --i)
            {
                if (baseInfoList[i].PlayerID == playerID)
                {
                    baseInfoList.RemoveAt(i);
                    return true;
                }
            }
        }
        return false;
    }

    public void AddFriend(int playerId, string playerName)
    {
        // The request is sent only if the dialog is confirmed. The player ID goes out as a decimal
        // string in the same target_label field that searches use.
        Util.ShowDialogConfirmable(GameMsgManager.GetMsg("friend", "add_friend_desc"),
            () =>
            {
                Instance.RPCRelationAddFriend(playerId.ToString(), OnAddFriendResponse);
            }, null);
    }

    public void DelFriend(int playerId, string playerName)
    {
        Util.ShowDialogConfirmable(GameMsgManager.GetMsg("friend", "del_friend_desc"),
            () =>
            {
                Instance.RPCRelationDelFriend(playerId, OnDelFriendResponse);
            }, null);
    }

    /// <summary>
    /// Releases each invitation before emptying the list; does nothing if no invitation ever
    /// arrived.
    /// </summary>
    private void ClearFriendGameInvitation()
    {
        if (_friendGameInvitationInfoList == null) return;
        for (int i = 0, cnt = _friendGameInvitationInfoList.Count; i < cnt; i++)
        {
            _friendGameInvitationInfoList[i].Release();
        }
        _friendGameInvitationInfoList.Clear();
    }

    public void InviteFriendJoinGame(int playerId, PlayerStatusEnum stat, Action<bool> handler)
    {
        if (stat == PlayerStatusEnum.Playing)
        {
            return;
        }
    }

    /// <summary>
    /// Returns the live cached list, so changes to it change the cache. An unknown ID gets a fresh
    /// empty list that is not stored in the dictionary.
    /// </summary>
    public List<ChatMessageInfo> GetCachedChatInfoByReiveID(int id)
    {
        if (_cacheChatMessageInfoDic.ContainsKey(id))
        {
            return _cacheChatMessageInfoDic[id];
        }
        return new List<ChatMessageInfo>(0);
    }

    /// <summary>
    /// Linear scan from the end; returns null when the ID is absent or the list is empty.
    /// </summary>
    public PlayerBaseInfo GetFriendBaseInfo(int playerID)
    {
        if (_friendBaseInfoList.Count > 0)
        {
            for (int i = _friendBaseInfoList.Count - 1; i >= 0; --i)
            {
                if (_friendBaseInfoList[i].PlayerID == playerID)
                {
                    return _friendBaseInfoList[i];
                }
            }
        }
        return null;
    }

    public bool IsFriendInList(int id)
    {
        return null != GetFriendBaseInfo(id);
    }

    /// <summary>
    /// Removes the first entry equal to info, using SysMsgInfo's equality, and reports whether one
    /// was found.
    /// </summary>
    public bool RemoveGlobalMsg(SysMsgInfo info)
    {
        return systemMsgList.Remove(info);
    }

    /// <summary>
    /// Looks up by the invitation's PlayerID and returns the last match in the list.
    /// </summary>
    private bool TryGetFriendGameInvitation(int playerID, out FriendGameInvitationInfo invitationInfo)
    {
        if (_friendGameInvitationInfoList != null)
        {
            for (int i = _friendGameInvitationInfoList.Count - 1; i >= 0; --i)
            {
                if (_friendGameInvitationInfoList[i].PlayerID == playerID)
                {
                    invitationInfo = _friendGameInvitationInfoList[i];
                    return true;
                }
            }
        }
        invitationInfo = null;
        return false;
    }

    /// <summary>
    /// Adds the friend game invite.
    /// </summary>
    /// <param name="info">Info.</param>
    private void AddFriendGameInvite(SprotoType.s2c.relation_invite_join_req.request info)
    {
        // Created here on first use, which is why every reader of this list checks for null.
        if (_friendGameInvitationInfoList == null)
        {
            _friendGameInvitationInfoList = new List<FriendGameInvitationInfo>();
        }
        int inviteID = (int)info.invite_id;
        FriendGameInvitationInfo invitationInfo;
        // An invitation already queued under the same ID is kept, and the new request is dropped
        // without showing anything.
        if (TryGetFriendGameInvitation(inviteID, out invitationInfo))
        {
            return;
        }
        invitationInfo = new FriendGameInvitationInfo(info);
        _friendGameInvitationInfoList.Add(invitationInfo);

        // Shows the head's dialog only if the queue was empty before this add; otherwise the head
        // is already shown or waiting.
        CheckShowFriendGameInviteDialog();
    }

    /// <summary>
    /// Removes the friend game invite.
    /// </summary>
    /// <param name="playerID">Player I.</param>
    public void RemoveFriendGameInvite(int playerID)
    {
        FriendGameInvitationInfo invitationInfo;
        if (TryGetFriendGameInvitation(playerID, out invitationInfo))
        {
            _friendGameInvitationInfoList.Remove(invitationInfo);
            invitationInfo.Release();
        }

        // Runs even when nothing was removed, so after the head goes away the next queued
        // invitation gets its dialog.
        CheckShowFriendGameInviteDialog();
    }

    /// <summary>
    /// Shows at most one dialog, for the head of the queue. It does nothing outside MainScene or
    /// while the head's dialog is already open.
    /// </summary>
    private void CheckShowFriendGameInviteDialog()
    {
        if (_friendGameInvitationInfoList == null || _friendGameInvitationInfoList.Count == 0)
        {
            return;
        }
        if (SceneManager.Instance.CurrentScene != "MainScene")
        {
            // 只有在main场景才会显示
            return;
        }
        FriendGameInvitationInfo invitationInfo = _friendGameInvitationInfoList[0];
        if (!invitationInfo.IsShowingDialog)
        {
            invitationInfo.ShowDialog();
        }
    }

    /// <summary>
    /// Gets the head friend game invitation.
    /// </summary>
    /// <returns>The head friend game invitation.</returns>
    private FriendGameInvitationInfo GetHeadFriendGameInvitation()
    {
        if (_friendGameInvitationInfoList == null || _friendGameInvitationInfoList.Count == 0)
        {
            return null;
        }
        return _friendGameInvitationInfoList[0];
    }

    /// <summary>
    /// Rs the pc relation search player.
    /// </summary>
    /// <param name="onResponse">On response.</param>
    public void RPCRelationSearchPlayer(string searchTarget, RpcRspHandler onResponse)
    {
        // The response goes unchanged to onResponse; the manager keeps no state from a search.
        var request = new SprotoType.c2s.relation_search_player.request();
        request.target_label = searchTarget;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.relation_search_player>(request, onResponse);
    }

    /// <summary>
    /// Rs the pc relation add friend.
    /// </summary>
    /// <param name="onResponse">On response.</param>
    public void RPCRelationAddFriend(string target, RpcRspHandler onResponse)
    {
        var request = new SprotoType.c2s.relation_add_friend.request();
        request.target_label = target;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.relation_add_friend>(request, onResponse);
    }

    /// <summary>
    /// Rs the pc relation add friend confirm.
    /// </summary>
    /// <param name="playerId">Player id.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCRelationAddFriendConfirm(int playerId, RpcRspHandler onResponse = null)
    {
        var request = new SprotoType.c2s.relation_add_friend_confirm.request();
        // req_id carries the requesting player's ID, as for RPCRelationAddFriendRefuse.
        request.req_id = playerId;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.relation_add_friend_confirm>(request, onResponse);
    }

    /// <summary>
    /// Rs the pc relation add friend refuse.
    /// </summary>
    /// <param name="playerId">Player id.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCRelationAddFriendRefuse(int playerId, RpcRspHandler onResponse = null)
    {
        var request = new SprotoType.c2s.relation_add_friend_refuse.request();
        request.req_id = playerId;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.relation_add_friend_refuse>(request, onResponse);
    }

    /// <summary>
    /// Rs the pc relation del friend.
    /// </summary>
    /// <param name="playerId">Player id.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCRelationDelFriend(int playerId, RpcRspHandler onResponse)
    {
        var request = new SprotoType.c2s.relation_del_friend.request();
        request.target_id = playerId;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.relation_del_friend>(request, onResponse);
    }

    /// <summary>
    /// Rs the pc relation invate friend for game.
    /// </summary>
    /// <param name="playerId">Player id.</param>
    /// <param name="cardSetId">Card set id.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCRelationInvateFriendForGame(int playerId, int cardSetId, RpcRspHandler onResponse)
    {
        var request = new SprotoType.c2s.relation_invate_friend_for_game.request();
        request.target_id = playerId;
        request.card_set_id = cardSetId;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.relation_invate_friend_for_game>(request, onResponse);
    }

    /// <summary>
    /// Rs the pc relation invate join req confirm.
    /// </summary>
    /// <param name="invateId">Invate id.</param>
    /// <param name="cardSetId">Card set id.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCRelationInvateJoinReqConfirm(int invateId, int cardSetId, RpcRspHandler onResponse)
    {
        var request = new SprotoType.c2s.relation_invite_join_req_confirm.request();
        request.invite_id = invateId;
        request.card_set_id = cardSetId;
        // Wraps the caller's handler. result 1 means success and clears, and releases, every
        // queued invitation, not only the accepted one. Any other result shows a failure tip.
        // Either way onResponse then receives the typed response.
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.relation_invite_join_req_confirm>(request, delegate (Sproto.SprotoTypeBase rpcRsp)
            {
                var rsp = rpcRsp as SprotoType.c2s.relation_invite_join_req_confirm.response;
                if (rsp.result != 1)
                {
                    UIManager.Instance.ShowDialogTips("friend", "invite_fail_desc");
                }
                else
                {
                    ClearFriendGameInvitation();
                }
                if (onResponse != null)
                {
                    onResponse(rsp);
                }
            });
    }

    /// <summary>
    /// Rs the pc relation invate join req refuse.
    /// </summary>
    /// <param name="invateId">Invate id.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCRelationInvateJoinReqRefuse(int invateId, RpcRspHandler onResponse)
    {
        var request = new SprotoType.c2s.relation_invite_join_req_refuse.request();
        request.invite_id = invateId;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.relation_invite_join_req_refuse>(request, onResponse);
    }

    /// <summary>
    /// Rs the pc relation invate join req cancel.
    /// </summary>
    /// <param name="onResponse">On response.</param>
    public void RPCRelationInvateJoinReqCancel(RpcRspHandler onResponse = null)
    {
        // The cancel request has no body, so null is sent.
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.relation_invite_join_req_cancel>(null, onResponse);
    }

    /// <summary>
    /// Rs the pc relation send message req.
    /// </summary>
    /// <param name="receiveID">Receive I.</param>
    /// <param name="content">Content.</param>
    /// <param name="channel">Channel.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCRelationSendMessageReq(int receiveID, string content, int channel, RpcRspHandler onResponse)
    {
        var request = new SprotoType.c2s.msgserver_send_message_req.request();
        request.message = new SprotoType.c2s.msgserver_send_message_req.request.message_info();
        request.message.recv_id = receiveID;
        request.message.content = content;
        // channel is the integer form of GameConst.ChannelType, the same value
        // RPCRelationFriendReceiveMessageHandler casts back on arrival.
        request.message.channel = channel;

        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.msgserver_send_message_req>(request, onResponse);
    }

    private void RPCRelationAddNewFriend(Sproto.SprotoTypeBase args)
    {
        var rpcReq = args as SprotoType.s2c.relation_add_new_friend.request;
        var playerInfo = new PlayerBaseInfo(rpcReq.friend_info);
        // The new friend goes to the end of the list with no re-sort.
        UpdatePlayerBaseInfo(_friendBaseInfoList, playerInfo);
    }

    private void RPCRelationRefreshFriendReqList(Sproto.SprotoTypeBase args)
    {
        var rpcReq = args as SprotoType.s2c.relation_refresh_friend_req_list.request;
        // Replaces the whole request list with the server's copy, then sorts it.
        _friendReqBaseInfoList.Clear();
        rpcReq.req_list.ForEach((info) =>
        {
            _friendReqBaseInfoList.Add(new PlayerBaseInfo(info));
        });
        _friendReqBaseInfoList.Sort(SortPlayerFunc);
    }

    private void RPCRelationInitFriendInfo(Sproto.SprotoTypeBase args)
    {
        var rpcReq = args as SprotoType.s2c.relation_init_friend_info.request;

        // Updates the local player's own status before rebuilding the friend data.
        InfoManager.Instance.UpdatePlayerStat(rpcReq.player_info.status, (int)rpcReq.player_info.status_start_time);
        // Both lists are cleared even when the message omits them, so a missing field means an
        // empty list.
        _friendBaseInfoList.Clear();
        if (rpcReq.HasFriend_info)
        {
            rpcReq.friend_info.ForEach((info) =>
            {
                _friendBaseInfoList.Add(new PlayerBaseInfo(info));
            });
            _friendBaseInfoList.Sort(SortPlayerFunc);
        }
        _friendReqBaseInfoList.Clear();
        if (rpcReq.HasReq_info)
        {
            rpcReq.req_info.ForEach((info) =>
            {
                _friendReqBaseInfoList.Add(new PlayerBaseInfo(info));
            });
            _friendReqBaseInfoList.Sort(SortPlayerFunc);
        }
    }

    private void RPCRelationUpdatePlayerFriendStatus(Sproto.SprotoTypeBase args)
    {
        var rpcReq = args as SprotoType.s2c.relation_update_player_friend_status.request;
        // A sync about the local player updates its own status instead of the friend list. Any
        // other player is inserted or replaced, even if it was not listed before.
        if (rpcReq.friend_sync_info.player_id == InfoManager.Instance.PlayerID)
        {
            InfoManager.Instance.UpdatePlayerStat(rpcReq.friend_sync_info.status, (int)rpcReq.friend_sync_info.status_start_time);
        }
        else
        {
            UpdatePlayerBaseInfo(_friendBaseInfoList, new PlayerBaseInfo(rpcReq.friend_sync_info));
        }
        // Re-sorts on both branches, because the changed status can move the friend's position.
        _friendBaseInfoList.Sort(SortPlayerFunc);
    }

    private void RPCRelationDelFriendHandler(Sproto.SprotoTypeBase args)
    {
        var rpcReq = args as SprotoType.s2c.relation_del_friend.request;
        // Does nothing if the ID is not in the list.
        RemovePlayerBaseInfo(_friendBaseInfoList, (int)rpcReq.del_info.player_id);
    }

    private void RPCRelationInvateJoinReqHandler(Sproto.SprotoTypeBase args)
    {
        var rpcReq = args as SprotoType.s2c.relation_invite_join_req.request;
        AddFriendGameInvite(rpcReq);
    }

    private void RPCRelationPlayerRefuseInvateHandler(Sproto.SprotoTypeBase args)
    {
        var rpcReq = args as SprotoType.s2c.relation_player_refuse_invite.request;
        // Shows the refusing player's name with a fixed text suffix.
        UIManager.Instance.ShowDialogTips(rpcReq.player_name + "拒绝了你的邀请！！！");
    }

    private void RPCRelationFriendInvateJoinGameDelHandler(Sproto.SprotoTypeBase args)
    {
        var rpcReq = args as SprotoType.s2c.relation_friend_invite_join_game_del.request;
        // Removes the invitation and lets the next queued one show.
        RemoveFriendGameInvite((int)rpcReq.player_id);
    }

    /// <summary>
    /// Rs the pc relation friend receive message handler.
    /// </summary>
    /// <param name="args">Arguments.</param>
    private void RPCRelationFriendReceiveMessageHandler(Sproto.SprotoTypeBase args)
    {
        // Friend-channel messages are filed under the other party's ID. Global-channel messages go
        // to the global history, and every other channel is dropped.
        var rpcReq = args as SprotoType.s2c.msgserver_sync_message.request;
        var msgInfo = new ChatMessageInfo(rpcReq);

        GameConst.ChannelType ctype = (GameConst.ChannelType)msgInfo.channel;
        if (ctype == GameConst.ChannelType.kChannelFriend)
        {
            // A message the local player sent is filed under its receiver.
            if (msgInfo.sendID == InfoManager.Instance.CurPlayerInfo.PlayerID)
            {
                if (_cacheChatMessageInfoDic.ContainsKey(msgInfo.receiveID))
                {
                    _cacheChatMessageInfoDic[msgInfo.receiveID].Add(msgInfo);
                }
                else
                {
                    List<ChatMessageInfo> msgList = new List<ChatMessageInfo>();
                    msgList.Add(msgInfo);
                    _cacheChatMessageInfoDic.Add(msgInfo.receiveID, msgList);
                }
                // Messages arrive one at a time, so removing the oldest entry keeps each list at
                // no more than ChatHistoryLimitCount. Example: 99 entries plus one new one makes
                // 100, and RemoveAt(0) brings the list back to 99.
                if (_cacheChatMessageInfoDic[msgInfo.receiveID].Count > ChatHistoryLimitCount)
                    _cacheChatMessageInfoDic[msgInfo.receiveID].RemoveAt(0);
            }
            else if (msgInfo.receiveID == InfoManager.Instance.CurPlayerInfo.PlayerID)
            {
                if (_cacheChatMessageInfoDic.ContainsKey(msgInfo.sendID))
                {
                    _cacheChatMessageInfoDic[msgInfo.sendID].Add(msgInfo);
                }
                else
                {
                    List<ChatMessageInfo> msgList = new List<ChatMessageInfo>();
                    msgList.Add(msgInfo);
                    _cacheChatMessageInfoDic.Add(msgInfo.sendID, msgList);
                }

                if (_cacheChatMessageInfoDic[msgInfo.sendID].Count > ChatHistoryLimitCount)
                    _cacheChatMessageInfoDic[msgInfo.sendID].RemoveAt(0);
            }
        }
        else if (ctype == GameConst.ChannelType.kChannelGlobal)
        {
            _globalChatHistory.Add(msgInfo);
            // Same 99-entry cap as friend conversations, with the oldest message dropped first.
            if (_globalChatHistory.Count > ChatHistoryLimitCount)
                _globalChatHistory.RemoveAt(0);
        }
    }

    private void RPCSystemMessage(Sproto.SprotoTypeBase args)
    {
        var rpcReq = args as SprotoType.s2c.msgserver_sync_system_message.request;
        SysMsgInfo msgInfo = new SysMsgInfo(rpcReq);
        // Appended without a limit; entries leave only through RemoveGlobalMsg or Reset.
        systemMsgList.Add(msgInfo);

    }

    /// <summary>
    /// Turns down the head invitation: tells the server by passing its PlayerID as the invite ID,
    /// then drops it locally, which shows the next dialog if any.
    /// </summary>
    private object OnHideMatchSelectDeckPanel(string eventName, params object[] args)
    {
        FriendGameInvitationInfo invitationInfo = GetHeadFriendGameInvitation();
        if (invitationInfo != null)
        {
            // 自动拒绝对方邀请
            RPCRelationInvateJoinReqRefuse(invitationInfo.PlayerID, null);
            RemoveFriendGameInvite(invitationInfo.PlayerID);
        }
        return null;
    }

    private void OnAddFriendResponse(Sproto.SprotoTypeBase rpcRsp)
    {

    }

    private void OnDelFriendResponse(Sproto.SprotoTypeBase rpcRsp)
    {

    }

    /// <summary>
    /// Reset this instance.
    /// </summary>
    public override void Reset()
    {
        // Clears friends, requests, invitations (releasing each), system messages and invite
        // state. The chat histories and the per-conversation cache are left as they are.
        _friendBaseInfoList.Clear();
        _friendReqBaseInfoList.Clear();
        ClearFriendGameInvitation();
        systemMsgList.Clear();
        _isInInviteSta = false;
        _invitingPlayerID = 0;
        base.Reset();
    }
}
