using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 事件触发窗口
/// 事件触发创建 恐避免删除
/// 当有事件触发执行时 触发列表中的事件
/// </summary>
[System.Serializable]
public class GuideTriggerEventWidget
{
    /// <summary>
    /// 唯一索引
    /// </summary>
    [Tooltip("接收的事件类型")]
    public string GuideTriggerEventTypeStr;

    /// <summary>
    /// 该步骤触发的事件类型 保存索引 唯一
    /// </summary>
    public GuideTriggerEventType GuideTriggerEventTypeIns;

    /// <summary>
    /// 通过inspector配置的监听列表 可监听多个事件
    /// </summary>
    public UnityEvent GuideTriggerEventIns;
}
