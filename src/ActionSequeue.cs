/*
 * Groups queue elements so they run together. Play starts every child in list order within the
 * same call, and the group counts as done only once every child reports done.
 */
using System.Collections.Generic;

public class ActionSequeue : IQueueble
{
    
    private bool _isPlaying;
    private bool _isBlockAnim;

    /// <summary>
    /// The same list instance is returned by GetSequene, so additions made through the field,
    /// AddSequeue or the returned list are all seen by Play and IsDone.
    /// </summary>
    public List<IQueueble> _cachedDmgSeq = new List<IQueueble>();
    
    public ActionSequeue()
    {
        _isPlaying = false;
        // Unlike the single-action elements, a group does not block the queue unless
        // SetBlockQueue(true) is called.
        _isBlockAnim = false;
    }

    public void Play()
    {
        _isPlaying = true;
        
        for (int i = 0; i < _cachedDmgSeq.Count; i++)
        {
            // Children are started without waiting on one another; each child tracks its own
            // completion.
            _cachedDmgSeq[i].Play();
        }
        
    }

    public List<IQueueble> GetSequene()
    {
        return _cachedDmgSeq;
    }


    public void AddSequeue(IQueueble iqble)
    {
        _cachedDmgSeq.Add(iqble);
    }

    public bool IsPlaying()
    {
        return _isPlaying;
    }

    /// <summary>
    /// 所有子元素都结束时才算结束
    /// </summary>
    /// <returns></returns>
    public bool IsDone()
    {
        // An empty group is done immediately, because the loop never clears allDone.
        bool allDone = true;
        for (int i = 0; i < _cachedDmgSeq.Count; i++)
        {
            if (!_cachedDmgSeq[i].IsDone())
            {
                allDone = false;
                break;
            }
        }
        return allDone;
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
}
