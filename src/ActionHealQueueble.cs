/*
 * Queue element for one heal. Playing it builds an ActionHealUtil for the stored recovery record
 * and runs the pop-up and effect at once, then reports done through a zero-delay main-thread
 * callback. It blocks the queue from construction until it is done.
 */
using UnityEngine;

/// <summary>
/// 动作加血元素
/// </summary>
public class ActionHealQueueble : IQueueble
{
    private bool _isPlaying;
    private bool _isDone;
    private bool _isBlockAnim;
    public BattleRecoverInfo _recoverInfo;
    private ActionHealUtil _curActionHealUtil;
    
    public ActionHealQueueble(BattleRecoverInfo info)
    {
        _isPlaying = false;
        _isDone = false;
        SetBlockQueue(true);
        _recoverInfo = info;
    }
    
    /// <summary>
    /// 开始执行动作
    /// </summary>
    public void Play()
    {
        _isPlaying = true;
        // A new util is built on each play, so the source and target units are looked up at play
        // time rather than at construction.
        _curActionHealUtil = new ActionHealUtil(_recoverInfo);
        _curActionHealUtil.PokeHealAction();
        //一旦开始执行,修改动作状态,
        Loom.QueueOnMainThreadWithDely(() =>
        {
             SetDone(true);
        },0);
    }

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
