using UnityEngine;

/// <summary>
/// 所有技能相关的新手提示数据基类
/// </summary>
public abstract class GuideElementExtraParams
{
    public bool Enable;

    /// <summary>
    /// Subclasses return the event type they listen for; CheckParamsMatch then filters on that
    /// event's arguments.
    /// </summary>
    public abstract GuideTriggerEventType GetEventType();

    /// <summary>
    /// 检查参数匹配
    /// </summary>
    /// <param name="args">EventData</param>
    /// <returns></returns>
    public abstract bool CheckParamsMatch(object[] args);
}
