/*
 * Queue element for the end of a skill use. It blocks the queue from construction, and Play marks
 * it done within the same call, so it passes as soon as the queue reaches it.
 */
using UnityEngine;

/// <summary>
/// 技能使用结束判定元素
/// </summary>
public class ActionUseFinishQueueble : IQueueble
{
    private bool _isPlaying;
    private bool _isDone;
    private bool _isBlockAnim;
    private BattleLogUseFinishInfo _useFinishInfo;

    public ActionUseFinishQueueble(BattleLogUseFinishInfo info)
    {
        _isPlaying = false;
        _isDone = false;
        SetBlockQueue(true);
        _useFinishInfo = info;
    }
    
    /// <summary>
    /// 开始执行动作
    /// </summary>
    public void Play()
    {
        _isPlaying = true;
        
        // No animation is involved, so done is set straight away and the next element can start.
        SetDone(true);
    }
    
    /// <summary>
    /// 当前是否已经执行
    /// </summary>
    /// <returns></returns>
    public bool IsPlaying()
    {
        return _isPlaying;
    }

    /// <summary>
    /// 当前是否已结束
    /// </summary>
    /// <returns></returns>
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
