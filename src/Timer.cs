/*
 * Runs timed callbacks by polling. Callers register TimerTask objects and then call
 * CheckUpdateTimer repeatedly, for example once per frame. Each call examines one task, cycling
 * through the list by index. Check picks a single-shot, counted-interval or endless-repeat rule
 * from the task type, comparing startTime and duration against NowTime. Finished tasks are removed
 * through CancelTimeTask, which also recomputes isTiming.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 计时器
/// </summary>
public class Timer
{
    private bool isTiming;
    public bool IsTiming { get { return isTiming; } }

    /// <summary>
    /// Position of the next task to examine; it wraps to 0 after the last task.
    /// </summary>
    private int index = 0;
    private List<TimerTask> currentTasks = new List<TimerTask>();

    public List<TimerTask> CurrentTasks { get { return currentTasks; } }

    /// <summary>
    /// Virtual so a subclass can supply another clock; the default is Unity's scaled game time in
    /// seconds.
    /// </summary>
    protected virtual float NowTime { get { return Time.time; } }

    /// <summary>
    /// 取消定时
    /// </summary>
    /// <param name="task"></param>
    public void CancelTimeTask(TimerTask task)
    {
        if (currentTasks.Contains(task))
        {
            currentTasks.Remove(task);
        }

        task = null;

        isTiming = !(currentTasks.Count == 0);
    }

    /// <summary>
    /// 添加定时任务
    /// </summary>
    /// <param name="task"></param>
    public void StartTimeTask(TimerTask task)
    {
        // A task already in the list is ignored, so its isRunning flag and position stay as they
        // are.
        if (currentTasks.Contains(task))
        {
            return;
        }

        task.isRunning = true;
        currentTasks.Add(task);
        isTiming = true;
    }

    /// <summary>
    /// 添加定时任务（列表）
    /// </summary>
    /// <param name="tasks"></param>
    public void StartTimeTask(List<TimerTask> tasks)
    {
        // Stops at the first task already present, so later tasks are not added and isTiming is
        // left unchanged.
        for (int i = 0; i < tasks.Count; i++)
        {
            if (currentTasks.Contains(tasks[i]))
            {
                return;
            }
            tasks[i].isRunning = true;
            currentTasks.Add(tasks[i]);
        }
        isTiming = true;
    }

    /// <summary>
    /// 轮询-定时
    /// </summary>
    public void CheckUpdateTimer()
    {
        if (isTiming)
        {
            // Only one task is checked per call, so with 4 tasks each one is checked every fourth
            // call. The bound check covers a list that has shrunk since the last call.
            if (index < currentTasks.Count && currentTasks[index].isRunning)
            {
                Check(currentTasks[index], NowTime);
            }

            // If the checked task was just removed, the next task has shifted into this index and
            // is skipped until the index comes round again.
            this.index = index + 1 >= currentTasks.Count ? 0 : index + 1;
        }
    }

    /// <summary>
    /// 重置定时器
    /// </summary>
    public void ResetTimer()
    {
        isTiming = false;
        currentTasks.Clear();
    }

    /// <summary>
    /// 检查更新
    /// </summary>
    /// <param name="task"></param>
    /// <param name="compareTime"></param>
    private void Check(TimerTask task, float compareTime)
    {
        switch (task.type)
        {
            case TimerTaskType.Interval:
                TimeIntervalCheck(task, compareTime);
                break;

            case TimerTaskType.Repeating:
                TimeRepeatCheck(task, compareTime);
                break;

            default:
                TimeOutAfterCheck(task, compareTime);
                break;
        }
    }

    //单次定时
    private void TimeOutAfterCheck(TimerTask task, float compareTime)
    {
        // Fires once, for example with start 10 and duration 3 on the first check at or after 13.
        if (compareTime >= task.startTime + task.duration)
        {
            if (task.callBack != null)
            {
                task.callBack();
            }

            task.isRunning = false;
            CancelTimeTask(task);
        }
    }

    //间隔定时
    private void TimeIntervalCheck(TimerTask task, float compareTime)
    {
        if (compareTime >= task.startTime)
        {
            if (task.callBack != null)
            {
                task.callBack();
            }

            // interval counts the remaining repeats, so interval 2 gives three callbacks, spaced
            // duration apart from startTime.
            if (task.interval > 0)
            {
                task.startTime += task.duration;
                task.interval--;
            }
            else
            {
                task.isRunning = false;
                CancelTimeTask(task);
            }
        }
    }

    //重复定时
    private void TimeRepeatCheck(TimerTask task, float compareTime)
    {
        if (compareTime >= task.startTime + task.duration)
        {
            // Advancing by one duration means a late check fires only once, leaving the missed
            // periods for later checks. This rule never removes the task.
            task.startTime += task.duration;

            if (task.callBack != null)
            {
                task.callBack();
            }          
        }
    }
}
