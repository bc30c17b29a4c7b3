/*
 * Queue items for the explore play queue, each implementing IQueueble. ExploreChangeStatusQueue
 * runs a callback on Play and reports done only after SetDone is called. The two panel items open
 * a reward or extra-reward panel with description text set beforehand, and report done once that
 * panel stops showing. Every item starts blocking and marks itself playing in Play. The reward
 * item stamps Time.time into ExploreAnimatorController when it is dequeued.
 */
using System;
using UnityEngine;
using DG.Tweening;
/// <summary>
/// 改变BLOCK容器状态的队列 - 改变后获得一次状态
/// </summary>
public class ExploreChangeStatusQueue : IQueueble
{
    private bool isBlocking;
    private bool isPlaying;
    private bool isDone;

    /// <summary>
    /// May be null, in which case Play only marks the item playing.
    /// </summary>
    public System.Action changeStatusAction;

    public ExploreChangeStatusQueue()
    {
        isPlaying = false;
        SetBlockQueue(true);
    }

    public bool IsBlockQueue()
    {
        return isBlocking;
    }

    /// <summary>
    /// Stays false until SetDone is called, so whoever handles changeStatusAction must call SetDone
    /// or the item never completes.
    /// </summary>
    public bool IsDone()
    {
        return isDone;
    }

    public bool IsPlaying()
    {
        return isPlaying;
    }

    public void OnDequeue()
    {
    }

    public void Play()
    {
        isPlaying = true;
        if (changeStatusAction != null)
            changeStatusAction();
    }

    public void SetBlockQueue(bool value)
    {
        isBlocking = value;
    }

    /// <summary>
    /// Defaults to true; passing false marks the item unfinished again.
    /// </summary>
    public void SetDone(bool value = true)
    {
        isDone = value;
    }
}

public class ExploreRewardUIQueue : IQueueble
{
    private bool isBlockRewardUI;
    private bool isPlaying;
    private ExploreRewardEventPanel rewardPanel;
    private string rewardDesc;
    private string queueDataName;

    public ExploreRewardUIQueue()
    {
        isPlaying = false;
        SetBlockQueue(true);
    }

    public ExploreRewardUIQueue(string dataName)
    {
        queueDataName = dataName;
        isPlaying = false;
        SetBlockQueue(true);
    }

    public bool IsBlockQueue()
    {
        return isBlockRewardUI;
    }

    public bool IsDone()
    {
        // rewardPanel is assigned only in Play, so calling this before Play throws a
        // NullReferenceException.
        return !rewardPanel.IsShowing;
    }

    public bool IsPlaying()
    {
        return isPlaying;
    }

    public void OnDequeue()
    {
        // Records the moment the reward UI left the queue, for ExploreAnimatorController's
        // after-UI timing.
        USingleton<ExploreAnimatorController>.Instance.AfterUIExpressMoment = Time.time;
    }

    public void Play()
    {
        isPlaying = true;
        // Passes rewardDesc as it is now, so SetReawrdDesc must be called before Play.
        rewardPanel = UIManager.Instance.ShowUI<ExploreRewardEventPanel>(true, rewardDesc);
    }

    public void SetBlockQueue(bool value)
    {
        isBlockRewardUI = value;
    }

    public void SetReawrdDesc(string text)
    {
        rewardDesc = text;
    }
}

/// <summary>
/// 展示额外事件信息
/// </summary>
public class ExploreExRewardUIQueue : IQueueble
{
    private bool isBlockRewardUI;
    private bool isPlaying;
    private ExploreExtraRewardPanel exRewardPanel;
    private string extraDesc;
    private string queueDataName;

    public ExploreExRewardUIQueue()
    {
        isPlaying = false;
        SetBlockQueue(true);
    }

    public ExploreExRewardUIQueue(string dataName)
    {
        queueDataName = dataName;
        isPlaying = false;
        SetBlockQueue(true);
    }

    public bool IsBlockQueue()
    {
        return isBlockRewardUI;
    }

    public bool IsDone()
    {
        // exRewardPanel is set only in Play; calling this earlier throws a NullReferenceException.
        return !exRewardPanel.IsShowing;
    }

    public bool IsPlaying()
    {
        return isPlaying;
    }

    public void OnDequeue()
    {
    }

    public void Play()
    {
        isPlaying = true;
        // extraDesc is read here, so SetExtraRewardDesc must come before Play.
        exRewardPanel = UIManager.Instance.ShowUI<ExploreExtraRewardPanel>(true, extraDesc);
    }

    public void SetBlockQueue(bool value)
    {
        isBlockRewardUI = value;
    }

    public void SetExtraRewardDesc(string text)
    {
        extraDesc = text;
    }

}
