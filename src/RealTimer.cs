/*
 * Timer driven by real time since startup, ignoring Time.timeScale.
 */
using UnityEngine;

/// <summary>
/// 实时定时器
/// </summary>
public class RealTimer : Timer
{
    protected override float NowTime { get { return Time.realtimeSinceStartup; } }
}
