/*
 * Drives the quest-board popup. It builds one AnnounceItem per board entry, wires each item's
 * start, cancel and reward buttons to server calls, and keeps AnnounceModel's team counters and
 * the team text in step. Showing the panel hides the main scene's primary object and rebuilds the
 * list; a refresh, paid or free, asks the server for a new board and replaces both the model list
 * and the item children. Dispatch crosses panels: the start button stores the item in the model
 * and opens EntrusPanel, and the event that comes back finishes the dispatch with that stored
 * item. OnSortQuestList orders the entries whenever the list is rebuilt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SprotoType;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core;

public class AnnouncementPanel : BasePopupPanel
{
    public GameObject AnnounceItemPrefab;

    public Transform AnnounceItemContainer;

    public Text PartyDetailsText;
    public Text CountDownTimeText;
    public Text DiamondCostText;

    public Button AddPatryBtn;
    public GameObject RushUnCheckedGO;
    public GameObject RushCheckedGO;
    public Button RushUnCheckedBtn;
    public Button RushCheckedBtn;

    /// <summary>
    /// Taken from CountDownTimeText in Init; OnRushStatusNeedGold calls it, so Init must have run
    /// before the panel is shown.
    /// </summary>
    private UICountDownCV countDownCV;

    public Button CloseBtn;
    public Button CloseBtn2;

    [Header("稀有度颜色配置")]
    // TipAwake里面使用，白
    public Color RarityColorWhite;
    // TipAwake里面使用，蓝
    public Color RarityColorBlue;
    // TipAwake里面使用，紫
    public Color RarityColorPurple;
    // TipAwake里面使用，橘
    public Color RarityColorOrange;

    /// <summary>
    /// Price of a paid refresh, shown in DiamondCostText and compared with the player's Gold.
    /// </summary>
    public int RushTaskCostGold = 150;

    public override void Init()
    {
        base.Init();

        countDownCV = CountDownTimeText.GetComponent<UICountDownCV>();

        // Copies the inspector rarity colors into the shared model, so GetRarityColor returns
        // these colors only after this panel has initialized.
        Singleton<AnnounceModel>.Instance.rarityWhite = RarityColorWhite;
        Singleton<AnnounceModel>.Instance.rarityBlue = RarityColorBlue;
        Singleton<AnnounceModel>.Instance.rarityPurple = RarityColorPurple;
        Singleton<AnnounceModel>.Instance.rarityOrange = RarityColorOrange;
    }

    protected override void InitEvent()
    {
        AddPatryBtn.onClick.AddListener(OnAddExtraParty);
        RushUnCheckedBtn.onClick.AddListener(OnRushIntrustNeedGold);
        RushCheckedBtn.onClick.AddListener(OnRushIntrustFree);

        CloseBtn.onClick.AddListener(OnClose);
        CloseBtn2.onClick.AddListener(OnClose);

        // The handler treats this event as a finished dispatch of the item stored in
        // AnnounceModel.CurBoardQuestItem.
        EventDispatcher.Instance.RegistEvent((int)EventID.UIEventID.EventUIEntrusPanelGoPanel, OnUpdateBoardData);
    }

    protected override void RemoveEvent()
    {
        // Only the dispatcher event is removed; button listeners stay on their buttons.
        EventDispatcher.Instance.RemoveEvent((int)EventID.UIEventID.EventUIEntrusPanelGoPanel, OnUpdateBoardData);
    }

    public override void Show(bool show)
    {
        base.Show(show);


        if (show)
        {
            // Hidden here and shown again in OnClose.
            InfoManager.Instance.SetMSPrimaryGO(false);
            UpdatePanel();
        }
    }

    private void UpdatePanel()
    {
        // Shows the paid refresh and countdown while the free cooldown is running, and the free
        // button otherwise.
        OnRushStatusNeedGold(Singleton<AnnounceModel>.Instance.CurrentLeftRushTime > 0);

        #region 检查任务板
        List<AnnounceQuestInfo> freshList = Singleton<AnnounceModel>.Instance.CurBoardQuestInfos;
        // 没有委托任务时，自动免费刷新
        if (freshList.Count <= 0)
        {
            // The refresh is an RPC, so the lines below sort and draw the still-empty list, and
            // the response handler redraws the board later; this call also stamps the free-refresh
            // time.
            OnRushIntrustFree();
        }

        // 进行内容排序
        freshList.Sort(OnSortQuestList);

        // Old items are removed before new ones are created, and the scroll position is reset
        // after filling.
        Util.ClearChild(AnnounceItemContainer);
        for (int i = 0; i < freshList.Count; i++)
        {
            AnnounceItem tempItem = ItemManager.Instance.CreateBoardQuestItem(freshList[i], AnnounceItemPrefab, AnnounceItemContainer);
            UpdateItem(tempItem, freshList[i]);
        }
        AnnounceItemContainer.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        #endregion

        // The extra-team button stays visible until two purchases are recorded.
        AddPatryBtn.gameObject.SetActive(!Singleton<AnnounceModel>.Instance.HasAddToLastParty);

        PartyDetailsText.text = string.Format(
            GameMsgManager.GetMsg("announcement", "announce_team_num_desc"),
            Singleton<AnnounceModel>.Instance.CurProcessQuestNum,
            Singleton<AnnounceModel>.Instance.MaxProcessQuestNum);
        DiamondCostText.text = RushTaskCostGold.ToString();
    }

    void OnAddExtraParty()
    {
        // The price depends on which purchase comes next: with one purchase done, the price for
        // purchase 2 is looked up.
        int costGold = BaseDataConfig.Instance.GetAnnouncementPrice(InfoManager.Instance.CurPlayerInfo.BuyIncreassQuestNum+1);

        string msg = string.Format(GameMsgManager.GetMsg("announcement", "announce_team_num_add_desc"), costGold);
        Util.ShowDialogConfirmable(msg, () =>
        {
            // Gold is checked on the client before the request; a shortfall shows the buy-gold
            // hint and sends nothing.
            if (InfoManager.Instance.CurPlayerInfo.Gold < costGold)
            {
                Util.BuyGoldHint();
                return;
            }

            AnnounceManager.Instance.RPCBuyEntrusQuestNum((pbody) =>
            {
                SprotoType.c2s.general_buy_quest_max_num.response rsp = pbody as SprotoType.c2s.general_buy_quest_max_num.response;
                if (rsp.result)
                {
                    Util.ShowDialogTips(GameMsgManager.GetMsg("announcement", "announce_team_num_add_success"));
                    // OnAddPartyDet runs before BuyIncreassQuestNum goes up, so its button check
                    // sees the old count; UpdatePanel below recomputes the button and also
                    // rebuilds the whole board.
                    OnAddPartyDet();
                    InfoManager.Instance.CurPlayerInfo.SetGold(costGold, false, true);
                    InfoManager.Instance.CurPlayerInfo.BuyIncreassQuestNum += 1;

                    UpdatePanel();

                    // 货币流出log: 消耗钻石购买通告次数
                    FBLogEHelper.Ins.LogDiaBuyNoticeStuffs(costGold);
                }
                else
                {
                    Util.ShowDialogTips(GameMsgManager.GetMsg("announcement", "announce_team_num_add_fail"));
                }
            });
        });
    }

    void OnClose()
    {
        Show(false);
        // Restores the main-scene object hidden when the panel was shown.
        InfoManager.Instance.SetMSPrimaryGO(true);
    }

    void OnRushIntrustNeedGold()
    {
        string msg = string.Format(GameMsgManager.GetMsg("announcement", "announce_renew_desc"), RushTaskCostGold);
        Util.ShowDialogConfirmable(msg, () =>
        {
            // The gold deduction and the success tip happen here, as soon as the confirmation
            // passes; the board itself is replaced only when OnRushIntrust's response arrives with
            // a success result.
            if (InfoManager.Instance.CurPlayerInfo.Gold >= RushTaskCostGold)
            {
                Util.ShowDialogTips(GameMsgManager.GetMsg("announcement", "announce_renew_success"));
                InfoManager.Instance.CurPlayerInfo.SetGold(RushTaskCostGold, false, true);
                OnRushIntrust();

                // 货币流出log:（通告刷新花钻）
                FBLogEHelper.Ins.LogDiaBuyNoticeUpdates(RushTaskCostGold);
            }
            else
            {
                Util.ShowDialogTips(GameMsgManager.GetMsg("announcement", "announce_renew_fail"));
            }
        });
    }

    void OnRushIntrustFree()
    {
        // The refresh time is stored right after the request is sent, without waiting for the
        // reply, so CurrentLeftRushTime returns the full 21600 seconds for the countdown started
        // next.
        OnRushIntrust();
        // 记录时间
        InfoManager.Instance.CurPlayerInfo.LastFreeQuestRefrashTime = Kernel.Instance.LogicTime;

        OnRushStatusNeedGold(true);
    }

    void OnRushIntrust()
    {
        // On a failed result nothing changes: the old items and list stay as they were.
        AnnounceManager.Instance.RPCRefreshEntrusQuest((pbody) =>
        {
            SprotoType.c2s.general_refrash_player_quest.response rsp = pbody as SprotoType.c2s.general_refrash_player_quest.response;
            if (rsp.result)
            {
                // The item children and the model list are both cleared before the refill, so no
                // entry carries over from the old board.
                Util.ClearChild(AnnounceItemContainer);
                Singleton<AnnounceModel>.Instance.CurBoardQuestInfos.Clear();

                foreach (var item in rsp.quest_list)
                {
                    AnnounceQuestInfo tempInfo = new AnnounceQuestInfo(item);
                    Singleton<AnnounceModel>.Instance.CurBoardQuestInfos.Add(tempInfo);
                }

                // 需要让完成排在最前面, 同时完成之间看稀有度
                Singleton<AnnounceModel>.Instance.CurBoardQuestInfos.Sort(OnSortQuestList);

                foreach (AnnounceQuestInfo item in Singleton<AnnounceModel>.Instance.CurBoardQuestInfos)
                {
                    AnnounceItem tempItem = ItemManager.Instance.CreateBoardQuestItem(item, AnnounceItemPrefab, AnnounceItemContainer);
                    UpdateItem(tempItem, item);
                }

                AnnounceItemContainer.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            }
        });
    }

    /// <summary>
    /// Passing true shows the paid button with a countdown of the remaining cooldown. When the
    /// countdown ends, its callback calls this method with false, which shows the free button and
    /// hides the countdown text.
    /// </summary>
    void OnRushStatusNeedGold(bool value)
    {
        RushUnCheckedGO.SetActive(value);
        CountDownTimeText.gameObject.SetActive(value);

        RushCheckedGO.SetActive(!value);

        if (value)
        {
            // 进行倒计时
            countDownCV.StartCountDown(Singleton<AnnounceModel>.Instance.CurrentLeftRushTime, () => { OnRushStatusNeedGold(false); });
        }
    }

    // 初始化看板中按钮控件的相关事件
    private void OnInitItemEvent(AnnounceItem tempItem)
    {
        // 开始委托按钮
        tempItem.StartEntrustBtn.onClick.AddListener(() =>
        {
            // Blocks dispatch when no team is free; otherwise the item is stored in the model for
            // EntrusPanel and the later event handler to use.
            if (Singleton<AnnounceModel>.Instance.CurProcessQuestNum <= 0)
            {
                Util.ShowDialogTips(GameMsgManager.GetMsg("announcement", "announce_team_full"));
                return;
            }

            Singleton<AnnounceModel>.Instance.CurBoardQuestItem = tempItem;
            UIManager.Instance.ShowUI<EntrusPanel>();
        });
        // 取消委托按钮
        tempItem.StopEntrustBtn.onClick.AddListener(() =>
        {
            Util.ShowDialogConfirmable(GameMsgManager.GetMsg("announcement", "announce_del_desc"), () =>
            {
                AnnounceManager.Instance.RPCCancelEntrusQuest(tempItem.announceQstInfo.QuestID, (pbody) =>
                {
                    SprotoType.c2s.general_cancel_quest.response rsp = pbody as SprotoType.c2s.general_cancel_quest.response;
                    if (rsp.result)
                    {
                        // Cancelling returns the item to the needs-dispatch state: its creature
                        // tags leave the shared list, its tag list is cleared, the countdown
                        // stops, and one team is returned.
                        tempItem.CanGetReward = false;
                        tempItem.IsEntrust = false;
                        tempItem.IsNeedSend = true;

                        tempItem.announceQstInfo.QuestPokemonTag.ForEach(pokeTag => {
                            Debug.Log("Poke Tag:" + pokeTag);
                            // List.Remove drops only the first matching tag, so exactly one shared
                            // entry goes per tag in this quest.
                            Singleton<AnnounceModel>.Instance.CurTotalEntrusPokemons.Remove(pokeTag);
                        });
                        tempItem.announceQstInfo.QuestPokemonTag.Clear();

                        tempItem.StopCountDown();
                        tempItem.UpdateItem(tempItem.announceQstInfo);

                        OnCancelPartyDet();
                        Debug.Log("CurTotalEntrusPokemons Count:" + Singleton<AnnounceModel>.Instance.CurTotalEntrusPokemons.Count);
                    }
                    else
                    {
                        Util.ShowDialogTips(GameMsgManager.GetMsg("announcement", "announce_del_fail"));
                    }
                });
            });
        });
        // 领取委托奖励
        tempItem.GetRewardBtn.onClick.AddListener(() =>
        {
            AnnounceManager.Instance.RPCEarnEntrusQuestReward(tempItem.announceQstInfo.QuestID, (pbody) =>
            {
                SprotoType.c2s.general_earn_quest_reward.response rsp = pbody as SprotoType.c2s.general_earn_quest_reward.response;
                if (rsp.result)
                {
                    tempItem.announceQstInfo.QuestPokemonTag.ForEach(pokeTag =>
                    {
                        Debug.Log("Poke Tag:" + pokeTag);
                        Singleton<AnnounceModel>.Instance.CurTotalEntrusPokemons.Remove(pokeTag);
                        Debug.Log("当前已派遣的精灵数量:" + Singleton<AnnounceModel>.Instance.CurTotalEntrusPokemons.Count);
                    });

                    tempItem.Show(false);

                    List<SystemItemInfo> infoList = new List<SystemItemInfo>();
                    // Three or more creatures earn every reward slot; fewer earn only the first
                    // two, so announceRewardInfos must hold at least two entries.
                    if (tempItem.announceQstInfo.QuestPokemonTag.Count >= 3)
                    {
                        infoList.AddRange(tempItem.announceRewardInfos);
                    }
                    else
                    {
                        infoList.Add(tempItem.announceRewardInfos[0]);
                        infoList.Add(tempItem.announceRewardInfos[1]);
                    }
                    UIManager.Instance.ShowUI<GeneralAwardPanel>(true, infoList);
                    OnCancelPartyDet();

                    // The finished quest is removed from the player's board by ID; the item itself
                    // was only hidden above.
                    AnnounceQuestInfo oldInfo = InfoManager.Instance.CurPlayerInfo.BoardQuestInfos.Find((questInfo) => questInfo.QuestID == tempItem.announceQstInfo.QuestID);
                    InfoManager.Instance.CurPlayerInfo.BoardQuestInfos.Remove(oldInfo);

                    // Recomputes the board's red point now that the entry is gone.
                    USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kBoard);

                    // 第一次领取委托任务奖励后进行log
                    FBLogEHelper.Ins.NotiSysGetRewardOnce();
                }
                else
                {
                    Util.ShowDialogTips(GameMsgManager.GetMsg("announcement", "announce_reward_fail"));
                }
            });
        });
    }

    // 为委托任务列表排序
    private int OnSortQuestList(AnnounceQuestInfo x,AnnounceQuestInfo y)
    {
        // Orders finished quests (completion time reached) first, then running ones, then
        // undispatched ones by rarity, highest first. Entries in the same dispatched group compare
        // equal.
        DateTime currTime = Util.GetUnixDateTime(Kernel.Instance.LogicTime);
        GlobalQuestConfig.GlobalBoardQuestConfigData xQuestData = GlobalQuestConfig.Instance.GetBoardQuestDataByTag(x.QuestTag);
        GlobalQuestConfig.GlobalBoardQuestConfigData yQuestData = GlobalQuestConfig.Instance.GetBoardQuestDataByTag(y.QuestTag);

        // 判断xy的前后顺序
        if(x.QuestCompeleteTime > 0)
        {
            if(y.QuestCompeleteTime > 0)
            {
                DateTime xTime = Util.GetUnixDateTime(x.QuestCompeleteTime);
                DateTime yTime = Util.GetUnixDateTime(y.QuestCompeleteTime);

                // Example: x finished and y still running gives -1, so x comes first; both
                // finished or both running gives 0.
                if (currTime >= xTime)
                {
                    if (currTime >= yTime)
                    {
                        // List.Sort is not stable, so entries that compare equal keep no
                        // guaranteed order.
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    if (currTime >= yTime)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            else
            {
                // Any dispatched x sorts ahead of an undispatched y.
                return -1;
            }
        }
        else
        {
            // x未指派，若y为指派中或已完成，则y排在前面
            if (y.QuestCompeleteTime > 0)
            {
                return 1;
            }
            else
            {
                // Negating the comparison puts higher rarity first: rarity 4 against 2 gives -1,
                // so x leads.
                return -xQuestData.QuestRarity.CompareTo(yQuestData.QuestRarity);
            }
        }
    }

    // 响应看板更新的消息
    private System.Object OnUpdateBoardData(string eventName, System.Object args)
    {
        // Always returns null; only the side effect matters.
        UpdateBoardStatus();
        return null;
    }

    // 更新任务看板数据
    void UpdateBoardStatus()
    {
        // Needs the start button to have stored an item first. The method clears it again at the
        // end, so each event finishes one dispatch.
        AnnounceItem tempItem = Singleton<AnnounceModel>.Instance.CurBoardQuestItem;
        GlobalQuestConfig.GlobalBoardQuestConfigData data = GlobalQuestConfig.Instance.GetBoardQuestDataByTag(tempItem.announceQstInfo.QuestTag);

        tempItem.CanGetReward = false;
        tempItem.IsNeedSend = false;
        tempItem.IsEntrust = true;

        // The completion time is now plus the configured duration; with a 3600-second duration,
        // the countdown below starts at 3600.
        tempItem.announceQstInfo.QuestCompeleteTime = Kernel.Instance.LogicTime + data.QuestDuration;

        // 更新时间
        DateTime currTime = Util.GetUnixDateTime(Kernel.Instance.LogicTime);
        DateTime entrusTime = Util.GetUnixDateTime(tempItem.announceQstInfo.QuestCompeleteTime);
        // IsEntrust was just set true, so this branch always runs and one team is taken.
        if (tempItem.IsEntrust)
        {
            tempItem.StartCountDown((int)(entrusTime - currTime).TotalSeconds);
            OnProcessPartyDet();
        }

        // 同步更新已保存的看板信息
        Singleton<AnnounceModel>.Instance.CurBoardQuestInfos.Find(
            (item )=> { return item.QuestID == tempItem.announceQstInfo.QuestID;}).QuestCompeleteTime
            = Kernel.Instance.LogicTime + data.QuestDuration;

        // The model entry with the same QuestID got the same completion time just above; that
        // entry must exist, because the result of Find is used directly. Clearing the stored item
        // keeps a later event from reusing it.
        Singleton<AnnounceModel>.Instance.CurBoardQuestItem = null;
    }

    // 更新任务看板信息
    private void UpdateItem(AnnounceItem tempItem, AnnounceQuestInfo tempInfo)
    {
        // 初始化按钮事件
        OnInitItemEvent(tempItem);

        // 更新时间
        DateTime currTime = Util.GetUnixDateTime(Kernel.Instance.LogicTime);
        DateTime entrusTime = Util.GetUnixDateTime(tempInfo.QuestCompeleteTime);
        // A quest can be claimed only when its completion time is set and strictly in the past; a
        // time equal to the logic time still counts as running.
        tempItem.CanGetReward = tempInfo.QuestCompeleteTime > 0 ? ((currTime - entrusTime).TotalSeconds > 0) : false;
        // With creatures assigned and nothing to claim, the item counts as running; with no
        // creatures it needs dispatching. Example: 2 tags and a completion time 90 seconds ahead
        // give IsEntrust with a 90-second countdown.
        tempItem.IsEntrust = tempInfo.QuestPokemonTag.Count > 0 && !tempItem.CanGetReward;
        tempItem.IsNeedSend = tempInfo.QuestPokemonTag.Count <= 0 && !tempItem.CanGetReward;

        if (tempItem.IsEntrust)
        {
            int leftTime = (int)(entrusTime - currTime).TotalSeconds;
            tempItem.TaskLeftTimeText.text = Util.GetFormatTime(leftTime);
            tempItem.StartCountDown(leftTime);
        }
    }

    // 创建一个附加任务队伍
    void OnAddPartyDet()
    {
        // A purchase raises both the free count and the maximum, so one more team is free at once.
        Singleton<AnnounceModel>.Instance.CurProcessQuestNum++;
        Singleton<AnnounceModel>.Instance.MaxProcessQuestNum++;
        Singleton<AnnounceModel>.Instance.AlredayAddPartyTime++;

        AddPatryBtn.gameObject.SetActive(!Singleton<AnnounceModel>.Instance.HasAddToLastParty);
        PartyDetailsText.text = string.Format(GameMsgManager.GetMsg("announcement", "announce_team_num_desc"), 
            Singleton<AnnounceModel>.Instance.CurProcessQuestNum, 
            Singleton<AnnounceModel>.Instance.MaxProcessQuestNum);
    }

    // 开始委托操作则减少一个小组
    void OnProcessPartyDet()
    {
        Singleton<AnnounceModel>.Instance.CurProcessQuestNum--;
        // Floors the free count at 0 when a dispatch starts.
        if(Singleton<AnnounceModel>.Instance.CurProcessQuestNum <= 0)
        {
            Singleton<AnnounceModel>.Instance.CurProcessQuestNum = 0;
        }

        PartyDetailsText.text = string.Format(GameMsgManager.GetMsg("announcement", "announce_team_num_desc"), 
            Singleton<AnnounceModel>.Instance.CurProcessQuestNum, 
            Singleton<AnnounceModel>.Instance.MaxProcessQuestNum);
    }

    // 当取消委托之后，需要增加一个可用队伍
    void OnCancelPartyDet()
    {
        Singleton<AnnounceModel>.Instance.CurProcessQuestNum++;
        // Caps the free count at the current maximum when a team comes back.
        if(Singleton<AnnounceModel>.Instance.CurProcessQuestNum >= Singleton<AnnounceModel>.Instance.MaxProcessQuestNum)
        {
            Singleton<AnnounceModel>.Instance.CurProcessQuestNum = Singleton<AnnounceModel>.Instance.MaxProcessQuestNum;
        }
        PartyDetailsText.text = string.Format(GameMsgManager.GetMsg("announcement", "announce_team_num_desc"), 
            Singleton<AnnounceModel>.Instance.CurProcessQuestNum, 
            Singleton<AnnounceModel>.Instance.MaxProcessQuestNum);
    }
}
