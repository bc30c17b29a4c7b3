/*
 * Wraps one DOTweenSequence as a queue entry. The constructor subscribes to the sequence's
 * completion. Play starts the tween, shows a hidden BattleCard3D carried in UsedData, then runs
 * the optional play action. Completion runs the callback, unsubscribes, clears the tween target
 * and marks the entry done. The blocking flag reported to the queue comes from the constructor or
 * SetBlockQueue.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class BattleAnimInfo : IQueueble
{
    private bool _isPlaying = false;
    private bool _isDone = false;
    /// <summary>
    /// Reported by IsBlockQueue. The queue implementation decides what blocking means.
    /// </summary>
    private bool _isBlockAnim = false;

    private DOTweenSequence _tweenWidget;
    private System.Action _completeCallback = null;
    private Action<object> _playAction = null;
    private object _playArg = null;

    public BattleAnimInfo(DOTweenSequence tweenWidget, System.Action completeCallback, bool blockAnim)
    {
        SetBlockQueue(blockAnim);
        _tweenWidget = tweenWidget;
        _completeCallback = completeCallback;

        tweenWidget.OnDoTweenCommpleteAction += OnTweenComplete;
    }

    public DOTweenSequence TweenWidget
    {
        get { return _tweenWidget; }
    }

    public void SetPlayAction(System.Action<object> action, object userData)
    {
        _playAction = action;
        _playArg = userData;
    }

    /// <summary>
    /// _isPlaying is never cleared, so it stays true after completion. Use IsDone to detect the
    /// end.
    /// </summary>
    public void Play()
    {
        _isPlaying = true;
        _tweenWidget.Play();
        if (_tweenWidget.UsedData != null && _tweenWidget.UsedData is BattleCard3D)
        {
            BattleCard3D battleCard3d = _tweenWidget.UsedData as BattleCard3D;
            if (null != battleCard3d && !battleCard3d.IsShowing)
            {
                battleCard3d.Show(true);
            }
        }
        // The play action runs after the tween has started and the card is shown, receiving the
        // userData given to SetPlayAction.
        if (_playAction != null)
            _playAction(_playArg);
    }
    void OnTweenComplete(DOTweenSequence tween)
    {
        if (_completeCallback != null)
        {
            _completeCallback();
        }
        // Unsubscribes after the callback has run, so each instance's callback fires at most once
        // per subscription.
        _tweenWidget.OnDoTweenCommpleteAction -= OnTweenComplete;
        _tweenWidget.Target = null;
        _isDone = true;
    }

    public void SetBlockQueue(bool value)
    {
        _isBlockAnim = value;
    }

    public bool IsPlaying()
    {
        return _isPlaying;
    }
    public bool IsDone()
    {
        return _isDone;
    }

    #region Implement IQueueble
    public bool IsBlockQueue()
    {
        return _isBlockAnim;
    }

    public void OnDequeue()
    {

    }
    #endregion

}
