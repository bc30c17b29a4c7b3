using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Passes the pointer click and drag events of a UI object to delegates, so code can listen to an
/// object that has no Button: UIEventTrigger.Get(go).OnClick += handler.
/// </summary>
public class UIEventTrigger : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Action<PointerEventData> OnClick;
    public Action<PointerEventData> OnDragBegin;
    public Action<PointerEventData> OnDraging;
    public Action<PointerEventData> OnDragEnd;

    /// <summary>
    /// The trigger on go, added when go has none.
    /// </summary>
    public static UIEventTrigger Get(GameObject go)
    {
        UIEventTrigger trigger = go.GetComponent<UIEventTrigger>();
        if (null == trigger)
        {
            trigger = go.AddComponent<UIEventTrigger>();
        }
        return trigger;
    }

    public virtual void OnPointerClick(PointerEventData eventData)
    {
        if (null != OnClick)
        {
            OnClick(eventData);
        }
    }

    public virtual void OnBeginDrag(PointerEventData eventData)
    {
        if (null != OnDragBegin)
        {
            OnDragBegin(eventData);
        }
    }

    public virtual void OnDrag(PointerEventData eventData)
    {
        if (null != OnDraging)
        {
            OnDraging(eventData);
        }
    }

    public virtual void OnEndDrag(PointerEventData eventData)
    {
        if (null != OnDragEnd)
        {
            OnDragEnd(eventData);
        }
    }
}
