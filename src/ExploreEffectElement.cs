/*
 * A queueable visual effect. Awake spawns the optional EffectPrefab under Offset, and the queue
 * later calls Play, which shows the effect at the transform stored by SetPreTargetPos.
 * SetExpressionElement chooses how IsDone decides completion: either by the effect's own lifetime
 * or by a fixed delay after the explore animator's UI moment. SetBlockQueue sets the flag that the
 * queue reads through IsBlockQueue.
 */
using UnityEngine;

public class ExploreEffectElement : EffectElement, IQueueble
{
    private bool isForceToComplete;

    private float dequeueDelayTime;

    private bool isBlockEffect;
    #region 生命周期
    private Transform preTargetPos;
    public GameObject EffectPrefab;
    public Transform Offset;
    /// <summary>
    /// 如果为true 特效引用保持和目标的一个scale
    /// </summary>
    public bool keepSameScaleWithTarget = false;

    protected override void Awake()
    {
        base.Awake();
        CreateEffectGO();
    }

    protected virtual GameObject CreateEffectGO()
    {
        GameObject rtnGo = null;
        // Without an Offset, the prefab copy is parented to this object's own transform.
        if (null == Offset)
        {
            Offset = transform;
        }
        if(null != EffectPrefab)
            rtnGo = Object.Instantiate(EffectPrefab, Offset) as GameObject;
        return rtnGo;
    }

    public override void ShowEffect(Transform targetPos)
    {
        base.ShowEffect(targetPos);
        if (keepSameScaleWithTarget && null != targetPos)
        {
            _trans.localScale = targetPos.localScale;
        }
    }

    public void SetPreTargetPos(Transform targetPos)
    {
        preTargetPos = targetPos;
    }

    public bool IsBlockQueue()
    {
        return isBlockEffect;
    }

    public bool IsDone()
    {
        if (isForceToComplete)
        {
            // Unity's overloaded null check is true once the object is destroyed, so a destroyed
            // effect also counts as done.
            return this == null || IsKilled || (IsShowed && !IsAlive());
        }
        else
        {
            // In timed mode, with dequeueDelayTime 0.5 and AfterUIExpressMoment 10.0, this becomes
            // true from Time.time 10.5; until SetExpressionElement runs, the delay is 0.
            return Time.time - USingleton<ExploreAnimatorController>.Instance.AfterUIExpressMoment >= dequeueDelayTime;
        }
    }

    public bool IsPlaying()
    {
        return IsShowed;
    }

    public void OnDequeue()
    {
    }

    public void Play()
    {
        if (this == null)
        {
            DYLogger.LogError("Play effect failed,this effect is not exist!");
            return;
        }
        ShowEffect(preTargetPos);
    }

    public void SetBlockQueue(bool value)
    {
        isBlockEffect = value;
    }
    #endregion

    /// <summary>
    /// 设置表现状态
    /// </summary>
    public void SetExpressionElement(bool isForceToComp,float dequeueDelay)
    {
        isForceToComplete = isForceToComp;
        dequeueDelayTime = dequeueDelay;
    }
}
