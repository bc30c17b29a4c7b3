/*
 * Runs the ranked-match lobby screen: it wires buttons to sub-panels, server requests and team
 * selection, and redraws each section from player and season data. Showing the panel and each
 * broadcast of the ranking update event both lead into OnUpdateRankingData. That method repaints
 * the team slots, chapter, season countdown, statistics, grade rewards, grade progress, score
 * multiplier and daily first-win button, then the hour-of-day activity windows. Init copies the
 * inspector-configured time windows into RedPointModel. Each refresh writes the saved chapter into
 * RankModel.AreaID, which BeginNormalMatch later sends with the team when it asks to queue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankingPanel : BaseUI
{
    /// <summary>
    /// This panel dispatches the same id after claiming the first-win reward, and the purchase
    /// panel dispatches it after a buy, so both paths end in OnUpdateRankingData.
    /// </summary>
    private const int RankFinishInfoUpdateEvent = 13016;          // 天梯赛信息更新事件

    public Button     NormalMatchBtn;                         // 普通匹配按钮
    public Button     TeamSelectBtn;                          // 选择精灵按钮
    public Button     FirstWinRewardBtn;                      // 每日首胜奖励按钮
    public Button     CloseBtn;                               // 关闭天梯赛面板按钮
    public Button     AllGradeBtn;                            // 所有连胜奖励
    public Button     ChapterSelectBtn;                       // 章节选择按钮
    public Text       ChapterSelectTxt;                       // 章节选择文本
    public GameObject NewChapterUnlockedHint;                 // 章节解锁提示
    /// <summary>
    /// These three slot arrays share one index per team member, so each must be at least as long as
    /// the confirmed team list returned by ExploreTeamModel.
    /// </summary>
    public Image[]    ExplorePokemonFrames;                   // 探险精灵头像框
    public Image[]    ExplorePokemonImgs;                     // 探险精灵头像
    public Image[]    ExploreNoPokemonImgs;                   // 探险精灵空闲位

    [Header("子面板预设")]
    public RankingChapterSelectPanel ChapterSelectPanel;      // 章节选择面板
    public RankingCurChapterPanel    CurChapterPanel;         // 天梯赛介绍面板
    public RankingAllGradePanel      AllGradePanel;           // 所有天梯赛奖励面板
    public RankingMallPanel          ShopPanel;               // 商店面板
    
    [Header("左侧信息部分")]
    public Text       SeasonFinishTimeTxt;                     // 赛季结束时间文本
    public Text       MatchTimeTxt;                            // 匹配数文本
    public Text       MatchWinCountTxt;                        // 胜利数文本
    public Text       MatchWinRateTxt;                         // 胜率文本
    public GameObject GeneralRewardItemPrefab;                 // 通用UI道具预设
    public GameObject NoAnyDanRewardGO;                        // 没有段位奖励情况
    public GameObject NoAnyDanLevelUpRewardGO;                 // 没有段位晋级奖励情况
    public Transform  DanRewardTrans;                          // 段位奖励的父节点
    public Transform  DanLevelUpRewardTrans;                   // 段位晋级奖励的父节点

    [Header("奖杯部分")]
    public Image      DanImage;                                // 段位图片
    public Text       DanNameTxt;                              // 段位名字文本
    public Text       DanProgressTxt;                          // 段位进度文本
    public Slider     DanProgressSlider;                       // 段位进度条
    
    [Header("倍率部分")]
    public Button     DoubleInfoAddBtn;                        // 积分提升按钮
    public Image      QuadrupleAddImg;                         // 4倍积分提升背景
    public Image      QuadPlusSample;                          // 体验4倍积分加成文本
    public Text       QuadrupleAddLeftTime;                    // 4倍积分提升剩余时间文本
    public Image      DoubleAddImg;                            // 2倍积分提升背景
    public Image      DoublePlusSample;                        // 体验2倍积分加成文本
    public Text       DoubleAddLeftTime;                       // 2倍积分提升剩余时间文本
    public Image      NoScoreAddImg;                           // 积分无提升背景
    
    [Header("商店部分")]
    public Button     MallBtn;                                // 天梯赛商店按钮

    [Header("特效")]
    public GameObject BGEffectGO;                              // 背景特效
    public Transform  BGEftTrans;                              // 背景特效的父节点

    [Header("配置的活动段时间信息")]
    public List<TimeDurationData> AllTimeDuaDatas;             // 所有活动配置时间段
    public GameObject NotInTimeDuaGO;                          // 没有当前活动时间段
    
    [Header("竞技场BGM")]
    public DYAudioItem BGMMatchmaking;
   
    /// <summary>
    /// Refilled from ExploreTeamModel on each refresh that finds a stored team; otherwise it keeps
    /// the previous list.
    /// </summary>
    private List<PokemonInfo> curPokemonInfos = new List<PokemonInfo>();

    public override void Init()
    {
        base.Init();
        // 保存活动配置时间段信息
        Singleton<RedPointModel>.Instance.AllTimeDuaDatas = new List<TimeDurationData>(AllTimeDuaDatas);
    }
    
    public override void Show(bool show, params System.Object[] args)
    {
        base.Show(show, args);
        
        // Set whether the panel is being shown or hidden.
        ExploreManager.Instance.CurConfirmType = ConfirmSltPanelType.kAdventure;
        if (show)
        {
            // The refresh runs before the effect and music, so the panel is filled when the effect
            // starts.
            UpdatePanel();
            // Each call instantiates another copy of the effect under BGEftTrans.
            ShowBGEft();
            AudioManager.Instance.SwitchBGM(BGMMatchmaking, true);
        }
    }

    protected override void InitEvent()
    {
        // 普通匹配按钮
        NormalMatchBtn.onClick.AddListener(BeginNormalMatch);
        
        // 选择精灵按钮
        TeamSelectBtn.onClick.AddListener(SelectPokemon);
        
        // 积分提升按钮
        DoubleInfoAddBtn.onClick.AddListener(AddDoubleInfoScore);
        
        // 每日首胜奖励按钮
        FirstWinRewardBtn.onClick.AddListener(() =>
        {
            RankingManager.Instance.RPCAdventureEarnFinalReward(new RpcRspHandler((rpcRsp) =>
            {
                var ackRsp = rpcRsp as SprotoType.c2s.adventure_earn_first_win_reward.response;
                // Status becomes 3 and the event fires only when the call succeeds and carries
                // reward items; a success without items changes nothing here.
                if (ackRsp.result)
                {
                    if (ackRsp.HasReward_item)
                    {
                        List<ItemInfo> getItems = new List<ItemInfo> ();
                        for (int i = 0; i < ackRsp.reward_item.Count; i++)
                        {
                            getItems.Add(new ItemInfo(ackRsp.reward_item[i]));
                        }
                        UIManager.Instance.ShowUI<GeneralAwardPanel> (true, getItems);

                        InfoManager.Instance.CurPlayerInfo.DailyFirstWinRewardStatus = 3;
                        // The dispatch re-enters OnUpdateRankingData, where status 3 hides the
                        // first-win button.
                        EventDispatcher.Instance.DispatchEvent(RankFinishInfoUpdateEvent);
                    }
                } else {
                    Util.ShowDialogTips (GameMsgManager.GetMsg("common", "tips_get_reward_false"));
                }
            }));
        });
        
        // 关闭天梯赛面板按钮
        CloseBtn.onClick.AddListener(() =>
        {
            // Hides this panel and restores the main screen's primary object, sends the
            // season-finish request only while RankLastSeasonRewardStat is set, then switches back
            // to the main-scene music.
            Show(false);
            InfoManager.Instance.SetMSPrimaryGO(true);
            
            // 天梯赛结算请求
            if (InfoManager.Instance.CurPlayerInfo.RankLastSeasonRewardStat)
            {
                RankingManager.Instance.RankingSeasonFinishRequest();
            }
            // 切换主场景BGM
            InfoManager.Instance.CurMainScCtr.SwitchMainSceneBGM();
        });
        
        // 所有天梯赛奖励按钮
        AllGradeBtn.onClick.AddListener(() =>
        {
            if (AllGradePanel != null)
            {
                AllGradePanel.Show(true);
            }
        });
       
        // 天梯赛章节选择按钮
        ChapterSelectBtn.onClick.AddListener(() =>
        {
            if (ChapterSelectPanel != null)
            {
                // The unlock flag is passed to the chapter panel as its show argument.
                var bNew = RankingManager.Instance.HasNewRankAreaUnlocked();
                ChapterSelectPanel.Show(true, bNew);
            }
        });
        
        // 天梯赛商店按钮
        MallBtn.onClick.AddListener(() =>
        {
            if (ShopPanel != null)
            {
                ShopPanel.Show(true);
            }
        });

        // RemoveEvent unregisters this same handler with the same id.
        EventDispatcher.Instance.RegistEvent(RankFinishInfoUpdateEvent, OnUpdateRankingData);
    }

    protected override void RemoveEvent()
    {
        EventDispatcher.Instance.RemoveEvent(RankFinishInfoUpdateEvent, OnUpdateRankingData);
    }

    private void UpdatePanel()
    {
        // The null arguments are fine because the handler never reads them.
        OnUpdateRankingData(null, null);
    }

    // 积分提升操作
    private void AddDoubleInfoScore()
    {
        UIManager.Instance.ShowUI<RankingPurchusePanel>(true);
    }

    // 选择队伍面板
    private void SelectPokemon()
    {
        UIManager.Instance.ShowUI<ExploreConfirmPanel>(true);
    }

    // 开始进入天梯赛
    private void BeginNormalMatch()
    {
        // 上阵精灵
        if (!Singleton<ExploreTeamModel>.Instance.HasStorageTeamKey)
        {
            // With no stored team, the button opens team selection instead of queuing.
            UIManager.Instance.ShowUI<ExploreConfirmPanel>(true);
            return ; 
        }
        
        // IsStartRanking is set after a successful queue request, so a repeat click is refused
        // here with a tip.
        if (Singleton<RankModel>.Instance.IsStartRanking)
        {
            // 正在匹配战斗中
            Util.ShowDialogTips(GameMsgManager.GetMsg("common", "tips_battle_fail_desc"));
            return ; 
        }
        
        // 开始匹配
        List<int> idList = Singleton<ExploreTeamModel>.Instance.ConfirmPokemonID;
        // Sends the confirmed team ids and the AreaID written by the last refresh; nothing happens
        // on a failed response.
        ExploreManager.Instance.RPCAdventureBeginMatch(idList, Singleton<RankModel>.Instance.AreaID
        , new RpcRspHandler((rpcRsp) =>
        {
            var ackRsp = rpcRsp as SprotoType.c2s.adventure_begin_match.response;
            if (ackRsp.result)
            {
                // On success this starts battle recording, hides the lobby, marks ranking as
                // started and shows the global waiting panel.
                BattleRecordMgr.Instance.StartBattleRecord();
                DYLogger.Log("进入匹配队列-排位赛界面");
                // 关闭排位赛界面，显示匹配等待界面
                Show(false);
                Singleton<RankModel>.Instance.IsStartRanking = true;
                UIManager.Instance.GlobalCanvas.WaitingPanel.Show(true);
                InfoManager.Instance.SetMSPrimaryGO(true);
            }
        }));
    }

    /// <summary>
    /// Rebuilds the whole panel from current model data; the order matters because
    /// HideAllScoreAddHint and ShowAllNoPokemonImg reset state that later steps turn back on.
    /// </summary>
    private System.Object OnUpdateRankingData(string eventName, params System.Object[] args)
    {        
        // 设置精灵
        ShowAllNoPokemonImg();
        // Every placeholder is shown first; only slots with a non-null info get frame and icon and
        // hide their placeholder, so empty or null slots stay blank.
        if (Singleton<ExploreTeamModel>.Instance.HasStorageTeamKey)
        {
            this.curPokemonInfos = Singleton<ExploreTeamModel>.Instance.GetConfirmInfosByID();
            for (int i = 0; i < this.curPokemonInfos.Count; i++)
            {
                if (this.curPokemonInfos[i] != null)
                {
                    // The icon name is the tag followed by the rank, joined with no separator.
                    var spriteName = $"{this.curPokemonInfos[i].PokemonTag}{this.curPokemonInfos[i].PokemonRank}";
                    // The frame sprite is chosen by the awake value through AnnounceModel.
                    ExplorePokemonFrames[i].sprite = GenericResourceManager.Instance.GetSprite(Singleton<AnnounceModel>.Instance.GetCurrentColorFrame(this.curPokemonInfos[i].PokeAwake));
                    ExplorePokemonImgs[i].sprite = GenericResourceManager.Instance.GetIcon (spriteName);
                    ExploreNoPokemonImgs[i].gameObject.SetActive(false);
                }
            }
        }

        // 设置当前选择的章节
        Singleton<RankModel>.Instance.AreaID = Singleton<SiginResetManager>.Instance.GetRankingSelectedChapter();
        ChapterSelectTxt.text = Singleton<RankModel>.Instance.CurrentChapterName;
        // The hint appears whenever RankingManager reports a newly unlocked area.
        NewChapterUnlockedHint.SetActive(RankingManager.Instance.HasNewRankAreaUnlocked());
        
        // 数据
        var info = InfoManager.Instance.CurPlayerInfo;
        var season = Singleton<RankModel>.Instance.CurRankSeasonInfo;
        // 当前段位
        var curRankLevel = RankingManager.Instance.GetCurrentGradeByScore(info.RankSeasonTotalScore);
        
        // 首次打开天梯赛面板
        if (Singleton<SiginResetManager>.Instance.GetFirstOpenRankPanel())
        {
            if (CurChapterPanel != null)
            {
                CurChapterPanel.Show(true);
            }
            Singleton<SiginResetManager>.Instance.SaveFirstOpenRankPanel();
        }

        // 天梯赛时间
        UnityEngine.Debug.LogError("本赛季结束时间：" + Util.GetUnixDateTime(season.SeasonFinishTime));
        UnityEngine.Debug.LogError("本地服务器时间:" + Util.GetUnixDateTime(Kernel.Instance.LogicTime));
        // The season countdown uses server logic time; for example, 2.5 days left shows 2 days,
        // 5.9 hours shows 5 hours, and 40 minutes shows 40 minutes.
        var timeSpan = Util.GetUnixDateTime(season.SeasonFinishTime) - Util.GetUnixDateTime(Kernel.Instance.LogicTime);
        if (timeSpan.TotalDays >= 1)
        {
            SeasonFinishTimeTxt.text = string.Format(GameMsgManager.GetMsg("ranking", "ranking_info_time_text"),string.Format(GameMsgManager.GetMsg("common", "time_unit_day"), (int)timeSpan.TotalDays));
        }
        else if (timeSpan.TotalHours >= 1 && timeSpan.TotalDays < 1)
        {
            SeasonFinishTimeTxt.text = string.Format(GameMsgManager.GetMsg("ranking", "ranking_info_time_text"),string.Format(GameMsgManager.GetMsg("common", "time_unit_hour"), (int)timeSpan.TotalHours));
        }
        else if (timeSpan.TotalMinutes >= 1 && timeSpan.TotalHours < 1)
        {
            SeasonFinishTimeTxt.text = string.Format(GameMsgManager.GetMsg("ranking", "ranking_info_time_text"),string.Format(GameMsgManager.GetMsg("common", "time_unit_minute"), (int)timeSpan.TotalMinutes));
        }
        else if (timeSpan.TotalMinutes < 1)
        {
            // Under one minute, including an already passed finish time, the text shows 0 minutes.
            SeasonFinishTimeTxt.text = string.Format(GameMsgManager.GetMsg("ranking", "ranking_info_time_text"),string.Format(GameMsgManager.GetMsg("common", "time_unit_minute"), 0));
        }

        // 统计
        MatchTimeTxt.text = string.Format(GameMsgManager.GetMsg("ranking", "ranking_info_totalnum_text"), info.RankSeasonMatchedCount.ToString());
        MatchWinCountTxt.text = string.Format(GameMsgManager.GetMsg("ranking", "ranking_info_totalwin_text"), info.RankSeasonMatchWinCount.ToString());
        // With no matches and no wins the rate is "-"; otherwise, for example, 7 wins in 20
        // matches gives 7/20*100 = 35, shown as "35%".
        if (info.RankSeasonMatchedCount == 0 && info.RankSeasonMatchWinCount == 0)
        {
            MatchWinRateTxt.text = "-";
        }
        else
        {
            MatchWinRateTxt.text = string.Format(GameMsgManager.GetMsg("ranking", "ranking_info_rate_text"), (Mathf.RoundToInt(info.RankSeasonMatchWinCount /(float)info.RankSeasonMatchedCount * 100f)+ "%"));
        }

        // 设置奖励
        Util.ClearChild(DanRewardTrans);
        Util.ClearChild(DanLevelUpRewardTrans);
        // Level 0 or below has no current-grade rewards; for example, at level 3 with a season cap
        // of 5, grade 3 rewards fill DanRewardTrans and grade 4 rewards fill
        // DanLevelUpRewardTrans.
        if (curRankLevel > 0)
        {
            var curRankRewardData = BaseDataConfig.Instance.GetRankGradeRewardDataByTag(season.SeasonBeginDay, curRankLevel);
            foreach (var keyValueData in curRankRewardData.kvDatas)
            {
                var systemItemInfo = new SystemItemInfo(keyValueData.RewardTag, keyValueData.RewardNum);
                ItemManager.Instance.CreateRewardItem(systemItemInfo, GeneralRewardItemPrefab, DanRewardTrans);
            }
        }
        if (curRankLevel < season.SeasonLimitHighLevel)
        {
            Debug.Log("开服时间:" + season.SeasonBeginDay);
            // Reward data is looked up by season start day plus grade, so each season can use its
            // own table.
            var curRankLevelUpData = BaseDataConfig.Instance.GetRankGradeRewardDataByTag(season.SeasonBeginDay, curRankLevel+1);
            foreach (var keyValueData in curRankLevelUpData.kvDatas)
            {
                var systemItemInfo = new SystemItemInfo(keyValueData.RewardTag, keyValueData.RewardNum);
                ItemManager.Instance.CreateRewardItem(systemItemInfo, GeneralRewardItemPrefab, DanLevelUpRewardTrans);
            }
        }
        // The placeholders use the same level tests as the two reward blocks above, so each list
        // shows either items or its empty placeholder.
        NoAnyDanRewardGO.SetActive(curRankLevel <= 0);
        NoAnyDanLevelUpRewardGO.SetActive(curRankLevel >= season.SeasonLimitHighLevel);
        
        // 更新段位进度
        string gradeMsgStr = "ranking_level_name_text_" + curRankLevel;
        // The grade name key is built by appending the level number to a fixed prefix.
        DanImage.sprite = GenericResourceManager.Instance.GetCommonCupSprite(curRankLevel);
        DanNameTxt.text = GameMsgManager.GetMsg("ranking", gradeMsgStr);
        // At or above the season cap the text shows only the raw score and the slider is full.
        if (season != null && curRankLevel >= season.SeasonLimitHighLevel)
        {
            DanProgressTxt.text = string.Format("{0}", info.RankSeasonTotalScore);
            DanProgressSlider.value = 1.0f;
        }
        else
        {
            var score = RankingManager.Instance.GetCurrentScoreByGrade(curRankLevel + 1);
            DanProgressTxt.text = string.Format("{0}/{1}", info.RankSeasonTotalScore, score);
            // Progress is measured against the next grade's threshold; for example, 1200 points
            // toward 1500 shows "1200/1500" and a slider value of 0.8.
            DanProgressSlider.value = info.RankSeasonTotalScore / (float)score;
        }

        // 倍率增加文本
        HideAllScoreAddHint();
        var _proportionInfo = RankingManager.Instance.GetRankProportionInfo();
        Debug.Log("倍率:" + _proportionInfo.Proportion);
        // A multiplier of 4 or more shows the quadruple block, 2 up to under 4 the double block,
        // and anything lower shows the button with the no-bonus background only while purchases
        // remain.
        if (_proportionInfo.Proportion >= 4)
        {
            DoubleInfoAddBtn.gameObject.SetActive(true);
            QuadrupleAddImg.gameObject.SetActive(true);
            QuadrupleAddLeftTime.text =string.Format(GameMsgManager.GetMsg("ranking", "ranking_reward_num_text"),_proportionInfo.RemainTime);
            // The sample text object is hidden once no purchases remain.
            if (info.RankQuadrupleBuyLeftTime <= 0)
            {
                QuadPlusSample.gameObject.SetActive(false);
            }
        }
        else if (_proportionInfo.Proportion >=2 && _proportionInfo.Proportion < 4) // 现在设定  2<=_proportionInfo.Proportion < 4  
        {
            DoubleInfoAddBtn.gameObject.SetActive(true);
            DoubleAddImg.gameObject.SetActive(true);
            DoubleAddLeftTime.text = string.Format(GameMsgManager.GetMsg("ranking", "ranking_reward_num_text"), _proportionInfo.RemainTime);
            if (info.RankQuadrupleBuyLeftTime <= 0)
            {
                DoublePlusSample.gameObject.SetActive(false);
            }
        }
        else
        {
            if (info.RankQuadrupleBuyLeftTime > 0)
            {
                DoubleInfoAddBtn.gameObject.SetActive(true);
                NoScoreAddImg.gameObject.SetActive(true);
            }
        }

        // 每日首胜奖励
        switch (info.DailyFirstWinRewardStatus)
        {
            case 1:
                FirstWinRewardBtn.gameObject.SetActive(true);
                FirstWinRewardBtn.interactable = false;
                break;
            case 2:
                FirstWinRewardBtn.gameObject.SetActive(true);
                FirstWinRewardBtn.interactable = true;
                break;
            case 3:
                FirstWinRewardBtn.gameObject.SetActive(false);
                break;
        }
        
        // 检查当前是否为活动时间
        CheckCurTimeDuaState();
        
        // The handler returns null because the dispatcher's callback signature expects an object.
        return null;
    }

    // 防止精灵没有显示的情况，默认先全部不显示
    private void ShowAllNoPokemonImg()
    {
        for (int i = 0; i < ExploreNoPokemonImgs.Length; i++)
        {
            ExploreNoPokemonImgs[i].gameObject.SetActive(true);
        }
    }

    // 积分提升提示默认全部不显示
    private void HideAllScoreAddHint()
    {
        DoubleInfoAddBtn.gameObject.SetActive(false);
        QuadrupleAddImg.gameObject.SetActive(false);
        DoubleAddImg.gameObject.SetActive(false);
        NoScoreAddImg.gameObject.SetActive(false);
    }

    // 激活背景特效
    private void ShowBGEft()
    {
        // The effect is set to activate and deactivate itself, then started at once.
        var tempGo = Util.Instantiate(BGEffectGO, BGEftTrans);
        var uiEffect = Util.GetComponent<UIEffectItem>(tempGo, true);
        uiEffect.AutoActive = true;            
        uiEffect.AutoUnActive = true;           
        uiEffect.ShowEffect();
    }

    // 检查当前是否为活动时间
    private void CheckCurTimeDuaState()
    {
        // 默认隐藏所有时间段GO
        for (int i = 0; i < AllTimeDuaDatas.Count; i++)
        {
            if (AllTimeDuaDatas[i].ActiveGo != null)
            {
                AllTimeDuaDatas[i].ActiveGo.SetActive(false);
            }
            
            if (AllTimeDuaDatas[i].CurTexRemainTime != null)
            {
                AllTimeDuaDatas[i].CurTexRemainTime.gameObject.SetActive(false);
            }
        }
            
        // -> 根据当前时间判断是否在配置时间段内
        TimeDurationData curTimeDurSign = null;
        // Windows use the device's local clock, not the server logic time used for the season
        // countdown.
        var time = DateTime.Now;
        for (int i = 0; i < AllTimeDuaDatas.Count; i++)
        {
            // The start hour is inclusive and the end hour exclusive; for example, a 10 to 12
            // window matches at 11:59 but not at 12:00.
            if (time.Hour >= AllTimeDuaDatas[i].StartTime && time.Hour < AllTimeDuaDatas[i].EndTime )
            {
                curTimeDurSign = AllTimeDuaDatas[i];
                break;
            }
        }
        
        if (NotInTimeDuaGO != null)
        {
           // The not-in-window object shows exactly when no window matched.
           NotInTimeDuaGO.SetActive((curTimeDurSign == null));
        }
                
        if (curTimeDurSign != null)
        {   
            if (curTimeDurSign.ActiveGo != null)
            {
                curTimeDurSign.ActiveGo.SetActive(true);
            }
            // The window's end is built on today's date at EndTime:00:00, and the remaining
            // seconds are the difference of both times counted from the Unix base date.
            var s = new DateTime(time.Year, time.Month, time.Day, curTimeDurSign.EndTime, 0, 0);  
            var s2 = (s - Util.GetUnixBaseDateTime()).TotalSeconds;
            var s3 = (time - Util.GetUnixBaseDateTime()).TotalSeconds;
            // 小时
            var lstrHour = GameMsgManager.GetMsg("common", "time_unit_hour");
            var lstrMinute = GameMsgManager.GetMsg("common", "time_unit_minute");
            var lstrSecond = GameMsgManager.GetMsg("common", "time_unit_second");
            var lstrAdvanceTime = GameMsgManager.GetMsg("ranking", "ranking_activity_time");
           
            // Without a countdown text the window's object stays active but no time is written.
            if (curTimeDurSign.CurTexRemainTime == null)
            {
                return;
            }
            curTimeDurSign.CurTexRemainTime.gameObject.SetActive(true);
            int tempRemainTime = (int)s2 - (int)s3;
            // Over an hour shows whole hours; for example, at 14:30 with end hour 16 there are
            // 5400 seconds left, shown as 1 hour.
            if (tempRemainTime > 3600)
            {
                curTimeDurSign.CurTexRemainTime.text = string.Format(lstrAdvanceTime, string.Format(lstrHour, tempRemainTime/3600));
            }
            else if(tempRemainTime <= 3600 && tempRemainTime > 60)
            {
                // Between one minute and an hour shows whole minutes; for example, 3000 seconds
                // gives 3000/60 % 60 = 50 minutes.
                curTimeDurSign.CurTexRemainTime.text = string.Format(lstrAdvanceTime, string.Format(lstrMinute, tempRemainTime/60 % 60));
            }
            else if(tempRemainTime >= 0 && tempRemainTime <= 60)
            {
                // The last minute counts down in seconds.
                curTimeDurSign.CurTexRemainTime.text = string.Format(lstrAdvanceTime, string.Format(lstrSecond, tempRemainTime));
            }
        }
    }

    /// <summary>
    /// StartTime and EndTime are compared against the local clock hour, start inclusive and end
    /// exclusive.
    /// </summary>
    [Serializable]
    public class TimeDurationData
    {
        public int    StartTime;        // 活动开始时间
        public int    EndTime;          // 活动结束时间
        public GameObject ActiveGo;     // 时间段激活GO
        public Text       CurTexRemainTime;     // 当前剩余时间文本
    }
}
