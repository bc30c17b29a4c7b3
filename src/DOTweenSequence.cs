using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Plays the tween widgets on this object and its children together as one DOTween sequence,
/// all on the same Target, and raises OnDoTweenCommpleteAction when the whole sequence ends.
/// With AutoPlayOnEnable it starts by itself (a splash, a pop-up text); the battle's animation
/// widgets are set up (Target, MainTweenWidget's From/To, UsedData), reset and played by code.
/// </summary>
public class DOTweenSequence : ImplMonoBehaviour
{
    [Header("动画分组,同组的动画可复用")]
    public string TweenGroup;

    [Header("主动画控件")]
    public DOTweenBase MainTweenWidget;

    [Header("激活时自动播放")]
    public bool AutoPlayOnEnable = true;

    public event Action<DOTweenSequence> OnDoTweenCommpleteAction;

    /// <summary>
    /// Whatever the user of the sequence wants to keep with it, such as the card it moves.
    /// </summary>
    public object UsedData;

    private Transform _target;
    private DOTweenBase[] _tweenWidgets;
    private Sequence _curSequence;

    /// <summary>
    /// The object every widget of the sequence moves; null while the sequence is free.
    /// </summary>
    public Transform Target
    {
        get { return _target; }
        set
        {
            _target = value;
            DOTweenBase[] widgets = GetTweenWidgets();
            for (int i = 0; i < widgets.Length; i++)
            {
                widgets[i].SetTarget(value);
            }
        }
    }

    public bool IsPlaying
    {
        get { return null != _curSequence && _curSequence.IsActive() && _curSequence.IsPlaying(); }
    }

    protected override void Awake()
    {
        base.Awake();
        if (null == MainTweenWidget)
        {
            MainTweenWidget = GetComponentInChildren<DOTweenBase>(true);
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        if (AutoPlayOnEnable)
        {
            ResetSequence();
            Play();
        }
    }

    protected override void OnDisable()
    {
        KillSequence();
        base.OnDisable();
    }

    protected override void OnDestroy()
    {
        KillSequence();
        base.OnDestroy();
    }

    private DOTweenBase[] GetTweenWidgets()
    {
        if (null == _tweenWidgets)
        {
            _tweenWidgets = GetComponentsInChildren<DOTweenBase>(true);
        }
        return _tweenWidgets;
    }

    /// <summary>
    /// Stops the sequence and puts every widget back to its start.
    /// </summary>
    public void ResetSequence()
    {
        KillSequence();
        DOTweenBase[] widgets = GetTweenWidgets();
        for (int i = 0; i < widgets.Length; i++)
        {
            widgets[i].ResetTween();
        }
    }

    /// <summary>
    /// Starts every widget at once; the sequence ends when the longest one ends, and an empty
    /// sequence ends on the next tween update.
    /// </summary>
    public void Play()
    {
        KillSequence();
        _curSequence = DOTween.Sequence();
        DOTweenBase[] widgets = GetTweenWidgets();
        for (int i = 0; i < widgets.Length; i++)
        {
            _curSequence.Insert(0, widgets[i].CreateTween(true));
        }
        _curSequence.SetTarget(this);
        _curSequence.OnComplete(OnSequenceComplete);
    }

    private void OnSequenceComplete()
    {
        _curSequence = null;
        if (null != OnDoTweenCommpleteAction)
        {
            OnDoTweenCommpleteAction(this);
        }
    }

    private void KillSequence()
    {
        if (null != _curSequence && _curSequence.IsActive())
        {
            _curSequence.Kill();
        }
        _curSequence = null;
    }
}
