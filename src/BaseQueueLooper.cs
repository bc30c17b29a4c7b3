using System.Collections.Generic;

/// <summary>
/// Plays IQueueble steps one after another. Steps are kept in a list that is played from its end:
/// Enqueue with insert set puts a step at the front of the list, so it plays after every step
/// already queued; without insert the step goes to the end and plays next. The step being played
/// stays in the queue (Peek returns it) until it is done.
/// </summary>
public class BaseQueueLooper
{
    private List<IQueueble> _queueDataList = new List<IQueueble>();

    public bool HasQueueData
    {
        get { return _queueDataList.Count > 0; }
    }

    public int QueueDataCount
    {
        get { return _queueDataList.Count; }
    }

    public void Enqueue(IQueueble data, bool insert)
    {
        if (insert)
        {
            _queueDataList.Insert(0, data);
        }
        else
        {
            _queueDataList.Add(data);
        }
    }

    /// <summary>
    /// Queues the step after every step already queued.
    /// </summary>
    public void Enqueue(IQueueble data)
    {
        Enqueue(data, true);
    }

    /// <summary>
    /// The list keeps its own order inside the queue, so its last step plays first.
    /// </summary>
    public void Enqueue(List<IQueueble> dataList, bool insert)
    {
        if (null == dataList)
        {
            return;
        }
        if (insert)
        {
            _queueDataList.InsertRange(0, dataList);
        }
        else
        {
            _queueDataList.AddRange(dataList);
        }
    }

    public void Enqueue(List<IQueueble> dataList)
    {
        Enqueue(dataList, true);
    }

    /// <summary>
    /// The step that plays now, or plays next; null when the queue is empty.
    /// </summary>
    public IQueueble Peek()
    {
        if (_queueDataList.Count <= 0)
        {
            return null;
        }
        return _queueDataList[_queueDataList.Count - 1];
    }

    public void Dequeue(IQueueble data)
    {
        // The last matching entry is the one nearest to playing.
        int index = _queueDataList.LastIndexOf(data);
        if (index < 0)
        {
            return;
        }
        _queueDataList.RemoveAt(index);
        if (null != data)
        {
            data.OnDequeue();
        }
    }

    /// <summary>
    /// Drops every queued step without playing it.
    /// </summary>
    public void ResetLooper()
    {
        _queueDataList.Clear();
    }

    /// <summary>
    /// Starts the next step if it has not started, and removes it once it is done. One step an
    /// update: a step that does not block the queue leaves it as soon as it has started, and the
    /// step after it starts in the next update; a blocking step holds the queue until it is done.
    /// </summary>
    public void UpdateLooper()
    {
        if (_queueDataList.Count > 0)
        {
            IQueueble data = Peek();
            if (null == data)
            {
                _queueDataList.RemoveAt(_queueDataList.Count - 1);
                return;
            }

            if (!data.IsPlaying())
            {
                data.Play();
            }

            if (data.IsBlockQueue() && !data.IsDone())
            {
                return;
            }

            Dequeue(data);
        }
    }
}
