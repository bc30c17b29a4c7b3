/*
 * Heads-up display for the exploration map. Each time it is shown, it waits 0.05 seconds through
 * Loom and then rebuilds itself from the ExploreModel singleton: the vigor bar and text, one power
 * item per reward entry, the mission rows, the team portraits and the visible stage panels. From
 * the same state it decides what comes next. It ends the adventure when the match count is
 * reached, restarts a PvP search after returning from battle in PvP mode, or shows a first-visit,
 * PvP or PvE banner. Dispatcher events registered in InitEvent and removed in RemoveEvent drive
 * later updates: auto search, vigor refresh, final award, battle start and random map events.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using SprotoType;
using System;
using DG.Tweening;
using System.Linq;

/// <summary>
/// 探索界面
/// </summary>
public class ExplorePanel : BaseUI
{
    //冒险匹配对战阶段
    public GameObject ExploreMatchGO;
    /// <summary>
    /// Shown opposite ExploreMatchGO: InitExploreMap shows this one and hides the match panel,
    /// while OnAutoSearch and a completed search swap them.
    /// </summary>
    public GameObject ExploreAIMatchGO;
    //未集齐能量块阶段
    public GameObject ExploreNotPrepareGO;
    //集齐能量块阶段
    public GameObject ExplorePreparedGO;
    //地图的难度角星部分
    public GameObject ExplorePowerGO;
    //查看BUFF奖励的GO
    public GameObject ExploreBuffInfoPanelGO;

    [Tooltip("UI特效播放父物体")]
    public Transform ExploreEffectTrans;
    public Transform ExplorePowerTrans;

    public Text ExploreMatchText;
    public Text ExploreVigorText;
    public Slider ExploreVigorProgress;

    public Button LeaveAdventureBtn;
    public Button ShortLeaveBtn;
    public Button AutoSearchBtn;
    public Button ExploreTeamEditBtn;
    public Button ExploreBuffBtn;

    /// <summary>
    /// ExplorePokemonImgs and ExploreNoPokemonImgs are indexed in parallel by team slot, and each
    /// must have at least as many entries as the confirmed team list.
    /// </summary>
    public Image[] ExplorePokemonImgs;
    public Image[] ExploreNoPokemonImgs;
    public ExploreMissionItem[] ExploreMissItems;

    /// <summary>
    /// Holds the power items built by the most recent InitExploreMap call. They are destroyed and
    /// recreated on every call and exposed through PowerItems.
    /// </summary>
    List<ExplorePowerItem> powerItems = new List<ExplorePowerItem>();
    public List<ExplorePowerItem> PowerItems { get { return powerItems; } }

    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            Loom.QueueOnMainThreadWithDely(()=> { InitExploreMap(); }, 0.05f);
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        OnBtnHandle();
        EventDispatcher.Instance.RegistEvent(SceneEventDef.Explore_AutoSearch, OnAutoSearch);
        EventDispatcher.Instance.RegistEvent(SceneEventDef.Explore_UpdateAdventureGO, OnUpdateExploreMap);
        EventDispatcher.Instance.RegistEvent(SceneEventDef.Explore_TrunOnAward, OnTriggerAward);
        // The generic registrations are keyed on the server message type rather than a
        // SceneEventDef name, and are removed the same way in RemoveEvent.
        EventDispatcher.Instance.RegistEvent<SprotoType.s2c.gameplay_startup>(OnEnterToBattle);
        EventDispatcher.Instance.RegistEvent<SprotoType.s2c.matchmaking_normal_event_active>(OnTriggerRandomEvent);
    }

    protected override void RemoveEvent()
    {
        EventDispatcher.Instance.RemoveEvent(SceneEventDef.Explore_AutoSearch, OnAutoSearch);
        EventDispatcher.Instance.RemoveEvent(SceneEventDef.Explore_UpdateAdventureGO, OnUpdateExploreMap);
        EventDispatcher.Instance.RemoveEvent(SceneEventDef.Explore_TrunOnAward, OnTriggerAward);
        EventDispatcher.Instance.RemoveEvent<SprotoType.s2c.gameplay_startup>(OnEnterToBattle);
        EventDispatcher.Instance.RemoveEvent<SprotoType.s2c.matchmaking_normal_event_active>(OnTriggerRandomEvent);
    }

    void OnBtnHandle()
    {
        LeaveAdventureBtn.onClick.AddListener(OnLeaveAdventure); 
        ShortLeaveBtn.onClick.AddListener(OnShortLeaveAdventure); 
        AutoSearchBtn.onClick.AddListener(OnAutoSearchPrepare);

        ExploreTeamEditBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.ShowUI<ExploreConfirmPanel>();
        });

        ExploreBuffBtn.onClick.AddListener(OnShowingExploreBuff);
    }

    void OnLeaveAdventure()
    {
    }

    void OnShortLeaveAdventure()
    {
        // 中途离开，停止匹配
        ExploreManager.Instance.AdventureEndMatchHandle();

        // 保存临时位置信息(坐标)到Model进行记录，再加载主城，接收到主城返回的信号时再拿出来
        Singleton<ExploreModel>.Instance.IsStepOut = true;
        // The player's map position is recorded before the scene load is requested, together with
        // IsStepOut, so both are in ExploreModel when MainScene comes up.
        Singleton<ExploreModel>.Instance.RealTimePos = USingleton<ExploreMapController>.Instance.CurPlayer.transform.position;

        SceneManager.Instance.LoadSceneAsync("MainScene");
    }

    void OnAutoSearchPrepare()
    {
        // Collected buff rewards at or above the number of reward entries counts as fully powered.
        // With an empty reward list and a count of 0, this is also true.
        if ( Singleton<ExploreModel>.Instance.CurBuffRewardCount >= Singleton<ExploreModel>.Instance.CurRewardInfos.Count)
        {
            UIManager.Instance.ShowUI<ExploreFullPowerHintPanel>();
        }
        else
        {
        }
    }

    void OnShowingExploreBuff()
    {
        ExploreBuffInfoPanelGO.GetComponent<ExploreBuffInfoPanel>().UpdateBuffInfo();
    }

    void OnAutoSearch()
    {
        ExploreMatchGO.SetActive(true);
        ExploreAIMatchGO.SetActive(false);
        ExploreVigorProgress.gameObject.SetActive(false);
        ExploreTeamEditBtn.interactable = false;
        // Shows progress as matches done over the total, e.g. MatchCount 2 and TotalMatchCount 5
        // display "2/5".
        ExploreMatchText.text = $"{ Singleton<ExploreModel>.Instance.MatchCount}/{Singleton<ExploreModel>.Instance.TotalMatchCount}";

        USingleton<ExploreEffectController>.Instance.DestroyEffect(ExploreEffectName.kTixing);
        USingleton<ExploreMapController>.Instance.CenterTrigger.SendToPvPCenter();
        // The PvP flag and the portal position are saved so that a restored adventure places the
        // player at the PvP portal for this map index.
        Singleton<SiginResetManager>.Instance.SaveAdventureGameModePvP(Singleton<ExploreModel>.Instance.CurMapIndex,true);
        //进入对战环节，判定人物位置在对战传送门处
        Singleton<SiginResetManager>.Instance.SaveAdventureMapData(USingleton<ExploreMapController>.Instance.CurMapSettings.PvPCenterPortalPoint.transform.position,Singleton<ExploreModel>.Instance.CurMapIndex);
    }

    void OnUpdatePokeTeamInfo()
    {
        // All placeholders are shown first, then hidden slot by slot as team members fill them.
        // With 2 confirmed members and 3 slots, only the third placeholder stays visible.
        for (var i = 0; i < ExploreNoPokemonImgs.Length; i++)
        {
            ExploreNoPokemonImgs[i].gameObject.SetActive(true);
        }

        var pokeInfos = Singleton<ExploreTeamModel>.Instance.GetConfirmInfosByID();
        for (var i = 0; i < pokeInfos.Count; i++)
        {
            // The icon key is the tag followed by the strength, so tag "A" with strength 3 looks
            // up "A3".
            var imgTag = $"{pokeInfos[i].PokemonTag}{pokeInfos[i].PokemonStrenth}";
            ExplorePokemonImgs[i].sprite = GenericResourceManager.Instance.GetIcon(imgTag);
            ExploreNoPokemonImgs[i].gameObject.SetActive(false);
        }
    }

    void InitExploreMap()
    {
        ExploreMatchGO.SetActive(false);
        ExploreAIMatchGO.SetActive(true);
        ExploreNotPrepareGO.SetActive(true);
        ExplorePreparedGO.SetActive(false);
        ExplorePowerGO.SetActive(false);

        // An OriginVigor of -1 or below means vigor is not tracked: the bar and text are hidden,
        // and the value and text get 0 and empty.
        ExploreVigorProgress.gameObject.SetActive(Singleton<ExploreModel>.Instance.OriginVigor > -1);
        ExploreVigorText.gameObject.SetActive(Singleton<ExploreModel>.Instance.OriginVigor > -1);
        // For example, CurVigor 30 with OriginVigor 100 gives a bar value of 0.3 and the text
        // "30/100".
        ExploreVigorProgress.value = Singleton<ExploreModel>.Instance.OriginVigor > -1 ? (float)Singleton<ExploreModel>.Instance.CurVigor / (float)Singleton<ExploreModel>.Instance.OriginVigor : 0.0f;
        ExploreVigorText.text = Singleton<ExploreModel>.Instance.OriginVigor > -1 ? $"{Singleton<ExploreModel>.Instance.CurVigor}/{Singleton<ExploreModel>.Instance.OriginVigor}" : string.Empty;

        for (var i = 0; i < powerItems.Count; i++)
        {
            // Entries whose GameObject was already destroyed compare equal to null in Unity and
            // are skipped before the list is cleared.
            if (powerItems[i] != null)
            {
                UnityEngine.Object.Destroy(powerItems[i].gameObject);
            }
        }
        powerItems.Clear();

        for (var i = 0; i < Singleton<ExploreModel>.Instance.CurRewardInfos.Count; i++)
        {
            // Builds one power item per reward entry. Its checked state comes from isEarned and
            // its label from the power config found by rewardTag.
            var powerItem = ItemManager.Instance.CreatePowerItem(ExplorePowerGO, ExplorePowerTrans);
            var buffInfo = Singleton<ExploreModel>.Instance.CurRewardInfos[i];
            var powerData = ExploreMapConfig.Instance.GetMapPowerConfigDataByTag(buffInfo.rewardTag);

            powerItem.gameObject.SetActive(true);
            powerItem.buffInfo = buffInfo;
            powerItem.IsChecked = buffInfo.isEarned;
            powerItem.PowerDesc.text = powerData.PowerName;
            powerItems.Add(powerItem);
        }

        // Fills only as many rows as both arrays allow. With 3 rows and 5 missions, 3 are filled;
        // with 5 rows and 3 missions, the last 2 rows keep whatever they showed before.
        var totalCount = Mathf.Min(ExploreMissItems.Length, Singleton<ExploreModel>.Instance.CurMissionInfos.Count);
        for (var i = 0; i < totalCount; i++)
        {
            var missionItem = ExploreMissItems[i];
            var missionInfo = Singleton<ExploreModel>.Instance.CurMissionInfos[i];
            var missionData = ExploreMapConfig.Instance.GetMapTargetConfigDataByTag(missionInfo.missionTag);
            var title = missionData.TargetTitle;
            var desc = string.Format(missionData.TargetDesc, missionInfo.missionProgress, missionInfo.missionGoal);

            // A mission is checked once progress reaches the goal, e.g. progress 4 with goal 4.
            missionItem.IsChecked = missionInfo.missionProgress >= missionInfo.missionGoal;
            missionItem.UpdateItem(title, desc);
        }

        // When every match is done, the panel shows the final count and ends the adventure after
        // 0.05 seconds. No banner or new search is started in that case.
        if (Singleton<ExploreModel>.Instance.MatchCount >= Singleton<ExploreModel>.Instance.TotalMatchCount)
        {
            DYLogger.Log("触发完成搜索");
            ExploreMatchGO.SetActive(true);
            ExploreAIMatchGO.SetActive(false);
            ExploreMatchText.text = $"{Singleton<ExploreModel>.Instance.MatchCount}/{Singleton<ExploreModel>.Instance.TotalMatchCount}";
            Loom.QueueOnMainThreadWithDely(() => { ExploreManager.Instance.AdventureEndGameHandle(true); }, 0.05f);
        }
        else
        {
            // Uses the same fully-powered test as OnAutoSearchPrepare to switch from the
            // not-prepared stage to the prepared stage.
            if (Singleton<ExploreModel>.Instance.CurBuffRewardCount >= Singleton<ExploreModel>.Instance.CurRewardInfos.Count)
            {
                ExploreNotPrepareGO.SetActive(false);
                ExplorePreparedGO.SetActive(true);
            }

            if (Singleton<ExploreModel>.Instance.IsFirstGoToAdventure)
            {
                Loom.QueueOnMainThreadWithDely(() => { UIManager.Instance.ShowUI<ExploreMapBanner>(); }, 0.3f);
                // The flag is cleared right away, so the first-visit banner is scheduled only
                // once, 0.3 seconds later.
                Singleton<ExploreModel>.Instance.IsFirstGoToAdventure = false;
            }
            else if (Singleton<ExploreModel>.Instance.IsBackFromBattle)
            {
                //是否再来一轮
                if (Singleton<ExploreModel>.Instance.HasPvPGameMode)
                {
                    // After returning from battle in PvP mode, the next search starts
                    // automatically. Outside PvP mode, nothing further is shown.
                    Loom.QueueOnMainThreadWithDely(() => { OnAutoSearch(); }, 0.05f);
                }
    
            }
            else
            {
                if (Singleton<ExploreModel>.Instance.HasPvPGameMode)
                {
                    UIManager.Instance.ShowUI<ExplorePVPBanner>();
                }
                else
                {
                    UIManager.Instance.ShowUI<ExplorePVEBanner>();
                }
            }
        }

        // Team portraits are refreshed last, whichever branch above ran.
        OnUpdatePokeTeamInfo();
    }
    /// <summary>
    /// Dispatcher adapter for Explore_AutoSearch, which ExplorePurchaseVigorPanel raises. It runs
    /// the parameterless OnAutoSearch and returns null.
    /// </summary>
    object OnAutoSearch(string eventName, params object[] args)
    {
        OnAutoSearch();
        return null;
    }

    object OnTriggerAward(string eventName, params object[] args)
    {
        DYLogger.Log("触发事件成功");
        // args[0] is expected to be the reward request. The as cast yields null for any other
        // type, and that null is passed on to the trigger.
        SprotoType.s2c.adventure_notify_event_reward.request e = args[0] as SprotoType.s2c.adventure_notify_event_reward.request;

        // Before the award is handed to the current event trigger, this saves the position, clears
        // the agent's path and resets every portal trigger's status.
        Singleton<SiginResetManager>.Instance.SaveAdventureMapData(USingleton<ExploreMapController>.Instance.CurPlayer.transform.position, Singleton<ExploreModel>.Instance.CurMapIndex);
        USingleton<ExploreMapController>.Instance.CurAgent.ResetPath();
        USingleton<ExploreMapController>.Instance.TotalPortalTrigger.ForEach(trigger => { trigger.SetTriggerStatus(); });
        USingleton<ExploreMapController>.Instance.CurEventTrigger.OnTriggerGetFinalAward(e);
        return null;
    }

    /// <summary>
    /// 更改体力的UI显示
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    object OnUpdateExploreMap(string eventName, params object[] args)
    {
        // The vigor text and bar update only when vigor is tracked. At zero or below, movement
        // stops and the purchase panel opens, and that panel dispatches this event again after a
        // purchase.
        if (Singleton<ExploreModel>.Instance.OriginVigor > -1)
        {
            ExploreVigorText.text = $"{Singleton<ExploreModel>.Instance.CurVigor}/{Singleton<ExploreModel>.Instance.OriginVigor}";
            ExploreVigorProgress.value = (float)Singleton<ExploreModel>.Instance.CurVigor / (float)Singleton<ExploreModel>.Instance.OriginVigor;
            if (Singleton<ExploreModel>.Instance.CurVigor <= 0)
            {
                USingleton<ExploreMapController>.Instance.CurAgent.ResetPath();
                USingleton<ExploreMapController>.Instance.IsMoving = false;
                UIManager.Instance.ShowUI<ExplorePurchaseVigorPanel>();
            }
        }
        OnUpdatePokeTeamInfo();
        return null;
    }

    object OnEnterToBattle(string eventName, params object[] args)
    {
        DYLogger.Log("监听到进入战斗事件，正在储存冒险模式的数据，延迟1.5秒后进入战斗场景");
        // The position is stored and the reconnect flag cleared before the loading panel appears
        // and the agent's path is dropped.
        Singleton<ExploreModel>.Instance.RealTimePos = USingleton<ExploreMapController>.Instance.CurPlayer.transform.position;
        Singleton<ExploreModel>.Instance.IsReconnected = false;
        UIManager.Instance.ShowUI<LoadingSwitchPanel>(true, true);
        USingleton<ExploreMapController>.Instance.CurAgent.ResetPath();
        return null;
    }

    /// <summary>
    /// 触发冒险随机事件监听
    /// </summary>
    object OnTriggerRandomEvent(string eventName, params object[] args)
    {
        // A random event halts the player's movement on the map. Nothing else is done here.
        USingleton<ExploreMapController>.Instance.StopMoving();
        DYLogger.Log("收到随机事件通知");
        return null;
    }
}
