/*
 * Chat panel with a world channel and a friend channel. It registers itself in RelationManager so
 * chat rows can reach its confirm popup. When a msgserver_sync_message event arrives, it rebuilds
 * the world list from RelationManager.GlobalChatHistory, reusing pooled rows. Sending goes through
 * an RPC for the current channel. A successful world message locks the send button for a cooldown
 * that depends on the player's level.
 */
using System;
using static Protocol.s2c;
using LitJson;
using Sproto;
using UnityEngine;
using UnityEngine.UI;
using SprotoType;
using System.Collections.Generic;


public class GlobalChatPanel : BaseUI
{
    [Header("消息上限")]
    public int LimitCacheMsgCount = 99;
    [Header("默认倒计时时间(second)")]
    public int DefaultCountDownTime = 10;

    [Serializable]
    public class CountData
    {
        public int Lv;
        public int Second;
    }

    /// <summary>
    /// GetCountTime takes the first entry whose Lv is at or above the player's level, so order
    /// matters. With {10,30},{20,15}, a level 12 player gets 15 seconds. Reversed, a level 5 player
    /// would get 15 instead of 30. Players above every Lv get DefaultCountDownTime.
    /// </summary>
    [Header("倒计时配置~")]
    public List<CountData> CoundDatas;

    [Header("预设")]
    public GameObject ChatItemPref;

    [Space(10)]
    public Toggle TglWorld;
    public GameObject ChatItemGlobalLayoutGO;
    public GameObject ChatItemUnitLayoutGO;
    public GameObject ChatInviteLayoutGO;

    [Space(10)]
    public Transform ChatItemGlobalContainer;
    [Space(10)]
    public InputField InpuFld;
    public ScrollRect ScrollGlobal;
    public ScrollRect ScrollUnit;
    public Button BtnClose;
    public Button BtnSend;
    public Text TextLock;
    public DOTweenPosition _curTween;

    GlobalChatShowType _curSltShowType = GlobalChatShowType.Global;

    /// <summary>
    /// Pool of created rows. Rows beyond the current message count are hidden, not destroyed.
    /// </summary>
    List<GlobalChatItem> _cacheGlobalChatItem = new List<GlobalChatItem>();

    [Space(10)]
    public FriendPanel CurFriendPanel;

    public PopChatConfirmPanel CurPopConfirmPanel;

    public GameObject ReturnMark;

    public GlobalChatShowType CurSltShowType
    {
        get
        {
            return _curSltShowType;
        }
        set
        {
            _curSltShowType = value;
        }
    }

    [Space(10)]
    public GameObject InputRootGO;


    protected override void InitUI()
    {
        base.InitUI();
        // Lets GlobalChatItem reach CurPopConfirmPanel through RelationManager.CurGlobalChatPanel.
        RelationManager.Instance.CurGlobalChatPanel = this;
    }

    protected override void InitEvent()
    {
        // The handler ignores arg, so turning the toggle off also switches to Global and shows the
        // input row.
        TglWorld.onValueChanged.AddListener((bool arg) =>
        {
            _curSltShowType = GlobalChatShowType.Global;
            UpdatePanel();
            InputRootGO.SetActive(true);
        });
        BtnClose.onClick.AddListener(OnBtnCloseClick);
        BtnSend.onClick.AddListener(OnBtnSendClick);

        // Paired with the removal in RemoveEvent, so the handler does not outlive the panel's
        // event lifetime.
        EventDispatcher.Instance.RegistEvent<msgserver_sync_message>(OnReveiveMessage);

        base.InitEvent();
    }

    protected override void RemoveEvent()
    {
        EventDispatcher.Instance.RemoveEvent<msgserver_sync_message>(OnReveiveMessage);
        base.RemoveEvent();
    }

