/*
 * Keeps the player's tutorial state (enabled flag, all-finished flag, step index and reached
 * guide-battle level) and sends each change to the server as an RPC without a response handler. It
 * also runs scripted guide battles from battle records. Local state is reloaded from the current
 * PlayerInfo on Reset and whenever the server pushes base player info. Reset also runs when record
 * playback ends, which clears the active guide battle. While a guide battle is active,
 * PlayActionInGuide answers client requests locally with built responses and raises trigger events
 * named after the request type; registered handlers receive those events and can be checked
 * against per-action parameter filters.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

public class GuideManager : Manager
{
    private static GuideManager _instance;

    /// <summary>
    /// 是否开启引导
    /// </summary>
    private bool _isGuideEnable = true;
    /// <summary>
    /// 引导是否结束
    /// </summary>
    private bool _isGuideAllFinished;
    /// <summary>
    /// 当前引导ID
    /// </summary>
    private int _curGuideIndex;

    /// <summary>
    /// 引导战斗是否还有效
    /// </summary>
    private bool _isGuideBattleActive = false;

    /// <summary>
    /// 引导战斗关联玩家等级
    /// </summary>
    private GuideConst.GuideBattleLevel _reachedGuideBattleLevel;
    /// <summary>
    /// 普通引导触发事件列表
    /// </summary>
    private Dictionary<GuideTriggerEventType, List<GuideTriggerDelegate>> _guideTriggerEventDic = new Dictionary<GuideTriggerEventType, List<GuideTriggerDelegate>>();

    /// <summary>
    /// 引导战斗下 录像触发 列表中，每个事件参数限制。
    /// </summary>
    private Dictionary<int, List<GuideElementExtraParams>> _guideBattleActionStepExtraParamDic;

    /// <summary>
    /// Private, so the lazily created Instance is the only object of this type.
    /// </summary>
    private GuideManager()
    {
    }

    /// <summary>
    /// 是否开启引导
    /// </summary>
    public bool IsGuideEnable
    {
        // Also true while a guide battle is active.
        get { return _isGuideEnable || IsGuideBattleActive; }
    }

    public bool IsGuideAllFinished
    {
        get { return _isGuideAllFinished; }
    }

    public static GuideManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GuideManager();
            }
            return _instance;
        }
    }

    public int CurGuideIndex
    {
        get { return _curGuideIndex; }
        set { _curGuideIndex = value; }
    }

    /// <summary>
    /// 引导中的战斗，是否已经激活
    /// </summary>
    public bool IsGuideBattleActive
    {
        get { return _isGuideBattleActive;}
    }

    /// <summary>
    /// 当前引导战斗对应的等级
    /// </summary>
    public GuideConst.GuideBattleLevel ReachedGuideBattleLevel
    {
        get { return _reachedGuideBattleLevel; }
    }

    /// <summary>
    /// 当前触发的引导战斗对应的等级
    /// </summary>
    public GuideConst.GuideBattleLevel CurActiveGuideBattleLevel { get; private set; }

    /// <summary>
    /// 当前引导战斗进度
    /// </summary>
    public int CurBattleRecordActionIndex
    {
        get
        {
            return IsGuideBattleActive ? BattleRecordMgr.Instance.PlayingRecordActionIndex : 0;
        }
    }

    private void InitConfig()
    {
        PlayerInfo info = InfoManager.Instance.CurPlayerInfo;

        // Without player info it logs and returns, leaving the previous local values in place; the
        // reached guide-battle level is never loaded here.
        if (info == null)
        {
            DYLogger.LogError("GuideManager.InitConfig Fail, get player info err");
            return;
        }

        _isGuideEnable = info.GuideEnable;
        _isGuideAllFinished = info.GuideAllFinished;
        _curGuideIndex = info.GuideIndex;
        UnityEngine.Debug.Log("服务器发的指引结束标志:" + info.GuideAllFinished);
    }

    public override IManager Init()
    {
        return base.Init();
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        // Playback ending calls Reset, which reloads state and clears the active guide battle; a
        // base-info push reloads state through InitConfig.
        EventDispatcher.Instance.RegistEvent(EventEnum.BattleRecord_End, OnFinishPlayingRecord);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.system_notify_player_base_info>(OnUpdatePlayerProfile);
    }

    public override void Reset()
    {
        base.Reset();
        InitConfig();
        // Reset leaves _reachedGuideBattleLevel and CurActiveGuideBattleLevel at their last
        // values.
        _isGuideBattleActive = false;
    }

    #region 基本设置
    /// <summary>
    /// 设置引导是否开启
    /// </summary>
    public void SetGuideEnable(bool value)
    {    
        // The RPC has no response handler and the local value changes at once, without waiting for
        // the server; SetGuideAllFinished works the same way.
        RpcSetGuideEnable(value);
        _isGuideEnable = value;
    }

    public void SetGuideAllFinished(bool value)
    {
        RpcSetGuideAllFinished(value);
        _isGuideAllFinished = value;
    }

    /// <summary>
    /// 设置引导Index
    /// </summary>
    public void SetGuideIndex(int index, bool force = false)
    {
        // The index may only stay the same or grow unless force is set. With a current index of 5,
        // setting 3 is rejected and logged, while setting 5 or 6 is sent and stored.
        if (_curGuideIndex > index && !force)
        {
            DYLogger.LogErrorFormat("SetGuideIndex fail! current index={0}, set index={1}", _curGuideIndex, index);
            return;
        }

        DYLogger.Log("SetGuideIndex=" + index);
        RpcSetGuideIndex(index);
        _curGuideIndex = index;
    }
    /// <summary>
    /// 带判断逻辑的设置
    /// </summary>
    public void SetGuideIndexOnlyRpc(int index, bool force = false)
    {
        // Uses the same check as SetGuideIndex but only sends the RPC; _curGuideIndex keeps its
        // old value, so later checks still compare against it.
        if (_curGuideIndex > index && !force)
        {
            DYLogger.LogErrorFormat("SetGuideIndex fail! current index={0}, set index={1}", _curGuideIndex, index);
            return;
        }

        DYLogger.Log("SetGuideIndex OnlyRpc=" + index);
        RpcSetGuideIndex(index);
    }

    /// <summary>
    /// 强制设置Index
    /// </summary>
    public void ForceSetGuideIndex(int index)
    {
        // Skips the forward-only check, so the index may move backwards.
        DYLogger.Log("Force SetGuideIndex=" + index);
        RpcSetGuideIndex(index);
        _curGuideIndex = index;
    }
    public void ForceSetGuideIndexOnlyRpc(int index)
    {
        DYLogger.Log("Force SetGuideIndex OnlyRpc=" + index);
        RpcSetGuideIndex(index);
    }

    /// <summary>
    /// 开启引导战斗
    /// </summary>
    public void StartGuideBattle(GuideConst.GuideBattleLevel level)
    {
        // kNone is ignored. Any other level marks the guide battle active; kLevel1 also sets the first player level.
        if (level == GuideConst.GuideBattleLevel.kNone)
        {
            return;
        }

        _isGuideBattleActive = true;
        CurActiveGuideBattleLevel = level;

        // 开始引导时就设置初始玩家等级
        if (level == GuideConst.GuideBattleLevel.kLevel1)
        {
            InfoManager.Instance.SetFirstPlayerLevel();
        }
    }

    public void SetGuidePlayerLevel()
    {
        // Uses the level recorded by the last StartGuideBattle call.
        SetGuidePlayerLevel(CurActiveGuideBattleLevel);
    }

    /// <summary>
    /// 设置玩家在引导战斗中的等级
    /// </summary>
    public void SetGuidePlayerLevel(GuideConst.GuideBattleLevel level)
    {
        if (level == GuideConst.GuideBattleLevel.kNone)
        {
            return;
        }

        // 当这一步出现差异的时候，可能当前战斗记录出现差异；
        // 或者玩家的记录为当前记录的子集。直接禁止这个流程
        if (level <= _reachedGuideBattleLevel)
        {
            DYLogger.LogFormat("SetGuidePlayerLevel cancel, set {0}, get reached {1}", level, _reachedGuideBattleLevel);
            return;
        }

        // Reached only when level is above the stored one in the enum's numeric order, so the
        // stored level only rises and a repeat of the reached level is cancelled.
        RpcSetGuideBattleLevel(level);
        _reachedGuideBattleLevel = level;
    }
    #endregion

    #region 引导TAG
    public bool GetGuideTagFinished(string guideTag)
    {
        if (string.IsNullOrEmpty(guideTag))
        {
            return false;
        }
        else
        {
            // Finished only when the value stored under the tag through Util is exactly "1"; a
            // missing value falls back to "0".
            return Util.GetString(guideTag, "0") == "1";
        }
    }

    public void SetGuideTagFinished(string guideTag)
    {
        if (string.IsNullOrEmpty(guideTag))
        {
            return;
        }
        DYLogger.Log("SetGuideTagFinished guideTag=" + guideTag);
        // Writes the "1" that GetGuideTagFinished looks for; a null or empty tag is ignored.
        Util.SetString(guideTag, "1");
    }
    #endregion

    #region 战斗录像
    /// <summary>
    /// 播放
    /// </summary>
    private bool StartBattleRecord(BattleRecordData battleRecord)
    {
        if (battleRecord == null)
        {
            return false;
        }

        // 由于引导战场景比较简单，因此播放录像时，总是自动播放
        BattleRecordMgr.Instance.SetBattleRecordAutoPlay(true);
        BattleRecordMgr.Instance.StartPlayBattleRecord(battleRecord);

        return true;
    }

    public void PauseBattleRecord()
    {
        if (IsGuideBattleActive)
        {
            BattleRecordMgr.Instance.PlayBattleRecord(false);
        }
        else
        {
            DYLogger.LogError("no active battle record found!");
        }
    }

    public void PlayBattleRecord()
    {
        if (IsGuideBattleActive)
        {
            BattleRecordMgr.Instance.PlayBattleRecord(true);
        }
        else
        {
            DYLogger.LogError("no action battle record found");
        }
    }

    public bool PlayNextAction()
    {
        // Unlike pause and play, this does not check IsGuideBattleActive.
        return BattleRecordMgr.Instance.PlayNextBattleRecord();
    }

    /// <summary>
    /// 引导中直接回调包
    /// </summary>
    public bool PlayActionInGuide<T>(RpcRspHandler onResponse)
    {
        return PlayActionInGuide<T>(onResponse, null);
    }

    /// <summary>
    /// 引导中直接回调包（带回包）
    /// </summary>
    public bool PlayActionInGuide<T>(RpcRspHandler onResponse, params object[] args)
    {
        // Outside an active guide battle it returns false and does nothing, with no callback and
        // no trigger event.
        if (!IsGuideBattleActive)
        {
            return false;
        }

        bool result = true;
        if (result && onResponse != null)
        {
            Sproto.SprotoTypeBase rsp = null;
            // The response is built locally: use_card gets an empty response, select_leader gets
            // result = true, and any other T is found by reflection.
            if (typeof(T) == typeof(Protocol.c2s.gameplay_use_card))
            {
                var tmp = new SprotoType.c2s.gameplay_use_card.response();
                rsp = tmp;
            }
            else if (typeof(T) == typeof(Protocol.c2s.gameplay_select_leader))
            {
                var tmp = new SprotoType.c2s.gameplay_select_leader.response();
                tmp.result = true;
                rsp = tmp;
            }
            else
            {
                try
                {
                    // Looks up the nested type SprotoType.c2s+<T's name>+response in the running
                    // assembly and sets its result property to true. If the type or property is
                    // missing, the exception is logged as a warning and rsp stays null, which the
                    // callback then receives.
                    Type guideRspType = Assembly.GetExecutingAssembly().GetType(string.Format("SprotoType.c2s+{0}+response", typeof(T).Name));

                    object guildRspInstance = Assembly.GetExecutingAssembly().CreateInstance(guideRspType.FullName);
                    PropertyInfo resultMemberInfo = guideRspType.GetProperty("result");
                    resultMemberInfo.SetValue(guildRspInstance, true, null);
                    rsp = guildRspInstance as Sproto.SprotoTypeBase;
                }
                catch (Exception e)
                {
                    DYLogger.LogWarningFormat("PlayActionInGuide Warning! create rsp data fail, {0}", e);
                }
            }

            // The callback runs on the main thread about 0.1 seconds later, never during this
            // call.
            Loom.QueueOnMainThreadWithDely(() => 
            {
                onResponse(rsp);
            }, 0.1f);
        }

        // Raised whether or not a callback was given; if the type name is not a
        // GuideTriggerEventType, nothing is dispatched.
        DispatchGuideTriggerEvent(typeof(T).Name);
        return result;
    }

    #endregion

    /// <summary>
    /// 添加引导触发事件
    /// </summary>
    public void AddGuideTriggerEvent(GuideTriggerEventType eventType, GuideTriggerDelegate handle)
    {
        // Registrations made while guides are off are dropped, so they do not come back when
        // guides are turned on.
        if (!IsGuideEnable)
        {
            return;
        }

        List<GuideTriggerDelegate> delegateList;
        if (!_guideTriggerEventDic.TryGetValue(eventType, out delegateList))
        {
            delegateList = new List<GuideTriggerDelegate>();
            _guideTriggerEventDic.Add(eventType, delegateList);
        }

        // The same delegate is stored at most once per event type; a repeat is logged and not
        // added.
        if (!delegateList.Contains(handle))
        {
            delegateList.Add(handle);
        }
        else
        {
            DYLogger.LogError("AddGuideTriggerEvent fail! " + eventType);
        }
    }

    /// <summary>
    /// 移除引导触发事件
    /// </summary>
    public void RemoveGuideTriggerEvent(GuideTriggerEventType eventType, GuideTriggerDelegate handle)
    {
        List<GuideTriggerDelegate> delegateList;
        if (_guideTriggerEventDic.TryGetValue(eventType, out delegateList))
        {
            for (int i = delegateList.Count - 1; i >= 0; --i)
            {
                if (delegateList[i] == null)
                {
                    continue;
                }

                if (delegateList[i] == handle)
                {
                    // Removal only nulls the slot, so a removal during a dispatch loop does not
                    // shift the indices in use; dispatch deletes null slots later.
                    delegateList[i] = null;
                }
            }
        }
    }

    /// <summary>
    /// 分发引导
    /// </summary>
    public void DispatchGuideTriggerEvent(GuideTriggerEventType eventType, params object[] args)
    {
        if (!IsGuideEnable)
        {
            return;
        }

        List<GuideTriggerDelegate> delegateList;
        if (_guideTriggerEventDic.TryGetValue(eventType, out delegateList) && delegateList != null)
        {
            // Walks from the end, so later-registered handlers run first and handlers added during
            // the loop wait for the next dispatch. Each call is wrapped so that one handler that
            // throws does not stop the rest.
            for (int i = delegateList.Count - 1; i >= 0; --i)
            {
                if (delegateList[i] == null)
                {
                    delegateList.RemoveAt(i);
                    continue;
                }

                try
                {
                    delegateList[i](eventType, args);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            }
        }
    }

    /// <summary>
    /// 手动分发引导
    /// </summary>
    public void DispatchGuideTriggerEvent(string cmd, params object[] args)
    {
        if (!IsGuideEnable) return;


        object value = null;
        try
        {
            // Enum.Parse is case-sensitive here and also accepts numeric strings; a string that
            // fails to parse throws, the exception is swallowed, and nothing is dispatched.
            value = Enum.Parse(typeof(GuideTriggerEventType), cmd);
        }
        catch
        {
        }

        if (value != null)
        {
            Instance.DispatchGuideTriggerEvent((GuideTriggerEventType)value, args);
        }
    }

    /// <summary>
    /// 设置指引触发事件，录像中相关的参数限制
    /// </summary>
    public void RegisteBattleActionStepExtraParams(int actionIndex, List<GuideElementExtraParams> extraParams)
    {
        // Created on first registration; a later call with the same action index replaces the
        // earlier list.
        if (_guideBattleActionStepExtraParamDic == null)
        {
            _guideBattleActionStepExtraParamDic = new Dictionary<int, List<GuideElementExtraParams>>();
        }

        if (_guideBattleActionStepExtraParamDic.ContainsKey(actionIndex))
        {
            _guideBattleActionStepExtraParamDic[actionIndex] = extraParams;
        }
        else
        {
            _guideBattleActionStepExtraParamDic.Add(actionIndex, extraParams);
        }
    }

    public bool CheckGuideTriggerEventParamMatch(GuideTriggerEventType eventType, object[] args, List<GuideElementExtraParams> extraParams)
    {
        // Starts as true, so a null or empty list, or one with no enabled entry for this event,
        // counts as a match.
        bool match = true;

        if (extraParams != null && extraParams.Count > 0)
        {
            try
            {
                // Walks backwards and stops at the first enabled entry for this event whose check
                // passes; if none pass, the result is the last check made. Entries [A enabled and
                // rejecting, B disabled] give false, and adding an enabled C that accepts gives
                // true. If a check throws, match keeps its value from before the throw.
                for (int i = extraParams.Count - 1; i >= 0; --i)
                {
                    GuideElementExtraParams extraParam = extraParams[i];
                    if (extraParam == null)
                    {
                        continue;
                    }
                    if (extraParam.GetEventType() == eventType)
                    {
                        if (!extraParam.Enable)
                        {
                            continue;
                        }

                        match = extraParam.CheckParamsMatch(args);

                        if (match)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DYLogger.LogErrorFormat("CheckGuideTriggerEventParamMatch fail, get param error. event={0}\nerr={1}\n{2} ",
                    eventType, e.Message, e.StackTrace);
            }
        }

        return match;
    }

    public bool CheckGuideTriggerEventParamMatch(GuideTriggerEventType eventType, object[] args, int actionIndex)
    {
        List<GuideElementExtraParams> values;
        // An action index with no registered list always matches.
        if (_guideBattleActionStepExtraParamDic != null && _guideBattleActionStepExtraParamDic.TryGetValue(actionIndex, out values))
        {
            return CheckGuideTriggerEventParamMatch(eventType, args, values);
        }

        return true;
    }

    private void RpcSetGuideEnable(bool enable)
    {
        var request = new SprotoType.c2s.guide_set_guide_enable.request();
        request.guide_enable = enable;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.guide_set_guide_enable>(request, null);
    }

    private void RpcSetGuideAllFinished(bool finished)
    {
        var request = new SprotoType.c2s.guide_set_guide_all_finished.request();
        request.guide_all_finished = finished;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.guide_set_guide_all_finished>(request, null);
    }

    private void RpcSetGuideIndex(int index)
    {
        var request = new SprotoType.c2s.guide_set_guide_index.request();
        request.guide_index = index;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.guide_set_guide_index>(request, null);
    }

    private void RpcSetGuideBattleLevel(GuideConst.GuideBattleLevel level)
    {
        var request = new SprotoType.c2s.guide_set_guild_battle_level.request();
        // The level is sent as its underlying int value.
        request.guide_battle_level = (int)level;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.guide_set_guild_battle_level>(request, null);
    }

    private object OnFinishPlayingRecord(string eventName, params object[] args)
    {
        Reset();
        return null;
    }

    private object OnUpdatePlayerProfile(string eventName, params object[] args)
    {
        InitConfig();
        return null;
    }
}
