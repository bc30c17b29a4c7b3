/*
 * Queue item that does nothing on its own: it starts blocking, Play only raises the playing flag,
 * and it finishes only when a caller invokes SetDone(true).
 */
using UnityEngine;

public class BattleEmptQueue : IQueueble {
    private bool _isPlaying;
    private bool _isDone;
    private bool _isBlockAnim;

    public BattleEmptQueue() {
        _isDone = false;
        _isPlaying = false;
        SetBlockQueue(true);
    }
    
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
    }
    
    /// <summary>
    /// Setting done leaves the playing flag as it was.
    /// </summary>
    public void SetDone(bool value) {
        _isDone = value;
    }
    
    public void OnDequeue() {
    }
}
