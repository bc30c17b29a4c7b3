/*
 * Plain data record for one timed callback: a name, start time, duration, optional interval, task
 * type and running flag. The constructors only store values. Scheduling, firing callBack and
 * changing isRunning happen elsewhere.
 */
using UnityEngine;
using System;

public class TimerTask
{
    public string name;
    public float startTime;
    public float duration;
    public Action callBack;
    public TimerTaskType type;
    public float interval;
    public bool isRunning;

    public TimerTask(string name, float startTime, float duration, Action callBack)
    {
        this.name = name;
        this.startTime = startTime;
        // Clamping to [0, duration] only lifts negatives: -3 becomes 0, while 5 stays 5.
        this.duration = Mathf.Clamp(duration, 0, duration);
        this.callBack = callBack;
        // This overload always makes a Repeating task with interval 0.
        this.type = TimerTaskType.Repeating;
    }

    public TimerTask(string name, float startTime, float duration, float interval, Action callBack, bool isRepeating)
    {
        this.name = name;
        this.startTime = startTime;
        this.duration = Mathf.Clamp(duration, 0, duration);
        this.interval = interval;
        this.callBack = callBack;
        // Passing false gives an Interval task.
        this.type = isRepeating ? TimerTaskType.Repeating : TimerTaskType.Interval;
    }


    /// <summary>
    /// type keeps the enum's default value, and interval and isRunning stay zero and false.
    /// </summary>
    public TimerTask()
    {
        this.startTime = 0;
        this.duration = 0;
        this.name = null;
        this.callBack = null;
    }

}
