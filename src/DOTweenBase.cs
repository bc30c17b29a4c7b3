using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Base of the tween widgets (position, scale, alpha, fill amount): a component that tweens one
/// value of its target from From to To with DOTween. Play runs forward, PlayBackward runs from To
/// back to From; OnDOTweenComplete is raised when a run ends. DOTweenSequence plays several
/// widgets together.
/// </summary>
public abstract class DOTweenBase : ImplMonoBehaviour
{
    [Header("动画时长")]
    public float Duration = 1f;

    [Header("播放次数(-1为无限循环)")]
    public int LoopTime = 1;

    public Ease EaseType = Ease.Linear;

    [Header("激活时自动播放")]
    public bool AutoPlayOnEnable = true;

    public UnityEvent OnDOTweenComplete = new UnityEvent();

    private Transform _target;
    private Tween _tween;

    /// <summary>
    /// The object the widget tweens; while it is null the widget tweens its own object.
    /// </summary>
    public Transform Target
    {
        get { return _target; }
        set { _target = value; }
    }

    /// <summary>
    /// The object the value belongs to: Target, else this object.
    /// </summary>
    protected Transform TweenTarget
    {
        get { return null != _target ? _target : transform; }
    }

    public bool IsPlaying
    {
        get { return null != _tween && _tween.IsActive() && _tween.IsPlaying(); }
    }

    public void SetTarget(Transform target)
    {
        Target = target;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        if (AutoPlayOnEnable)
        {
            ResetTween();
            Play();
        }
    }

    protected override void OnDisable()
    {
        KillTween();
        base.OnDisable();
    }

    protected override void OnDestroy()
    {
        KillTween();
        base.OnDestroy();
    }

    /// <summary>
    /// Stops the run; the widgets that reset their value put it back to From.
    /// </summary>
    public void ResetTween()
    {
        KillTween();
        OnResetTween();
    }

    /// <summary>
    /// Drops the running tween, so the values set since take effect from the next Play.
    /// </summary>
    public void ApplyDOTweenSetup()
    {
        KillTween();
    }

    public void Play()
    {
        Play(true);
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayBackward()
    {
        Play(false);
    }

    /// <summary>
    /// Starts a new run, forward from From to To or backward from To to From.
    /// </summary>
    public void Play(bool forward)
    {
        KillTween();
        _tween = CreateTween(forward);
        // The tween's target is this widget, so DOKill on the widget stops it.
        _tween.SetTarget(this);
        _tween.OnComplete(OnTweenComplete);
    }

    /// <summary>
    /// Puts the value at the start of the run and returns the run's tween, not started by this
    /// widget (DOTweenSequence puts it into its sequence).
    /// </summary>
    public Tween CreateTween(bool forward)
    {
        ApplyStartValue(forward);
        Tween tween = CreateValueTween(forward);
        tween.SetEase(EaseType);
        if (LoopTime != 1 && LoopTime != 0)
        {
            tween.SetLoops(LoopTime);
        }
        return tween;
    }

    protected virtual void OnResetTween()
    {
    }

    protected abstract void ApplyStartValue(bool forward);

    protected abstract Tween CreateValueTween(bool forward);

    private void OnTweenComplete()
    {
        // Cleared first, so a listener may start the next run.
        _tween = null;
        OnDOTweenComplete.Invoke();
    }

    private void KillTween()
    {
        if (null != _tween && _tween.IsActive())
        {
            _tween.Kill();
        }
        _tween = null;
    }
}
