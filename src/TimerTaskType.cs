/// <summary>
/// How a TimerTask fires: Repeating runs again after each interval, Interval runs once after it.
/// </summary>
public enum TimerTaskType
{
    Repeating,
    Interval,
}