    public override void Show(bool show, params object[] args)
    {
        CheckShowTween(show);

        if (show)
        {
            // When showing, args[0] must be a boxed int: 1 selects world chat, 2 selects friend
            // chat, and any other value keeps the current type. The friend panel is refreshed in
            // every case.
            int sltShowType = (int)args[0];
            if (sltShowType == 1)
            {
                _curSltShowType = GlobalChatShowType.Global;
                UpdatePanel();
                // If the toggle was off, this fires the toggle listener, which runs UpdatePanel
                // again and shows the input row.
                TglWorld.isOn = true;
            }
            else if (sltShowType == 2)
            {
                // If the toggle was on, this fires its listener, which sets Global. That is why
                // Friend is assigned last, after the toggle change.
                TglWorld.isOn = false;
                ChatItemGlobalLayoutGO.gameObject.SetActive(false);
                CurFriendPanel.ToggleFriendInvitation.isOn = false;
                CurFriendPanel.PanelFriendListContent.SetActive(true);
                CurFriendPanel.ToggleFriendList.isOn = true;
                CurFriendPanel.PanelAddListContent.SetActive(false);

                _curSltShowType = GlobalChatShowType.Friend;
            }

            CurFriendPanel.UpdatePanel();
        }

        base.Show(show,args);
    }

    /// <summary>
    /// Acts only when the tween is not playing, so a show or hide during playback skips the
    /// animation and the close button change. ReturnMark reappears only when a show animation
    /// completes.
    /// </summary>
    private void CheckShowTween(bool show)
    {
        if(_curTween != null && _curTween.IsPlaying == false)
        {
            _curTween.ResetTween();
            if (show)
            {
                _curTween.PlayForward();
                BtnClose.gameObject.SetActive(true);
            }
            else
            {
                _curTween.PlayBackward();
                BtnClose.gameObject.SetActive(false);
                ReturnMark.SetActive(false);
            }

            _curTween.OnDOTweenComplete.AddListener(() =>
            {
                if (show)
                {
                    ReturnMark.SetActive(true);
                }
            });
        }
    }

    void UpdatePanel()
    {
        // None leaves the current layout untouched.
        if (_curSltShowType == GlobalChatShowType.None)
            return;

        ChatItemGlobalLayoutGO.gameObject.SetActive(_curSltShowType == GlobalChatShowType.Global);
        // Clears both friend toggles and hides both friend sub-panels, so only the world layout,
        // when selected, stays visible.
        CurFriendPanel.ToggleFriendInvitation.isOn = false;
        CurFriendPanel.PanelFriendListContent.SetActive(false);
        CurFriendPanel.ToggleFriendList.isOn = false;
        CurFriendPanel.PanelAddListContent.SetActive(false);
    }

    public void AddGloalChatItem()
    {
        UpdateGlobalItems(RelationManager.Instance.GlobalChatHistory, _cacheGlobalChatItem, ChatItemPref, ChatItemGlobalContainer);
    }

    /// <summary>
    /// Example: 3 messages with 5 pooled rows updates rows 0–2 and hides rows 3–4. 7 messages with
    /// 5 pooled rows creates 2 new rows. An empty history returns early and leaves existing rows as
    /// they were.
    /// </summary>
    private void UpdateGlobalItems(List<ChatMessageInfo> carfInfoList,List<GlobalChatItem> chatItemList,GameObject pref,Transform parent)
    {
        if (carfInfoList.Count <= 0)
            return;
        GlobalChatItem item;
        int i = 0;
        int count = carfInfoList.Count;
        for (; i < count; i++)
        {
            item = null;
            if (i < chatItemList.Count)
            {
                item = chatItemList[i];
            }
            else
            {
                item = UIManager.Instance.CreateUI<GlobalChatItem>(pref, parent.transform);
                chatItemList.Add(item);
            }
            item.UpdateChatCont(carfInfoList[i]);
            item.Show(true);
        }

        // i continues from the message count, so only the surplus rows are hidden.
        count = chatItemList.Count;
        for (; i < count; i++)
        {
            chatItemList[i].Show(false);
        }
    }

    private void SetChatBoardToBottom(GameConst.ChannelType type)
    {
        if (type == GameConst.ChannelType.kChannelGlobal)
        {
            // A normalized position of zero is the bottom-left corner, which scrolls the world
            // list to its newest end.
            ScrollGlobal.normalizedPosition = Vector2.zero;
        }
    }

