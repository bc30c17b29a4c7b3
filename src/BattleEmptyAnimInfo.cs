/*
 * Queue item that runs an optional play callback, can finish itself after a delay, and fires an
 * optional done callback when marked done. Callbacks and their user data must be set before Play
 * for the play callback to run.
 */
using System;

using UnityEngine;

public class BattleEmptyAnimInfo : IQueueble {
    private bool _isPlaying;
    private bool _isDone;
    private bool _isBlockAnim;
    private Action<System.Object> _playAction;
    private Action<System.Object> _doneAction;
    private object _userData;
    private object _doneUserData;

    /// <summary>
    /// Shared by all instances; the post-increment gives the first instance ID 0 and the next ID 1.
    /// </summary>
    private static int kBattleEmptyAnimInfoIndexer = 0;
    /// <summary>
    /// -1 means no automatic completion; zero or more is passed as the Loom delay in Play.
    /// </summary>
    protected float _autoDoneDelay = -1;

    public BattleEmptyAnimInfo() {
        _isDone = false;
        _isPlaying = false;
        SetBlockQueue(true);
        ID = kBattleEmptyAnimInfoIndexer++;
    }

    public BattleEmptyAnimInfo(float autoDoneDelay) : this() {
        _autoDoneDelay = autoDoneDelay;
    }

    public int ID {get; private set;}
    
    public bool IsPlaying() {
        return _isPlaying;
    }
    
    public bool IsDone() {
        return _isDone;
    }
    
    public bool IsBlockQueue() {
        return _isBlockAnim;
    }
    
    public void SetBlockQueue(bool value) {
        _isBlockAnim = value;
    }
    
    public void Play() {
        _isPlaying = true;
        if (_playAction != null) {
            // A throwing play callback is only logged, so Play still schedules auto-completion.
            try {
                _playAction(_userData);
            } catch (Exception e) {
                DYLogger.LogError(e);
            }
        }
        if (_autoDoneDelay >= 0) {
            Loom.QueueOnMainThreadWithDely(() => {
                // Passing false keeps _isPlaying true, unlike the one-argument SetDone.
                SetDone(true, false);
            }, _autoDoneDelay);
        }
    }

    public void SetPlayAction(Action<System.Object> action, object userData) {
        _playAction = action;
        _userData = userData;
    }

    public void SetDoneAction(Action<System.Object> action, object userData) {
        _doneAction = action;
        _doneUserData = userData;
    }

    /// <summary>
    /// With resetPlayingStat, playing becomes the opposite of done: true gives playing false. The
    /// done callback fires on every call with true, repeats included.
    /// </summary>
    public void SetDone(bool value, bool resetPlayingStat) {
        _isDone = value;
        if (resetPlayingStat) {
            _isPlaying = !value;
        }
        if (value && _doneAction != null) {
            _doneAction(_doneUserData);
        }
    }
    
    public void SetDone(bool value) {
        SetDone(value, true);
    }
    
    public void OnDequeue() {
    }
}
