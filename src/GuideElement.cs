/*
 * Runs one guide step when one of its configured triggers fires and the guide manager allows it.
 * Triggers are lifecycle callbacks or a click or drag on a chosen object. The step runs its start
 * events, optionally after a delay, listens through the manager for in-step events, and runs its
 * finish events when it ends. Steps form a tree: while a step is active, each frame it walks its
 * children, finishes those behind the manager's current index, runs the first unexecuted child and
 * finishes itself after the last one. _excuted and _activing give three states: not run, running
 * and finished.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using System;

/// <summary>
/// 指引元素
/// </summary>
[Serializable]
public class GuideElement : ImplMonoBehaviour
{
    /// <summary>
    /// 忽略指引索引触发(优先级最高)
    /// </summary>
    [Tooltip("忽略指引索引触发(优先级最高)")]
    public bool IgnoreGuideIndex = true;

    /// <summary>
    /// 指引索引
    /// </summary>
    public int GuideIndex;

    /// <summary>
    /// 指引标志
    /// </summary>
    [Tooltip("指引标志")]
    public string GuideTag = string.Empty;

    [Space(5)]
    /// <summary>
    /// 触发本指引的事件(只声明一个),是子指引时由父级指引触发
    /// </summary>
    [Tooltip("触发本指引的事件(若作为子指引,则会由父级指引触发)")]
    public List<GuideTriggerEventType> GuideTriggerTypeList = new List<GuideTriggerEventType>(0);

    /// <summary>
    /// 强行等待子节点完成
    /// </summary>
    [Tooltip("强行等待子节点完成")]
    public bool ForceWaitToComplete;

    /// <summary>
    /// 响应指引的gameObject(注意:非空时才响应)
    /// </summary>
    public GameObject GuideTriggerEventGO;

    [Space(5)]
    /// <summary>
    /// 执行本指引的"前摇"
    /// </summary>
    [Tooltip("执行本指引的\"前摇\"")]
    public float InvokeExecuteEventDelay;

    /// <summary>
    /// 本指引开始时,执行的事件
    /// </summary>
    [Tooltip("本指引开始时,执行的事件")]
    public UnityEvent[] GuideExcuteEventArray;

    [Space(5)]
    /// <summary>
    /// 本指引过程中接收的事件
    /// </summary>
    [Tooltip("本指引过程中接收的事件")]
    public GuideTriggerEventWidget[] GuideTriggerEvents;

    [Space(5)]
    /// <summary>
    /// 本指引结束时,执行的事件
    /// </summary>
    [Tooltip("本指引结束时,执行的事件")]
    public UnityEvent[] GuideFinishedEventArray;

    [Space(10)]
    /// <summary>
    /// 子指引数组
    /// </summary>
    [Tooltip("子指引数组")]
    public GuideElement[] GuideChildElementArray;

    /// <summary>
    /// 本指引是否已执行
    /// </summary>
    private bool _excuted = false;
    /// <summary>
    /// True from the first execution until ReSetGuide; ExcuteGuide relies on it to run at most
    /// once.
    /// </summary>
    public bool Excuted
    {
        get {
            return _excuted;
        }
    }
    
    /// <summary>
    /// 本指引的执行过程中
    /// </summary>
    private bool _activing = false;
    public bool Activing
    {
        get {
            return _activing;
        }
    }

    /// <summary>
    /// 本指引过程中,接受-和弦-事件的标志
    /// </summary>
    protected List<GuideElementExtraParams> ExtraParams;
    /// <summary>
    /// True only once the step has run and stopped; DoUpdate checks it on the last child to finish
    /// the parent.
    /// </summary>
    public bool Finished
    {
        get {
            return _excuted && !_activing;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // Checked before Start registers the click and drag handlers.
        TryStartGuide(GuideTriggerEventType.kAwake);
    }

    protected override void Start()
    {
        base.Start();

        //初始化事件
        InitEvent();
        TryStartGuide(GuideTriggerEventType.kStart);
    }

    protected override void OnDisable()
    {
        TryStartGuide(GuideTriggerEventType.kDisable);
        base.OnDisable();
    }

    protected override void OnDestroy()
    {
        // Tried before RemoveEvent unhooks the handlers.
        TryStartGuide(GuideTriggerEventType.kDestroy);

        //注销事件
        RemoveEvent();
        base.OnDestroy();
    }

    private void TryStartGuide(GuideTriggerEventType triggerType)
    {
        if (CheckGuideEnable(triggerType)) {
            DoGuideStart();
        }
    }

    /// <summary>
    /// Needs guides enabled, the step not running, and either IgnoreGuideIndex or CurGuideIndex
    /// below GuideIndex. The trigger must then be in the list or be kAny. E.g. with GuideIndex 5,
    /// CurGuideIndex 3 and kStart listed, Start triggers; at CurGuideIndex 5 it does not. Executed
    /// steps pass here, but ExcuteGuide then returns.
    /// </summary>
    protected virtual bool CheckGuideEnable(GuideTriggerEventType triggerType)
    {
        bool enable = false;

        if (GuideManager.Instance.IsGuideEnable &&
            (GuideManager.Instance.CurGuideIndex < GuideIndex || IgnoreGuideIndex) &&
            !_activing) {
            enable =  GuideTriggerTypeList.Contains(triggerType) || triggerType == GuideTriggerEventType.kAny;
        }

        return enable;
    }

    /// <summary>
    /// 初始化事件
    /// </summary>
    protected virtual void InitEvent()
    {
        if (null != GuideTriggerEventGO) {
            if (this.GuideTriggerTypeList.Contains(GuideTriggerEventType.kClickEvent)) {
                UIEventTrigger.Get(GuideTriggerEventGO).OnClick += OnGuideTriggerEventGOClick;
            }

            if (this.GuideTriggerTypeList.Contains(GuideTriggerEventType.kDragBeginEvent)) {
                UIEventTrigger.Get(GuideTriggerEventGO).OnDragBegin += OnGuideTriggerEventGODragBegin;
            }
        }
    }

    /// <summary>
    /// 注销事件
    /// </summary>
    protected virtual void RemoveEvent()
    {
        if (null != GuideTriggerEventGO) {
            if (this.GuideTriggerTypeList.Contains(GuideTriggerEventType.kClickEvent)) {
                UIEventTrigger.Get(GuideTriggerEventGO).OnClick -= OnGuideTriggerEventGOClick;
            }

            if (this.GuideTriggerTypeList.Contains(GuideTriggerEventType.kDragBeginEvent)) {
                UIEventTrigger.Get(GuideTriggerEventGO).OnDragBegin -= OnGuideTriggerEventGODragBegin;
            }
        }

        // Also drops in-step listeners in case the step is destroyed while still running.
        RemoveGuideTriggerEvent();
    }

    private void OnGuideTriggerEventGOClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        TryStartGuide(GuideTriggerEventType.kClickEvent);
    }

    private void OnGuideTriggerEventGODragBegin(UnityEngine.EventSystems.PointerEventData eventData)
    {
        TryStartGuide(GuideTriggerEventType.kDragBeginEvent);
    }

    protected virtual void DoGuideStart()
    {
        ExcuteGuide();
    }

    /// <summary>
    /// An index-bound step writes its GuideIndex back to the manager before finishing.
    /// </summary>
    protected virtual void DoGuideFinish()
    {
        if (!IgnoreGuideIndex) {
            GuideManager.Instance.SetGuideIndex(GuideIndex, false);
        }

        FinishGuide();
    }

    /// <summary>
    /// 执行指引
    /// </summary>
    public virtual void ExcuteGuide()
    {
        if (_excuted) {
            return;
        }

        DoExecuteGuide();
    }

    protected virtual void DoExecuteGuide()
    {
        // Both flags are set before the possibly delayed start events, so CheckGuideEnable blocks
        // re-entry and Update can drive children during the delay.
        _excuted = true;
        _activing = true;

        //执行本指引逻辑
        if(InvokeExecuteEventDelay <= 0f) {
            DoInvokeExecuteEvent();
        }
        else {
            // With a positive delay, the in-step listeners are also added only after the delay.
            Loom.QueueOnMainThreadWithDely(DoInvokeExecuteEvent, InvokeExecuteEventDelay);
        }

        DYLogger.LogFormat(gameObject, "execute the guide {0}", gameObject.name);
    }

    private void DoInvokeExecuteEvent()
    {
        //添加本指引过程,接受的事件
        AddGuideTriggerEvent();

        //执行本指引事件
        if (GuideExcuteEventArray != null) {
            for (int i = 0, count = GuideExcuteEventArray.Length; i < count; ++i) {
                GuideExcuteEventArray[i].Invoke();
            }
        }
    }

    /// <summary>
    /// 完成指引
    /// </summary>
    public virtual void FinishGuide()
    {
        // Does nothing unless running, so repeated calls, and ReSetGuide on an idle step, do not
        // repeat the finish events.
        if(!Activing) {
            return;
        }
        DoFinishGuide();
    }

    protected virtual void DoFinishGuide()
    {
        // Cleared first, so handlers run by the finish events already see the step as finished.
        _activing = false;

        //移除本指引过程的所有接受的事件
        RemoveGuideTriggerEvent();

        //执行本次指引的完成事件
        if (GuideFinishedEventArray != null) {
            for (int i = 0, count = GuideFinishedEventArray.Length; i < count; ++i) {
                GuideFinishedEventArray[i].Invoke();
            }
        }

        DYLogger.LogFormat(gameObject, "finish the guide {0}", gameObject.name);
    }

    /// <summary>
    /// 重置指引
    /// </summary>
    public virtual void ReSetGuide()
    {
        // Runs the finish events if the step is running, then clears the executed flag down the
        // whole child tree so every step can run again.
        FinishGuide();
        _excuted = false;

        if (GuideChildElementArray != null && GuideChildElementArray.Length > 0) {
            for (int i = 0, count = GuideChildElementArray.Length; i < count; ++i) {
                GuideChildElementArray[i].ReSetGuide();
            }
        }
    }

    /// <summary>
    /// Same as FinishGuide under another name, usable as a UnityEvent target.
    /// </summary>
    public virtual void ContinueGuide()
    {
        FinishGuide();
    }

    /// <summary>
    /// 添加指引触发事件(指引过程)
    /// </summary>
    protected void AddGuideTriggerEvent()
    {
        if (GuideTriggerEvents != null) {
            for (int i = 0, count = GuideTriggerEvents.Length; i < count; ++i) {
                GuideManager.Instance.AddGuideTriggerEvent(GuideTriggerEvents[i].GuideTriggerEventTypeIns, OnGuideTriggerEventHandle);
            }
        }
    }

    /// <summary>
    /// 移除指引触发事件(指引过程)
    /// </summary>
    protected void RemoveGuideTriggerEvent()
    {
        if (GuideTriggerEvents != null) {
            for (int i = 0, count = GuideTriggerEvents.Length; i < count; ++i) {
                GuideManager.Instance.RemoveGuideTriggerEvent(GuideTriggerEvents[i].GuideTriggerEventTypeIns, OnGuideTriggerEventHandle);
            }
        }
    }

    protected virtual void OnGuideTriggerEventHandle(GuideTriggerEventType eventType, params object[] args)
    {
        // The manager first matches the event arguments against ExtraParams; mismatches are
        // ignored.
        if(!GuideManager.Instance.CheckGuideTriggerEventParamMatch(eventType, args, this.ExtraParams))
        {
            return;
        }

        if (GuideTriggerEvents == null) {
            return;
        }

        for (int i = 0, count = GuideTriggerEvents.Length; i < count; ++i) {
            if (GuideTriggerEvents[i].GuideTriggerEventTypeIns == eventType) {
                DYLogger.LogFormat(gameObject, "invoke !!eventType={0}", eventType);
                GuideTriggerEvents[i].GuideTriggerEventIns.Invoke();
                // Stops once a matched widget has finished this step, so later widgets of the same
                // type do not run after the finish.
                if (!_activing) {
                    break;
                }
            }
        }
    }

    public virtual void DispatchGuideTriggerEvent(string typeName)
    {
        try {
            // Enum.Parse either returns the boxed value or throws; unknown names reach the catch
            // and are logged.
            object obj = Enum.Parse(typeof(GuideTriggerEventType), typeName);
            if (obj != null) {
                GuideManager.Instance.DispatchGuideTriggerEvent((GuideTriggerEventType)obj);
            }
        }
        catch (Exception e) {
            DYLogger.LogError("parse trigger type fail! " + typeName + "\n" + e.Message);
        }
    }

    /// <summary>
    /// Creates the list on first use; null is ignored and duplicates are kept.
    /// </summary>
    protected void AddExtraParam(GuideElementExtraParams extraParam)
    {
        if(extraParam == null)
        {
            return;
        }
        if(this.ExtraParams == null)
        {
            this.ExtraParams = new List<GuideElementExtraParams>();
        }

        this.ExtraParams.Add(extraParam);
    }

    #region 指引流程

    /// <summary>
    /// 检查执行指引
    /// </summary>
    protected virtual bool CheckGuideCoroutine()
    {
        // Children are driven only while this step is running, not all guides are finished and a
        // child array exists.
        if (!_activing) {
            return false;
        }
        if (GuideManager.Instance.IsGuideAllFinished) {
            return false;
        }
        if (GuideChildElementArray == null) {
            return false;
        }
        return true;
    }

    protected virtual void DoUpdate() {
        int curGuideIndex = GuideManager.Instance.CurGuideIndex;

        //检测子节点数据，查询出当前激活的节点
        GuideElement guideElement = null;
        int guideCnt = 0;
        int guideCount = GuideChildElementArray.Length;

        //检测是否有子节点激活
        bool isGuideElementActing = false;
        for (guideCnt = 0; guideCnt < guideCount; ++guideCnt) {
            guideElement = GuideChildElementArray[guideCnt];
            if (null != guideElement && guideElement.Activing) {
                // A running child behind the current index is finished in place, unless it ignores
                // the index or is forced to wait, so a later child can start.
                if (!guideElement.IgnoreGuideIndex && !guideElement.ForceWaitToComplete &&
                    guideElement.GuideIndex < curGuideIndex) {
                    guideElement.FinishGuide();
                    continue;
                }
                isGuideElementActing = true;
                break;
            }
        }

        //当前无子节点激活，检测子节点索引，并执行
        if (!isGuideElementActing) {
            for (guideCnt = 0; guideCnt < guideCount; ++guideCnt) {
                guideElement = GuideChildElementArray[guideCnt];
                if (null == guideElement) {
                    continue;
                }
                if (!guideElement.gameObject.activeSelf) {
                    continue;
                }

                //结束索引小的节点
                if (!guideElement.IgnoreGuideIndex && !guideElement.ForceWaitToComplete &&
                    guideElement.GuideIndex != curGuideIndex && guideElement.GuideIndex < curGuideIndex) {
                    guideElement.FinishGuide();
                }
                else {
                    //第一个激活节点
                    if (guideElement.Activing) {
                        break;
                    }
                    else if (guideElement.Excuted) {
                        continue;
                    }
                    else {
                        //执行当前节点
                        guideElement.ExcuteGuide();
                        break;
                    }
                }
            }
        }

        //本级指引全部执行完成
        if (guideCnt >= guideCount && null != guideElement && guideElement.Finished) {
            DoGuideFinish();
        }
    }

    private void Update()
    {
        if (!CheckGuideCoroutine()) {
            return;
        }

        DoUpdate();
    }
    
    /// <summary>
    /// 设置 指引完成索引,触发下一个指引
    /// </summary>
    public void SetCompleteGuideIndex(int index) {
        Debug.LogError(string.Format("设置索引:{0}", index));
        GuideManager.Instance.SetGuideIndex(index);
    }

    /// <summary>
    /// 设置 指引完成索引,本地不触发下一个指引,只为了下一个引导设置监听
    /// </summary>
    public void SetCompleteGuideIndexOnlyRpc(int index) {
        Debug.LogError(string.Format("设置索引:{0}", index));
        GuideManager.Instance.SetGuideIndexOnlyRpc(index);
    }

    /// <summary>
    /// 强制设置 指引完成索引
    /// </summary>
    public void ForceSetGuideIndex(int index)
    {
        Debug.LogError(string.Format("强制设置索引:{0}", index));
        GuideManager.Instance.ForceSetGuideIndex(index);
    }
    /// <summary>
    /// 强制设置 指引完成索引,本地不触发下一个指引,只为了下一个引导设置监听
    /// </summary>
    public void ForceSetGuideIndexOnlyRpc(int index)
    {
        Debug.LogError(string.Format("强制设置索引:{0}", index));
        GuideManager.Instance.ForceSetGuideIndexOnlyRpc(index);
    }
    /// <summary>
    /// 设置 强制完成指引标识
    /// </summary>
    public void SetForceWaitToComplete(bool value) {
        ForceWaitToComplete = value;
    }

    /// <summary>
    /// 设置 完成全部指引
    /// </summary>
    public void SetAllGuideFinished(bool value) {
        GuideManager.Instance.SetGuideAllFinished(value);
    }

    #endregion

    #region 游戏内表现

    /// <summary>
    /// 启用指引模式的战斗
    /// </summary>
    public void StartGuideBattle(int levelIndex) {
        // Any int is cast to the enum without a range check.
        GuideConst.GuideBattleLevel tLevelIndex = (GuideConst.GuideBattleLevel)levelIndex;
        GuideManager.Instance.StartGuideBattle(tLevelIndex);
    }

    /// <summary>
    /// 展示携带进战斗的模型
    /// </summary>
    public void ShowAModel(int pokeID)
    {
        // The model ID is the poke ID times ten, e.g. 25 gives 250.
        int _newId = pokeID * 10;
        InfoManager.Instance.CurMainScCtr.RednerGuiRaw();
        USingleton<MainSceneModelController>.Instance.GetAndSetModel(_newId, Vector3.zero, InfoManager.Instance.CurMainScCtr.GuiModelTrans, delegate ()
        {
        });
    }

    /// <summary>
    /// 展示携带进战斗的模型并播放庆祝动画
    /// </summary>
    public void ShowAModelWithCeleAni(int pokeID)
    {
        int _newId = pokeID * 10;
        InfoManager.Instance.CurMainScCtr.RednerGuiRaw();
        USingleton<MainSceneModelController>.Instance.GetAndSetModel(_newId, Vector3.zero, InfoManager.Instance.CurMainScCtr.GuiModelTrans, delegate ()
        {
            // Plays in the load callback, so the celebration starts only after the model is set.
            USingleton<MainSceneModelController>.Instance.PlayModelCeleAni();
        });
    }

    /// <summary>
    /// 隐藏携带模型
    /// </summary>
    public void HideAllModel() {
        USingleton<MainSceneModelController>.Instance.HideAllModel();
    }
    /// <summary>
    /// 关闭模型摄像机
    /// </summary>
    public void CloseGuiModelCama()
    {
        InfoManager.Instance.CurMainScCtr.GuiModelCamrea.gameObject.SetActive(false);
    }
    #endregion
}
