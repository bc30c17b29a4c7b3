using UnityEngine;

/// <summary>
/// A shown effect with a lifetime. ShowEffect starts it, on a target it then follows; it lives
/// Duraction seconds (for ever when IsLooping) and then finishes: FinishEffectEvent is raised and
/// the object is hidden (AutoUnActive) or destroyed. KillEffect finishes it at once.
/// </summary>
public class EffectElement : ImplMonoBehaviour
{
    [Header("特效时长")]
    public float Duraction = 1f;

    [Header("是否循环特效")]
    public bool IsLooping = false;

    [Header("显示时自动激活")]
    public bool AutoActive = false;

    [Header("结束时隐藏而不是销毁")]
    public bool AutoUnActive = false;

    public EffectUnityEvent FinishEffectEvent = new EffectUnityEvent();

    protected bool _inited = false;
    protected bool _isShowed = false;
    protected Transform _trans;

    /// <summary>
    /// The target given to ShowEffect; the effect follows its position.
    /// </summary>
    protected Transform _cachedAttachedTrans;

    private bool _finished = false;

    /// <summary>
    /// Seconds since ShowEffect.
    /// </summary>
    public float ExistTime { get; private set; }

    public bool IsKilled { get; private set; }

    public bool IsShowed
    {
        get { return _isShowed; }
    }

    protected override void Awake()
    {
        base.Awake();
        _trans = transform;
    }

    /// <summary>
    /// Makes the effect ready to be shown again.
    /// </summary>
    public virtual void Init()
    {
        _inited = true;
        _isShowed = false;
        _finished = false;
        IsKilled = false;
        ExistTime = 0;
    }

    public virtual void ShowEffect()
    {
        ShowEffect(null);
    }

    public virtual void ShowEffect(Transform targetPos)
    {
        // An effect shown while still inactive has not run Awake yet.
        _trans = transform;
        _cachedAttachedTrans = targetPos;
        if (null != targetPos)
        {
            _trans.position = targetPos.position;
        }
        if (AutoActive)
        {
            gameObject.SetActive(true);
        }
        _inited = true;
        _isShowed = true;
        _finished = false;
        IsKilled = false;
        ExistTime = 0;
    }

    /// <summary>
    /// Alive from ShowEffect until its time has run out (never for a loop) or it was killed.
    /// </summary>
    public bool IsAlive()
    {
        return !IsKilled && (IsLooping || ExistTime < Duraction);
    }

    public virtual void KillEffect()
    {
        IsKilled = true;
        FinishEffect();
    }

    void Update()
    {
        if (_isShowed && !_finished)
        {
            EffectUpdate();
        }
    }

    protected virtual void EffectUpdate()
    {
        ExistTime += Time.deltaTime;
        if (null != _cachedAttachedTrans)
        {
            _trans.position = _cachedAttachedTrans.position;
        }
        if (!IsAlive())
        {
            FinishEffect();
        }
    }

    private void FinishEffect()
    {
        if (_finished)
        {
            return;
        }
        _finished = true;
        FinishEffectEvent.Invoke(this);
        if (AutoUnActive)
        {
            gameObject.SetActive(false);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    protected override void OnDestroy()
    {
        // An effect destroyed while it was still showing still tells its listeners it ended.
        if (_isShowed && !_finished)
        {
            _finished = true;
            FinishEffectEvent.Invoke(this);
        }
        base.OnDestroy();
    }
}