    private void OnBtnCloseClick()
    {
        Show(false);
    }

    void OnBtnEscClick()
    {
        Show(false);
    }


    void OnBtnSendClick()
    {
        // Empty input only shows a tip. The text is kept and nothing is sent.
        if(string.IsNullOrEmpty(InpuFld.text))
        {
            Util.ShowDialogTips(GameMsgManager.GetMsg("friend", "enter_chat_info"));
            return;
        }

        // World messages are sent with player ID 0; friend messages use the selected friend's ID.
        int playerID = 0;
        string content = InpuFld.text;
        GameConst.ChannelType channelType = GameConst.ChannelType.kChannelNone;
        switch (_curSltShowType)
        {
            case GlobalChatShowType.Global:
                channelType = GameConst.ChannelType.kChannelGlobal;
                RelationManager.Instance.RPCRelationSendMessageReq(playerID, content, (int)channelType, (obj) =>
                {
                    SprotoType.c2s.msgserver_send_message_req.response rsp = obj as SprotoType.c2s.msgserver_send_message_req.response;
                    // Codes -1 to -4 each map to a localized tip. Any other value is treated as
                    // success.
                    if (rsp.result == -1)
                    {
                        Util.ShowDialogTips("GlobalChatPanel:" + GameMsgManager.GetMsg("friend", "friend_unkonw_error" ));
                    }
                    else if (rsp.result == -4)
                    {
                        Util.ShowDialogTips("GlobalChatPanel:" + GameMsgManager.GetMsg("friend", "friend_can_not_speak" ));
                    }
                    else if (rsp.result == -3)
                    {
                        Util.ShowDialogTips("GlobalChatPanel:" + GameMsgManager.GetMsg("friend", "friend_level_not_enough" ));
                    }
                    else if (rsp.result == -2)
                    {
                        Util.ShowDialogTips("GlobalChatPanel:" + GameMsgManager.GetMsg("friend", "friend_in_cds" ));
                    }
                    else
                    {
                        // Hides the send button and shows the lock label's parent with a
                        // countdown. The delayed callback restores both after the same counTime.
                        int counTime = GetCountTime();
                        BtnSend.gameObject.SetActive(false);
                        TextLock.transform.parent.gameObject.SetActive(true);
                        TextLock.GetComponent<UICountDownCV>().StartCountDown(counTime, null);
                        Loom.QueueOnMainThreadWithDely(() =>
                        {
                            BtnSend.gameObject.SetActive(true);
                            TextLock.transform.parent.gameObject.SetActive(false);
                        }, counTime);
                    }

                });
                break;
            case GlobalChatShowType.Friend:
                channelType = GameConst.ChannelType.kChannelFriend;

                if(CurFriendPanel.SelectedPlayerItem == null)
                {
                    Util.ShowDialogTips(GameMsgManager.GetMsg("friend", "please_slt_a_friend_first"));
                }
                else
                {
                    // The friend path passes channel 1 directly and ignores the response.
                    RelationManager.Instance.RPCRelationSendMessageReq(CurFriendPanel.SelectedPlayerItem.CurPlayerBaseInfo.PlayerID, content, 1, (obj) =>
                    {
                    });
                }
                break;
        }

        // Runs after the switch, so the input is cleared even when no friend is selected or
        // nothing was sent.
        InpuFld.text = string.Empty;
    }

    private object OnReveiveMessage(string eventName, params object[] args)
    {
        // Every sync event rebuilds the whole list from history; the event arguments are not read.
        AddGloalChatItem();
        return null;
    }

    public int GetCountTime()
    {
        for (int i = 0; i < CoundDatas.Count; i++)
        {
            if (InfoManager.Instance.CurPlayerInfo.GetPlayerLv() <= CoundDatas[i].Lv)
            {
                return CoundDatas[i].Second;
            }
        }

        return DefaultCountDownTime;
    }

}
