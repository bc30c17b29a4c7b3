/// <summary>
/// Handler of a guide trigger event, registered with GuideManager.AddGuideTriggerEvent.
/// </summary>
public delegate void GuideTriggerDelegate(GuideTriggerEventType eventType, params object[] args);
