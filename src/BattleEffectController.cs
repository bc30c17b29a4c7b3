/*
 * Creates, places and plays battle effects through a pooled effect container, and paces camera
 * shakes. Init stores the scene controller and builds the container, so it has to run before any
 * show method is called. Every ShowEffect overload ends in the five-argument version. That version
 * creates an element from the container, sets its block flag and target transform, and then either
 * plays it at once or hands it to a queue. The position-based helpers make a temporary empty
 * GameObject to act as an anchor and destroy it when the effect's finish event fires. Shake
 * requests arrive through the event dispatcher and only raise a counter, which Update drains one
 * shake at a time.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using System;
using UnityEngine.Events;

/// <summary>
/// 战斗特效管理类
/// </summary>
public class BattleEffectController : ImplMonoBehaviour
{
    #region 特效状态表现相关

    /// <summary>
    /// Buff-tag-to-prefab entry used by BattleModleElement.UpdatePokeBuffEft. When IsEftLoop is
    /// true, that code keeps one cached instance per tag and switches it on and off. When it is
    /// false, it spawns a one-shot copy each time the count of that buff rises.
    /// </summary>
    [Serializable]
    public class EftGOData
    {
        public GameConst.BuffTag BuffTag;
        public GameObject BuffGO;
        public bool IsEftLoop = true;
    }

    #endregion

    #region 基础参数

    [Header("战斗特效Container预设")]
    public GameObject BattleEffectContainerPrefab;   //战斗特效Container预设
    [Header("生成特效的父位置")]
    public Transform EffectContainerTrans;      //生成特效的父位置
    /// <summary>
    /// Parent passed to CreateEffect by the main ShowEffect. ShowOtherEft parents to this
    /// component's own transform instead.
    /// </summary>
    public Transform RunTimeEftContainerTrans;  //生成特效的父位置

    public Transform BuffEftContaienrTrans; //生成状态buff的物体位置

    [Header("Buff特效配置")]
    public EftGOData[] EftGODatas;
    #endregion

    #region 表现类

    //////////////////////////////////////////////////////////////////////////
    [Serializable]
    public class EftBehaGOData
    {
        public GameConst.BattleBehaTag BehaTag;
        public GameObject EftGO;
    }

    [Header("表现特效配置")]
    public EftBehaGOData[] EftBehaGODatas;


    /////////////////////////////////////////////////////////////////////////

    #endregion

    #region 特效定义

    [Header("特效GO")]
    public GameObject HealBuffEftGO;        //回复Buff特效预设
    #endregion

    #region 组件引用

    BattleSceneController _controller;
    /// <summary>
    /// Stays null until InitContainer runs. Every ShowEffect and ShowOtherEft call dereferences it.
    /// </summary>
    BattleEffectContainer _effectContainer; //战斗Effect特效Container

    /////////////////////////////////////////////////////////////////////////
    #endregion

    /// <summary>
    ///  初始化战斗Effect容器
    /// </summary>
    public void InitContainer()
    {
        _effectContainer = Util.Instantiate<BattleEffectContainer>(BattleEffectContainerPrefab, transform);
        // Hands the new container to the AssetManager so it can serve effects of this container
        // type.
        AssetManager.Instance.InitContainer<BattleEffectContainer>(_effectContainer);
    }

    #region 摄像机震动参数

    [Header("摄像机抖动参数")]
    [Tooltip("持续时间")]
    public float ShakeDuration = 0.3f;
    [Tooltip("各个方向强度(距离)")]
    public Vector3 ShakeForce = new Vector3(0.1f, 0.1f, 0.0f);
    public Vector3 ShakeForceRotation = new Vector3(10f,10f,0);

    [Tooltip("频率")]
    public int ShakeVibrato = 10;
    [Tooltip("随机角度范围")]
    public float ShakeRandomness = 90f;
    public float ShakeElasticity = 1f;
    /// <summary>
    /// Measured in Time.timeSinceLevelLoad; Update compares against it to space shakes at least
    /// ShakeDuration apart.
    /// </summary>
    private float _lastShakeCamTime = 0;
    /// <summary>
    /// Number of shakes requested but not yet started. ShakeCam adds one and Update removes one per
    /// shake.
    /// </summary>
    private int _shakeCamCount = 0;

    #endregion

    /// <summary>
    /// The shake listener is registered here and removed in OnDestroy, so the pair follows this
    /// component's lifetime.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        InitEvent();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        RemoveEvent();
    }

    /// <summary>
    /// Must be called before any show method, because _controller and _effectContainer are both set
    /// here.
    /// </summary>
    public void Init(BattleSceneController col)
    {
        _controller = col;
        InitContainer();
    }

    private void InitEvent()
    {
        EventDispatcher.Instance.RegistEvent(EventEnum.BattleNotifyShakeCamera, OnNotifyShakeCam);
    }


    //通知要震动镜头
    private object OnNotifyShakeCam(string eventName, params object[] args)
    {
        ShakeCam();
        return null;
    }

    private void RemoveEvent()
    {
        EventDispatcher.Instance.RemoveEvent(EventEnum.BattleNotifyShakeCamera, OnNotifyShakeCam);
    }

    /// <summary>
    /// 显示特效并自动根据这个特效要放置的位置旋转
    /// </summary>
    public BattleEffectElement ShowEffectWithRotat(int effectNumber, Vector3 pos, int pokeID)
    {
        // The temporary anchor carries only the world position. The effect uses it as its target
        // and it is destroyed when the effect finishes.
        GameObject go = new GameObject();
        go.transform.position = pos;
        go.transform.rotation = Quaternion.identity;
        // This overload plays the effect at once, without queueing and without blocking.
        var tempEft = ShowEffect(effectNumber, go.transform);
        if (tempEft == null)
        {
            Destroy(go);
            return null;
        }
        // Faces the effect by side: effects on the player's own pokes turn to -90 degrees around
        // Y, all others to +90. The 0.01 second tween makes the turn nearly instant.
        if (BattleUtil.Instance.IsSelfPoke(pokeID))
        {
            tempEft.gameObject.transform.DOLocalRotate(new Vector3(0, -90f, 0), 0.01f);
        }
        else
        {
            tempEft.gameObject.transform.DOLocalRotate(new Vector3(0, 90f, 0), 0.01f);
        }

        // The anchor is destroyed only when FinishEffectEvent fires, so an effect that never
        // finishes leaves its anchor in the scene.
        tempEft.FinishEffectEvent.AddListener(delegate(EffectElement arg)
        {
            Destroy(go);
        });
        return tempEft;
    }

    /// <summary>
    /// Same flow as ShowEffectWithRotat, except the side comes from a flag: true gives -90 degrees
    /// and false gives +90.
    /// </summary>
    public BattleEffectElement ShowEffectWithRotatInTest(int effectNumber, Vector3 pos, bool isRotate)
    {
        GameObject go = new GameObject();
        go.transform.position = pos;
        go.transform.rotation = Quaternion.identity;
        var tempEft = ShowEffect(effectNumber, go.transform);
        if (tempEft == null)
        {
            Destroy(go);
            return null;
        }
        if (isRotate)
        {
            tempEft.gameObject.transform.DOLocalRotate(new Vector3(0, -90f, 0), 0.01f);
        }
        else
        {
            tempEft.gameObject.transform.DOLocalRotate(new Vector3(0, 90f, 0), 0.01f);
        }

        tempEft.FinishEffectEvent.AddListener(delegate(EffectElement arg)
        {
            Destroy(go);
        });
        return tempEft;
    }

    /// <summary>
    /// Plays an unrotated effect at a world position, using a temporary anchor that is destroyed on
    /// finish. Returns null when effectNumber is 0.
    /// </summary>
    public BattleEffectElement ShowEffect(int effectNumber, Vector3 pos)
    {
        GameObject go = new GameObject();
        go.transform.position = pos;
        go.transform.rotation = Quaternion.identity;
        var tempEft = ShowEffect(effectNumber, go.transform);
        if (tempEft == null)
        {
            Destroy(go);
            return null;
        }
        tempEft.FinishEffectEvent.AddListener(delegate (EffectElement arg)
        {
            Destroy(go);
        });
        return tempEft;
    }


    /// <summary>
    /// Goes through ShowOtherEft, so the effect is parented under this component. On finish, the
    /// anchor is destroyed first and then finishCallback runs.
    /// </summary>
    public BattleEffectElement ShowOtherEffect(int effectNumber, Vector3 pos, Action finishCallback = null)
    {
        GameObject go = new GameObject();
        go.transform.position = pos;
        go.transform.rotation = Quaternion.identity;
        var tempEft = ShowOtherEft(effectNumber, go.transform, false, false, null);
        tempEft.FinishEffectEvent.AddListener(delegate (EffectElement arg)
        {
            Destroy(go);

            if (finishCallback != null)
                finishCallback();
        });
        return tempEft;
    }

    /// <summary>
    /// 在某个目标上显示特效
    /// </summary>
    public BattleEffectElement ShowEffect(int effectNumber, Transform targetPos)
    {
        return ShowEffect(effectNumber, targetPos, false);
    }

    /// <summary>
    /// 在某个目标上显示特效，并设置是否隔离表现队列
    /// </summary>
    public BattleEffectElement ShowEffect(int effectNumber, Transform targetPos, bool blockAnim)
    {
        return ShowEffect(effectNumber, targetPos, false, blockAnim);
    }

    /// <summary>
    /// enQueue decides whether the effect plays now or waits in a queue. blockAnim decides whether
    /// the queued effect holds back the items after it.
    /// </summary>
    public BattleEffectElement ShowEffect(int effectNumber, Transform targetPos, bool enQueue, bool blockAnim)
    {
        return ShowEffect(effectNumber, targetPos, enQueue, blockAnim, null);
    }

    public BattleEffectElement ShowEffect(int effectNumber, Transform targetPos, bool enQueue, bool blockAnim, List<IQueueble> enQueueList)
    {
        // Zero means no effect and returns null.
        if (effectNumber == 0)
        {
            return null;
        }
        // The element is taken from the container under RunTimeEftContainerTrans and then set up
        // again for this use.
        BattleEffectElement tempEffct = _effectContainer.CreateEffect(effectNumber, RunTimeEftContainerTrans);

        //Debug log, looping effect should always unable block
        if (tempEffct.IsLooping && enQueue && blockAnim)
        {
            DYLogger.LogError("ShowEffect Err! showing a loop effect, but set to enqueue and blockanim!, force to unable blockAnim, effectNumber = " + effectNumber);
            blockAnim = false;
        }

        tempEffct.InitBattleEffect(effectNumber);
        tempEffct.SetBlockQueue(blockAnim);
        // Must happen before Play or queueing, because BattleEffectElement.Play shows the effect
        // at this stored transform.
        tempEffct.SetPreTargetPos(targetPos);
        if (enQueue)
        {
            // The effect is not played here; it waits in the queue instead.
            BattleAnimEnQueue(tempEffct, enQueueList);
        }
        else
        {
            tempEffct.Play();
        }
        return tempEffct;
    }

    /// <summary>
    /// 以自身transform作为父节点，而不是RunTimeEftContainerTrans
    /// </summary>
    public BattleEffectElement ShowOtherEft(int effectNumber, Transform targetPos, bool enQueue, bool blockAnim, List<IQueueble> enQueueList)
    {
        // As in ShowEffect, number 0 means no effect and null is returned.
        if (effectNumber == 0)
        {
            return null;
        }
        // The only difference from ShowEffect is that the parent is this component's transform.
        BattleEffectElement tempEffct = _effectContainer.CreateEffect(effectNumber, transform);

        //Debug log, looping effect should always unable block
        if (tempEffct.IsLooping && enQueue && blockAnim)
        {
            DYLogger.LogError("ShowEffect Err! showing a loop effect, but set to enqueue and blockanim!, force to unable blockAnim, effectNumber = " + effectNumber);
            blockAnim = false;
        }

        tempEffct.InitBattleEffect(effectNumber);
        tempEffct.SetBlockQueue(blockAnim);
        tempEffct.SetPreTargetPos(targetPos);
        if (enQueue)
        {
            BattleAnimEnQueue(tempEffct, enQueueList);
        }
        else
        {
            tempEffct.Play();
        }
        return tempEffct;
    }

    /// <summary>
    /// Returns the first matching behaviour effect prefab, or null when no entry has the tag.
    /// </summary>
    public GameObject GetBehavEftGOByTag(GameConst.BattleBehaTag tag)
    {
        for (int i = 0; i < EftBehaGODatas.Length; i++)
        {
            if (EftBehaGODatas[i].BehaTag == tag)
            {
                return EftBehaGODatas[i].EftGO;
            }
        }
        return null;
    }

    public void ShowBeahvEft(GameConst.BattleBehaTag behaTag, int tarID)
    {
    }

    /// <summary>
    /// When the caller supplies a list, the effect is collected there for the caller to submit
    /// later. Otherwise it goes straight to the end of the animate controller's queue, with insert
    /// set to false.
    /// </summary>
    private void BattleAnimEnQueue(IQueueble queueData, List<IQueueble> enQueueList)
    {
        {
            if (queueData == null)
                return;

            //如果存在队列容器则直接添加队列到容器，而不直接添加到动画队列
            if (enQueueList != null)
            {
                enQueueList.Add(queueData);
            }
            else
            {
                _controller.AnimateController.BattleAnimEnQueue(queueData, false);
            }
        }
    }

    /// <summary>
    /// Forwards a batch to the animate controller; insert is passed through unchanged.
    /// </summary>
    private void BattleAnimEnQueue(List<IQueueble> queueDataList, bool insert)
    {
        _controller.AnimateController.BattleAnimEnQueue(queueDataList, insert);
    }

    /// <summary>
    /// 通知要抖动摄像机
    /// </summary>
    public void ShakeCam()
    {
        _shakeCamCount++;
    }

    public void CreateEffectInPokePos(int effNum, SpringDetail detail)
    {
        // Shows the effect at the poke's origin transform, turned by which side the poke belongs
        // to.
        ShowEffectWithRotat(effNum,
            detail.OriginTrans.position, detail.PokeInfo.PokeID);
    }

    /// <summary>
    /// Returns the first entry whose BuffTag matches, or null when none does.
    /// </summary>
    public EftGOData GetBuffEftGOByTag(GameConst.BuffTag tag)
    {
        for (int i = 0; i < EftGODatas.Length; i++)
        {
            if(EftGODatas[i].BuffTag == tag)
            {
                return EftGODatas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Starts at most one shake per ShakeDuration window. For example, with ShakeDuration 0.3,
    /// three ShakeCam calls in one frame set the count to 3. The shakes then start at the first
    /// frames where at least 0.3 seconds have passed since the previous one: about t, t+0.3 and
    /// t+0.6.
    /// </summary>
    private void Update()
    {
        if (_shakeCamCount > 0 
            && Time.timeSinceLevelLoad - _lastShakeCamTime >= ShakeDuration)
        {
            // The controller's Animator is switched off while the punch runs and switched back on
            // in the punch's completion callback.
            var curAni = _controller.GetComponent<Animator>();
            curAni.enabled = false;
            Util.PunchCam(_controller.CamDefault, ShakeDuration, ShakeForce,
                ShakeVibrato, ShakeElasticity, delegate (Camera arg)
                {
                    curAni.enabled = true;
                });
            _shakeCamCount--;
            _lastShakeCamTime = Time.timeSinceLevelLoad;
        }
    }

}
