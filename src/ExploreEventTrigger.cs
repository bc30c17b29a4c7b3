/*
 * Drives one event point on the explore map. InitTrigger places it from a patrol route or a named
 * position, creates its name label and restores its state after a returning battle. Player
 * proximity is recomputed with sphere overlaps against the Player tag on every read of IsChecked
 * and IsShowEventName. On trigger, OnTriggerNoProtocolHandle either shows local UI for
 * kOnTriggerNoProto entries or sends the event protocol with the vigor spent, and a question in
 * the reply opens the question panel. The server's reward notice reaches OnTriggerGetFinalAward,
 * which queues reward text, expressions and flying effects on ExploreAnimatorController, then
 * clears IsActivingEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.AI;
using DG.Tweening;
using SprotoType;
using static SprotoType.c2s;
using TMPro;

public class ExploreEventTrigger : ImplMonoBehaviour
{
    [Header("检测半径")]
    public float radius = 2f;

    public AdventureEventInfo eventInfo;
    [Header("事件位置临时接口")]
    public string EventPos;
    [Header("是否自动触发（触发打勾）")]
    public bool IsAutoTrigger;
    [Header("事件已完成状态")]
    public GameObject CheckedStatusGO;
    [Header("事件未完成状态")]
    public GameObject UnCheckedStatusGO;
    [Header("事件触发类型")]
    public List<ExploreEventType> EventTriggerTypes;
    [Header("事件表现元素")]
    public ExploreExpressionElement EventExpressions;
    [Header("怪物事件巡逻动画【非怪物事件不需挂】")]
    public Animator MonsterAnim;
    [Header("怪物事件巡逻目标【非怪物事件不需挂】")]
    public NavMeshAgent MonsterAgent;
    [Header("怪物事件巡逻速度【非怪物事件速度为0】")]
    public float MonsterSpeed;
    [Header("事件名是否显示")]
    public bool IsShowTextMeshPro;
    [Header("事件名文案Tag")]
    public string TextDescTag;
    [Header("事件名预设(不打算显示名字不需挂)")]
    public GameObject TextMeshProGO;
    [Header("事件名坐标位移值")]
    public Vector3 TextMeshProOffset;

    /// <summary>
    /// Inspector rule for one moment: triggerMoment says when it applies and triggerUI what is
    /// shown, with dialogTips used for dialog UI and choiceTip for the options panel.
    /// </summary>
    [Serializable]
    public class ExploreEventType
    {
        public ExploreTriggerOptions triggerMoment;
        public ExploreTriggerUI triggerUI;
        public List<ExploreDialTips> dialogTips;
        public ExploreChoiceTips choiceTip;
    }

    [Serializable]
    public class ExploreDialTips
    {
        /// <summary>
        /// OnSure tips show on a correct answer or a won battle, OnCancel tips on a wrong answer or
        /// a lost battle.
        /// </summary>
        public ExploreDialOptions dialogOptions;
        public string dialogDesc;
    }

    [Serializable]
    public class ExploreChoiceTips
    {
        public string choiceDesc;
        public string choiceYes;
        public string choiceNo;
    }

    [Header("是否发送协议（发送打勾，默认发送）")]
    public bool IsSendToServer = true;

    /// <summary>
    /// Index in monsterPatrolPoints of nextPatrolPoint; it wraps back to 0 after the last point.
    /// </summary>
    int curPatrolIndex;

    Transform nextPatrolPoint;
    List<Transform> monsterPatrolPoints;

    const string monsterRun = "run";
    const string monsterIdle = "enter_fight_idle";

    /// <summary>
    /// Label instance made by InitEventNameMesh; it stays null when no prefab is set or display is
    /// off, and the methods that use it check for that.
    /// </summary>
    GameObject eventNameSample;

    public GameObject EventNameSample
    {
        get
        {
            return eventNameSample;
        }
    }

    public bool IsInEventArea
    {
        get
        {
            bool result = false;
            // True once any collider tagged Player lies within radius of the event's position; the
            // loop stops at the first such hit.
            Collider[] hits = Physics.OverlapSphere(this.transform.position, radius);
            for (int i = 0; i < hits.Length; i++)
            {
                if (hits[i].CompareTag("Player"))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
    }

    public bool IsChecked
    {
        get
        {
            // A finished event never counts as checked, even with the player inside the radius.
            return !eventInfo.eventFinished && IsInEventArea;
        }
    }

    public bool IsShowEventName
    {
        get
        {
            bool isNearby = false; ;
            // Uses a fixed 2.7 rather than radius, so with the default radius of 2 the name can
            // show while the player is between 2 and 2.7 units away, before the event area is
            // entered.
            Collider[] hits = Physics.OverlapSphere(this.transform.position, 2.7f);
            for (int i = 0; i < hits.Length; i++)
            {
                if (hits[i].CompareTag("Player"))
                {
                    isNearby = true;
                    break;
                }
            }

            return !eventInfo.eventFinished && isNearby && IsShowTextMeshPro;
        }
    }

    public void InitTrigger(MapPointSettings settings)
    {
        // A patrol route takes priority over eventPos. Its points come from the controller's
        // current map settings, not the settings argument, and the event starts on the first
        // point.
        if (!string.IsNullOrEmpty(eventInfo.eventPatrol))
        {
            MapPointSettings curSettings = USingleton<ExploreMapController>.Instance.CurMapSettings;
            monsterPatrolPoints = curSettings.GetEventPatrolPoints(eventInfo.eventPatrol);
            if (monsterPatrolPoints.Count > 0)
            {
                Transform firstPoint = monsterPatrolPoints[0];
                nextPatrolPoint = monsterPatrolPoints[0];

                this.transform.position = firstPoint.position;
            }
        }
        else if (!string.IsNullOrEmpty(eventInfo.eventPos))
        {
            GameObject eventPos = settings.GetEventPos(eventInfo.eventPos);
            if (eventPos != null)
            {
                this.transform.position = eventPos.transform.position;
            }
        }

        InitEventNameMesh();

        // Copied from eventInfo even when a patrol route decided the position.
        EventPos = eventInfo.eventPos;

        // Either shows the battle-result dialog for the event that led to the last battle, or
        // applies the finished state to the collider and status markers.
        OnTriggerBattleEnd();
    }

    /// <summary>
    /// 初始化事件名文本
    /// </summary>
    public void InitEventNameMesh()
    {
        if (TextMeshProGO != null && IsShowTextMeshPro)
        {
            eventNameSample = Util.Instantiate(TextMeshProGO, this.transform);
        }

        if (eventNameSample != null)
        {
            // Placed at the trigger plus TextMeshProOffset; an offset of (0, 1.5, 0) puts the
            // label 1.5 units above the event.
            eventNameSample.transform.position = this.transform.position;
            eventNameSample.transform.position += TextMeshProOffset;
        }
    }

    /// <summary>
    /// 事件名称显示
    /// </summary>
    public void OnTriggerShowEventName(bool value)
    {
        if (eventNameSample != null)
        {
            eventNameSample.SetActive(value);
        }
    }

    /// <summary>
    /// 怪物巡逻
    /// </summary>
    public void OnTriggerMonsterPatrol()
    {
        if (MonsterAnim != null && MonsterAgent != null)
        {
            // Within 1 unit counts as arrival. The index advances, the path is cleared, and the
            // move toward the new point starts on the next call. With 3 points the targets go 0,
            // 1, 2, 0, 1.
            if (Vector3.Distance(this.transform.position, nextPatrolPoint.position) < 1f)
            {
                if (curPatrolIndex >= monsterPatrolPoints.Count - 1)
                {
                    curPatrolIndex = 0;
                    nextPatrolPoint = monsterPatrolPoints[curPatrolIndex];
                }
                else
                {
                    nextPatrolPoint = monsterPatrolPoints[curPatrolIndex + 1];
                    curPatrolIndex++;
                }

                MonsterAgent.ResetPath();
            }
            else
            {
                MonsterAgent.SetDestination(nextPatrolPoint.position);
                MonsterAgent.speed = MonsterSpeed;
                // The look target keeps the monster's own height, so it turns only about the
                // vertical axis.
                Vector3 monsterLook = new Vector3(nextPatrolPoint.position.x, this.transform.position.y, nextPatrolPoint.position.z);
                this.transform.LookAt(monsterLook);
                MonsterAnim.SetBool(monsterRun, true);
            }
        }
    }

    /// <summary>
    /// 结算时候的事件触发
    /// </summary>
    public void OnTriggerGetFinalAward(SprotoType.s2c.adventure_notify_event_reward.request rsp)
    {
        // Only a change of travel_active from true to false reaches the sound log line. LastVigor
        // is then synced to CurVigor, so the next send measures spent vigor from this point.
        bool lastActive = Singleton<ExploreModel>.Instance.IsExtraEventActive;
        Singleton<ExploreModel>.Instance.IsExtraEventActive = rsp.travel_active;

        if (lastActive && !Singleton<ExploreModel>.Instance.IsExtraEventActive)
        {
            DYLogger.Log("播放音效");
        }

        // 更新最后体力
        Singleton<ExploreModel>.Instance.LastVigor = Singleton<ExploreModel>.Instance.CurVigor;

        // OnTriggerProtocolBack fills the expression queue first; IsActivingEvent is cleared only
        // afterwards, letting the next event start.
        DYLogger.Log("已经收到最后的奖励");

        // 表现层队列元素
        OnTriggerProtocolBack(rsp);

        // 激活下一个事件
        USingleton<ExploreMapController>.Instance.IsActivingEvent = false;
    }

    /// <summary>
    /// 触发提问客户端表现
    /// </summary>
    /// <param name="rsp"></param>
    void OnTriggerEventFinished(SprotoType.c2s.adventure_active_event.response rsp)
    {
        // Without question data in the response nothing is shown.
        if (rsp.HasQustion_data == true)
        {
            UIManager.Instance.ShowUI<ExploreQuestionEventPanel>(true, rsp.qustion_data);
        }
    }

    /// <summary>
    /// 简单协议一发就结束了,单个事件如果所有完成后会直接调用，非完成状态设置状态
    /// </summary>
    public void SetTriggerFinishedHandle()
    {
        // 表现元素队列
        ExploreChangeStatusQueue setStatusQueue = new ExploreChangeStatusQueue();
        // Runs when the animator queue reaches it, so the status change keeps its place after
        // expressions queued earlier. SetDone is called only when eventInfo is set.
        setStatusQueue.changeStatusAction = () =>
        {
            if (eventInfo != null)
            {
                // A finished event turns its BoxCollider off and shows CheckedStatusGO in place of
                // UnCheckedStatusGO.
                this.gameObject.GetComponent<BoxCollider>().enabled = !eventInfo.eventFinished;
                if (CheckedStatusGO != null)
                {
                    CheckedStatusGO.SetActive(eventInfo.eventFinished);
                }
                if (UnCheckedStatusGO != null)
                {
                    UnCheckedStatusGO.SetActive(!eventInfo.eventFinished);
                }
                setStatusQueue.SetDone();
            }
        };

        USingleton<ExploreAnimatorController>.Instance.ExpressEnQueue(setStatusQueue);
    }

    /// <summary>
    /// 设置触发事件状态
    /// </summary>
    void SetTriggerStatus()
    {
        // Same mapping as the queued action in SetTriggerFinishedHandle, but applied at once.
        if (eventInfo != null)
        {
            this.gameObject.GetComponent<BoxCollider>().enabled = !eventInfo.eventFinished;
            if (CheckedStatusGO != null)
            {
                CheckedStatusGO.SetActive(eventInfo.eventFinished);
            }
            if (UnCheckedStatusGO != null)
            {
                UnCheckedStatusGO.SetActive(!eventInfo.eventFinished);
            }
        }
    }

    public void OnTriggerNoProtocolHandle()
    {
        // Stays true only when no entry uses kOnTriggerNoProto, and only then does IsSendToServer
        // decide whether the protocol is sent. A kNone entry sends it itself, regardless of
        // IsSendToServer.
        bool noTriggerProto = true;
        EventTriggerTypes.ForEach(type =>
        {
            if (type.triggerMoment == ExploreTriggerOptions.kOnTriggerNoProto)
            {
                noTriggerProto = false;
                DYLogger.Log("No Proto - True");
                // 触发备用事件UI
                switch (type.triggerUI)
                {
                    case ExploreTriggerUI.kNone:
                        OnTriggerEventSendProtocol();
                        break;
                    case ExploreTriggerUI.kUseDialogTips:
                        // Only the first tip's text is shown; an empty list opens the panel with
                        // no text argument.
                        if (type.dialogTips.Count > 0)
                        {
                            UIManager.Instance.ShowUI<ExploreRewardEventPanel>(true, type.dialogTips[0].dialogDesc);
                        }
                        else
                        {
                            UIManager.Instance.ShowUI<ExploreRewardEventPanel>(true);
                        }

                        EventDispatcher.Instance.DispatchEvent(EventEnum.PlatformExploreTips);
                        break;
                    case ExploreTriggerUI.kUseOptions:
                        DYLogger.Log("使用选项");
                        UIManager.Instance.ShowUI<ExploreSelOptionsEventPanel>(true, type.choiceTip.choiceDesc, type.choiceTip.choiceYes, type.choiceTip.choiceNo);
                        break;
                }
            }
        });

        if(noTriggerProto && IsSendToServer)
        {
            OnTriggerEventSendProtocol();
        }
    }

    public void OnTriggerEventSendProtocol()
    {
        DYLogger.Log("发送触发事件协议");

        // 获取消耗体力(探索活动期间正常完成设置为0)
        int generalVigor = Singleton<ExploreModel>.Instance.OriginVigor <= -1 ? 0 : Singleton<ExploreModel>.Instance.LastVigor - Singleton<ExploreModel>.Instance.CurVigor;

        ExploreManager.Instance.AdventureEventTriggerHandle(eventInfo.eventID, generalVigor, OnTriggerEventFinished);
    }

    /// <summary>
    /// 事件触发协议后续回调
    /// </summary>
    /// <param name="rsp"></param>
    void OnTriggerProtocolBack(SprotoType.s2c.adventure_notify_event_reward.request rsp)
    {
        // Order of the steps below: base reward text and expression elements are queued, then the
        // status is set at once, then the base flying effect, extra reward text and extra flying
        // effect follow. SetExpress is called only after all of these are queued.
        EventDispatcher.Instance.DispatchEvent(EventEnum.PlatformExploreTaskFinished);

        // 加载普通奖励事件队列
        OnGetBaseReward(rsp.HasEvent_reward);

        // 表现库存元素队列
        if (EventExpressions != null)
        {
            EventExpressions.DoEnqueueAfterUI();
        }

        // 设置触发状态
        SetTriggerStatus();

        // 飞获得旅行经验或者获得旅行双倍体力BUFF动效
        OnGetFlyingEffect(Singleton<ExploreModel>.Instance.CurEventRewardTime);

        // 加载额外奖励事件队列
        OnGetExtraReward(rsp.HasTravel_result);

        // 飞额外奖励，如果有的话
        OnGetFlyingEffect(Singleton<ExploreModel>.Instance.CurEventExRewardTime);

        // 最后的逻辑判断完成后整理事件队列
        USingleton<ExploreAnimatorController>.Instance.SetExpress();

        // 重置时间知晓
        Singleton<ExploreModel>.Instance.CurEventRewardTime = 0;
        // Both counters are reset only after the flying effects have read them.
        Singleton<ExploreModel>.Instance.CurEventExRewardTime = 0;
    }

    private void OnGetFlyingEffect(int showBuffTime)
    {
        // 飞双倍体力buff
        USingleton<ExploreAnimatorController>.Instance.SetEffectMoveTween(showBuffTime);
    }

    /// <summary>
    /// Does nothing when the notice has no event_reward. Otherwise each kOnProtoBack dialog entry
    /// with at least one tip queues its first tip's text.
    /// </summary>
    private void OnGetBaseReward(bool hasEventReward)
    {
        if (hasEventReward)
        {
            EventTriggerTypes.ForEach(type =>
            {
                if (type.triggerMoment == ExploreTriggerOptions.kOnProtoBack && type.triggerUI == ExploreTriggerUI.kUseDialogTips && type.dialogTips.Count > 0)
                {
                    ExploreRewardUIQueue expressFun = new ExploreRewardUIQueue();
                    expressFun.SetReawrdDesc(type.dialogTips[0].dialogDesc);
                    USingleton<ExploreAnimatorController>.Instance.ExpressEnQueue(expressFun);
                }
            });
        }
    }

    /// <summary>
    /// Same pattern as OnGetBaseReward, but for kOnGetExtraReward entries, and only when the notice
    /// has a travel_result.
    /// </summary>
    private void OnGetExtraReward(bool hasTravelResult)
    {
        string extraStr = string.Empty;
        if (hasTravelResult)
        {
            EventTriggerTypes.ForEach(type =>
            {
                if (type.triggerMoment == ExploreTriggerOptions.kOnGetExtraReward && type.triggerUI == ExploreTriggerUI.kUseDialogTips && type.dialogTips.Count > 0)
                {
                    extraStr = type.dialogTips[0].dialogDesc;
                    ExploreExRewardUIQueue expressFun = new ExploreExRewardUIQueue();
                    expressFun.SetExtraRewardDesc(extraStr);
                    USingleton<ExploreAnimatorController>.Instance.ExpressEnQueue(expressFun);
                }
            });
        }
    }

    public void OnTriggerAnswerQuestion(bool isTrue)
    {
        EventTriggerTypes.ForEach(type =>
        {
            // Requires at least two tips. Every OnSure tip shows on a true answer and every
            // OnCancel tip on a false one, so several matching tips open the panel several times.
            if (type.triggerMoment == ExploreTriggerOptions.kOnAnswer && type.triggerUI == ExploreTriggerUI.kUseDialogTips && type.dialogTips.Count > 1)
            {
                type.dialogTips.ForEach(dial =>
                {
                    switch (dial.dialogOptions)
                    {
                        case ExploreDialOptions.OnSure:
                            if (isTrue)
                            {
                                UIManager.Instance.ShowUI<ExploreRewardEventPanel>(true, dial.dialogDesc);
                            }
                            break;
                        case ExploreDialOptions.OnCancel:
                            if (!isTrue)
                            {
                                UIManager.Instance.ShowUI<ExploreRewardEventPanel>(true, dial.dialogDesc);
                            }
                            break;
                    }
                });
            }
        });

        // Cleared whether or not any entry matched.
        USingleton<ExploreMapController>.Instance.IsActivingEvent = false;
    }

    void OnTriggerBattleEnd()
    {
        // Only the event whose ID equals LastEventID, outside PvP mode, shows the battle dialog.
        // In that case its collider and markers are not refreshed here; every other event
        // refreshes them.
        if (Singleton<ExploreModel>.Instance.LastEventID == eventInfo.eventID && !Singleton<ExploreModel>.Instance.HasPvPGameMode)
        {
            EventTriggerTypes.ForEach(type =>
            {
                if (type.triggerMoment == ExploreTriggerOptions.kOnBattleEnd && type.triggerUI == ExploreTriggerUI.kUseDialogTips)
                {
                    type.dialogTips.ForEach(dial =>
                    {
                        switch (dial.dialogOptions)
                        {
                            case ExploreDialOptions.OnSure:
                                if (Singleton<ExploreModel>.Instance.IsLastPVEWin)
                                {
                                    UIManager.Instance.ShowUI<ExploreRewardEventPanel>(true, dial.dialogDesc);
                                }

                                break;
                            case ExploreDialOptions.OnCancel:
                                if (!Singleton<ExploreModel>.Instance.IsLastPVEWin)
                                {
                                    UIManager.Instance.ShowUI<ExploreRewardEventPanel>(true, dial.dialogDesc);
                                }
                                break;
                        }

                        // Dispatched once for each tip of each matching entry, including tips
                        // whose condition showed no panel.
                        EventDispatcher.Instance.DispatchEvent(EventEnum.PlatformExploreTaskFinished);
                    });
                }
            });
        }
        else
        {
            SetTriggerStatus();
        }
    }
}
