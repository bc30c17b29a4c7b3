/*
 * Queue item for a damage display that holds a value, a world position and a duration. Play raises
 * the playing flag and, when the duration is zero or more, passes Loom a delayed callback that
 * marks the item done.
 */
using UnityEngine;

public class BattleDmgQueueble : IQueueble {
    private bool _isDone;
    private bool _isplaying;
    private bool _isBlockQue;

    private int _value;
    private Vector3 _wldPos;
    private float _dua;

    /// <summary>
    /// With this constructor every flag keeps its default false, so the item does not block, and
    /// the duration is 0.
    /// </summary>
    public BattleDmgQueueble() {}

    public BattleDmgQueueble(int value, Vector3 worldPos, float dua) {
        _isDone = false;
        _isplaying = false;
        SetBlockQueue(true);

        _value = value;
        _wldPos = worldPos;
        _dua = dua;
    }
    
    public bool IsPlaying() {
        return _isplaying;
    }
    
    public bool IsDone() {
        return _isDone;
    }
    
    public bool IsBlockQueue() {
        return _isBlockQue;
    }
    
    public void SetBlockQueue(bool value) {
        _isBlockQue = value;
    }
    
    public void Play() {
        _isplaying = true;
        // A negative duration schedules nothing, so the item stays undone until SetDone(true) is
        // called.
        if (_dua >= 0) {
            Loom.QueueOnMainThreadWithDely(() => {
                SetDone(true);
            }, _dua);
        }
    }
    
    public void OnDequeue() {
    }
    
    public void SetDone(bool value) {
        _isDone = value;
    }
}
