/// <summary>
/// How Timer checks a TimerTask: Repeating fires each time its duration has passed, until cancelled;
/// Interval fires at its start time and then `interval` more times, `duration` apart.
/// </summary>
public enum TimerTaskType
{
    Repeating,
    Interval,
}
