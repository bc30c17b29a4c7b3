/// <summary>
/// How Timer checks a TimerTask: Repeating fires once when its duration has passed since its start;
/// Interval fires at its start time and then `interval` more times, `duration` apart.
/// </summary>
public enum TimerTaskType
{
    Repeating,
    Interval,
}
