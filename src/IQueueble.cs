/// <summary>
/// One step of an animation queue (BaseQueueLooper). The looper calls Play once, then polls
/// IsDone; a step that blocks the queue holds the steps after it until it is done.
/// </summary>
public interface IQueueble
{
    void Play();

    bool IsPlaying();

    bool IsDone();

    bool IsBlockQueue();

    void SetBlockQueue(bool value);

    /// <summary>
    /// Called when the step leaves the queue.
    /// </summary>
    void OnDequeue();
}
