/*
 * Queue item with no work of its own. Play only marks it playing and not done, so it holds its
 * place until SetDone(true) is called. Blocking stays false unless SetBlockQueue is called.
 */
using UnityEngine;

public class TweenGuideCardSeq : IQueueble
{
    bool _isPlaying;
    bool _isDone;
    bool _isBlockAnim;

    public void Play()
    {
        _isPlaying = true;
        SetDone(false);
    }

    public bool IsPlaying()
    {
        return _isPlaying;
    }
    public bool IsDone()
    {
        return _isDone;
    }
    public bool IsBlockQueue()
    {
        return _isBlockAnim;
    }
    public void SetBlockQueue(bool value)
    {
        _isBlockAnim = value;
    }

    public void OnDequeue()
    {

    }

    public void SetDone(bool value)
    {
        _isDone = value;
    }
}
