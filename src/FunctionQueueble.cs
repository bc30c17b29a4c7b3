/*
 * Queue item wrapping a callback that can finish in one of three ways. A timed action is marked
 * done _during seconds after it runs, through Loom's delayed main-thread call. A polled action
 * hands IsDone over to _updateAction. Without a function, Play marks the item done at once.
 */
using System;
using UnityEngine;

public class FunctionQueueble : IQueueble
{

    bool _isDone;
    bool _isplaying;
    bool _isBlockQue;
    Action _function;
    float _during;
    /// <summary>
    /// Public so it can be attached after construction; once set, IsDone ignores _isDone entirely.
    /// </summary>
    public Func<bool> _updateAction;
    /// <summary>
    /// Leaves blocking off and sets no function, so Play completes immediately.
    /// </summary>
    public FunctionQueueble()
    {

    }
    public FunctionQueueble(Action function, float during = 0)
    {
        _isDone = false;
        _isplaying = false;
        SetBlockQueue(true);
        _function = function;
        _during = during;
    }
    public FunctionQueueble(Action function, Func<bool> updateFunc)
    {
        _isDone = false;
        _isplaying = false;
        SetBlockQueue(true);
        _function = function;
        _updateAction = updateFunc;
    }
    public bool IsPlaying()
    {
        return _isplaying;
    }
    public bool IsDone()
    {
        if (_updateAction != null)
        {
            return _updateAction();
        }
        return _isDone;
    }
    public bool IsBlockQueue()
    {
        return _isBlockQue;
    }
    public void SetBlockQueue(bool value)
    {
        _isBlockQue = value;
    }
    public void Play()
    {
        _isplaying = true;
        if (_function != null && _updateAction == null)
        {
            _function();
            // With during 0.5, the item reports done half a second after the callback ran.
            Loom.QueueOnMainThreadWithDely(() =>
            {
                SetDone(true);
            }, _during);
        }
        else if (_function != null && _updateAction != null)
        {
            _function();
        }
        else
        {
            SetDone(true);
        }
    }
    public void OnDequeue()
    {

    }

    public void SetDone(bool value)
    {
        _isDone = value;
    }
}
