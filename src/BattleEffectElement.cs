/*
 * A single battle effect that can either play at once or wait in the battle animation queue as an
 * IQueueble. The controller sets its number, block flag and target before it plays, and Play shows
 * it at that stored target. Each EffectUpdate fires the before-finish event once, near the end,
 * and can copy the attached transform's scale every frame. IsDone and IsBlockQueue tell the queue
 * when the effect is finished and whether it holds back later items. Init and KillEffect reset the
 * per-use state so a pooled element can be reused.
 */
using UnityEngine;

public class BattleEffectElement : EffectElement, IQueueble
{
    public BattleEffectName EffectName { get; private set; }     //EffectName
    public int EffectNumber { get; private set; }     //EffectName

    #region 表现层参数
    public GameObject EffectPrefab;             //EffectPrefab
    public Transform Offset;                    //EffectPrefab显示偏移位置

    [Tooltip("结束特效播放前触发事件时间(倒数)")]
    public float BeforeFinsihEventTriggerTime; //结束特效播放前触发事件时间(倒数)
    public EffectUnityEvent BeforeFinsihEvent = new EffectUnityEvent();

    /// <summary>
    /// Starts true and goes back to true in KillEffect, so a reused element blocks unless
    /// SetBlockQueue says otherwise.
    /// </summary>
    private bool _isBlockAnim = true;          //特效是否隔离表现队列

    private Transform _preTargetPos;            //进入表现队列前的目标预设位置

    private bool _beforeFinishEventTrigged;     //是否已经触发结束前事件

    [Tooltip("于队列中,使用提前事件通知效果结束")]
    public bool UseBeforeFinishEventDoneEffect = false;

    [Tooltip("保持与依附的物体相同的Scale")]
    public bool KeepScaleWithTarget = false;

    [Tooltip("是否在每一帧去同步特效缩放")]
    public bool KeepEffectScaleInUpdate = false;
    #endregion

    #region 组件引用
    private GameObject _effectGO;               //Effect下面的显示物体
    #endregion

    /// <summary>
    /// 用于队列中的附带数据，使用时自行cast
    /// </summary>
    public object UserData;

    protected override void Awake()
    {
        base.Awake();
        CreateEffectGO();
    }

    /// <summary>
    /// Falls back to this transform when Offset is not set, then instantiates EffectPrefab under
    /// Offset. Returns null when there is no prefab.
    /// </summary>
    protected virtual GameObject CreateEffectGO()
    {
        if (null == Offset)
        {
            Offset = transform;
        }
        if (null != _effectGO)
        {
            Destroy(_effectGO);
        }
        GameObject result = null; ;
        if (null != EffectPrefab)
        {
            result = Instantiate(EffectPrefab, Offset);
        }
        return result; ;
    }


    public override void Init()
    {
        base.Init();

        // Cleared on every Init so that a reused element can fire its before-finish event again.
        _beforeFinishEventTrigged = false;
    }

    public void InitBattleEffect(BattleEffectName effectName)
    {
        this.EffectName = effectName;
        UserData = null;
    }

    /// <summary>
    /// Sets only EffectNumber; EffectName keeps its previous value. UserData is cleared so queue
    /// data from an earlier use does not carry over.
    /// </summary>
    public void InitBattleEffect(int num)
    {
        this.EffectNumber = num;
        UserData = null;
    }

    public override void KillEffect()
    {
        base.KillEffect();
        _preTargetPos = null;
        _isBlockAnim = true;
    }

    public override void ShowEffect(Transform targetPos)
    {
        base.ShowEffect(targetPos);

        // Copies the target's scale once at show time. KeepEffectScaleInUpdate keeps it in sync on
        // every frame after that.
        if (KeepScaleWithTarget && null != targetPos)
            {
            _trans.localScale = targetPos.localScale;
            }
       }

    protected override void EffectUpdate()
    {
        // Both checks run before the base update on each frame.
        CheckTriggerBeforeFinishEvent();
        CheckEffectScardInUpdate();
        base.EffectUpdate();
    }

    public void SetPreTargetPos(Transform targetPos)
    {
        _preTargetPos = targetPos;
    }

    private void CheckTriggerBeforeFinishEvent()
    {
        if (!_inited)
            return;
        if (!_isShowed)
            return;
        if (_beforeFinishEventTrigged)
            return;
        // The event fires once; the flag stops it from firing again until Init clears it.
        if (Duraction - ExistTime <= BeforeFinsihEventTriggerTime)
        {
            BeforeFinsihEvent.Invoke(this);
            _beforeFinishEventTrigged = true;
        }
    }

    private void CheckEffectScardInUpdate()
    {
        if(!KeepEffectScaleInUpdate)
            return;

        // Copies the scale of the attached transform every frame while the flag is set.
        if (_cachedAttachedTrans != null)
            {
            _trans.localScale = _cachedAttachedTrans.localScale;
        }
    }


    #region IQueueble 实现

    protected override void OnDestroy()
    {
       
        // Fires the event on destruction if it never fired, so listeners get it even when the
        // effect is destroyed early.
        if (!_beforeFinishEventTrigged)
        {
            BeforeFinsihEvent.Invoke(this);
        }
        base.OnDestroy();
    }

    public void SetBlockQueue(bool value)
    {
        _isBlockAnim = value;
    }

    public bool IsPlaying()
    {
        return IsShowed;
    }

    public virtual bool IsDone()
    {
        // The queue treats the effect as done in any of these cases: it has been destroyed
        // (Unity's null check), it uses the early event and that event has fired, it has been
        // killed, or it has been shown and is no longer alive.
        return (this == null
            || (UseBeforeFinishEventDoneEffect && _beforeFinishEventTrigged)
            || IsKilled
            || (IsShowed && !IsAlive()));
    }

    public bool IsBlockQueue()
    {
        // A looping effect never blocks the queue, whatever the flag says.
        return _isBlockAnim && !IsLooping;
    }

    public virtual void Play()
    {
        if (null == this)
        {
            DYLogger.LogError("play effect fail!, this effect has been destroyed but not play yet?! " + EffectName + "effect tag is:" + EffectNumber);
            return;
        }
        // Shows the effect at the target stored by SetPreTargetPos.
        ShowEffect(_preTargetPos);
    }

    #endregion

    public virtual void OnDequeue()
    {
    }
}
