/*
 * Shows the cached conversation with one player as a list of reused PopChatItem rows. Show resets
 * the rows and rebuilds them from RelationManager's cached messages for that player. Every
 * incoming message push rebuilds the list for the player last shown.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;
using System;

public class PopChatPanel : BaseUI
{
    #region Variable

    [Header("pref")]
    public GameObject chatItemPref;
    public Transform ChatItemContainer;
    public ScrollRect ScrollChat;

    /// <summary>
    /// Row pool indexed by message position, cleared together with the container's children in
    /// ResetCurPanel.
    /// </summary>
    private List<PopChatItem> _cacheChatItem = new List<PopChatItem>();
    #endregion

    #region Property

    private FriendPanel _friendPanel { get; set; }

    private PlayerBaseInfo _chatPlayerInfo { get; set; }

    #endregion

    #region Init

    protected override void InitEvent()
    {
        base.InitEvent();

        EventDispatcher.Instance.RegistEvent<Protocol.s2c.msgserver_sync_message>(OnReveiveMessage);
    }

    protected override void RemoveEvent()
    {
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.msgserver_sync_message>(OnReveiveMessage);
        base.RemoveEvent();
    }

    public void Init(FriendPanel friendPanel)
    {
        _friendPanel = friendPanel;
        // Stores the owning panel before running the base initialisation.
        Init();
    }

    #endregion

    #region Update

    public void Show(PlayerBaseInfo baseInfo)
    {
        // Resetting first destroys the old rows, so rows from another player's conversation are
        // not reused.
        ResetCurPanel();
        UpdatePanel(baseInfo);
        Show(true);
    }

    private void UpdatePanel(PlayerBaseInfo baseInfo)
    {
        _chatPlayerInfo = baseInfo;
        UpdateCardListContent(baseInfo);
    }

    /// <summary>
    /// 这是更新
    /// </summary>
    public void UpdateCardListContent(PlayerBaseInfo baseInfo)
    {
        List<ChatMessageInfo> chatInfoList;
        // Does nothing when no player is set or no messages are cached for that player ID.
        if (baseInfo != null && RelationManager.Instance.CacheChatMessageInfoDic.TryGetValue(baseInfo.PlayerID, out chatInfoList))
        {
            AddToParent(chatInfoList, chatItemPref, ChatItemContainer);
        }
    }

    /// <summary>
    /// Row i shows message i, and rows are created when the pool is too short. Rows past the last
    /// message are hidden: with 5 pooled rows and 3 messages, rows 0 to 2 are updated, num ends at
    /// 2, and rows 3 and 4 are hidden.
    /// </summary>
    private void AddToParent(List<ChatMessageInfo> carfInfoList, GameObject pref, Transform parent)
    {
        if (carfInfoList.Count <= 0)
        {
            return;
        }

        var num = 0;
        for (int i = 0, count = carfInfoList.Count; i < count; i++)
        {
            PopChatItem item = null;
            if (i < _cacheChatItem.Count)
            {
                item = _cacheChatItem[i];
            }
            else
            {
                item = UIManager.Instance.CreateUI<PopChatItem>(pref, parent.transform);
                _cacheChatItem.Add(item);
            }
            item.UpdateChatCont(carfInfoList[i]);
            item.Show(true);
            num = i;
        }

        for (int i = ++num; i < _cacheChatItem.Count; i++)
        {
            _cacheChatItem[i].Show(false);
        }
    }

    public GlobalChatItem CreatChatItem(ChatMessageInfo info)
    {
        var item = UIManager.Instance.CreateUI<GlobalChatItem>(chatItemPref, ChatItemContainer);
        item.UpdateChatCont(info);
        return item;
    }

    public void ResetCurPanel()
    {
        _cacheChatItem.Clear();
        Util.ClearChild(ChatItemContainer);
    }

    private void ScrollToBottom()
    {
        // Sets the scroll position to zero, the bottom-left of the view, after a 0.1 second delay
        // queued on the main thread.
        Loom.QueueOnMainThreadWithDely(() =>
        {
            ScrollChat.normalizedPosition = Vector2.zero;
        }, 0.1f);
    }

    #endregion

    #region EventHandler

    /// <summary>
    /// 收到消息推送
    /// </summary>
    private object OnReveiveMessage(string eventName, params object[] args)
    {
        // Re-renders the whole conversation for the player last shown, without checking which
        // conversation the pushed message belongs to.
        UpdateCardListContent(_chatPlayerInfo);
        return null;
    }

    #endregion

    #region Listener

    private void OnBtnReturn()
    {
        Show(false);
    }

    #endregion
}
