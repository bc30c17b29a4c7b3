using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// ScrollRect that tells listeners when its content moves (DYUIWrapContent wraps the rows then),
/// keeps a list of the content's rows, finds the row nearest the middle of the view, and lets a
/// DYUICenterOnChild center a row when a drag ends.
/// </summary>
public class DYScrollRect : ScrollRect
{
    private RectTransform _rectTrans;
    private Action _onMoveEvent;
    private List<Transform> _cachedChildItems = new List<Transform>();

    public RectTransform RectTrans
    {
        get
        {
            if (null == _rectTrans)
            {
                _rectTrans = transform as RectTransform;
            }
            return _rectTrans;
        }
    }

    /// <summary>
    /// Set by the DYUICenterOnChild on this object; it centers a row after each drag.
    /// </summary>
    public DYUICenterOnChild CenterOnChildWidget { get; set; }

    protected override void Awake()
    {
        base.Awake();
        onValueChanged.AddListener(OnScrollValueChanged);
    }

    public void AddOnMoveEvent(Action handler)
    {
        _onMoveEvent += handler;
    }

    public void RemoveOnMoveEvent(Action handler)
    {
        _onMoveEvent -= handler;
    }

    private void OnScrollValueChanged(Vector2 value)
    {
        if (null != _onMoveEvent)
        {
            _onMoveEvent();
        }
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        if (null != CenterOnChildWidget)
        {
            CenterOnChildWidget.Recenter();
        }
    }

    /// <summary>
    /// Caches the content's rows in sibling order.
    /// </summary>
    public void CachedChildItem()
    {
        _cachedChildItems.Clear();
        if (null == content)
        {
            return;
        }
        for (int i = 0; i < content.childCount; i++)
        {
            _cachedChildItems.Add(content.GetChild(i));
        }
    }

    /// <summary>
    /// Brings the cache up to date after rows were moved, added or destroyed; rows already cached
    /// keep their place in it.
    /// </summary>
    public void UpdateChildTransform()
    {
        _cachedChildItems.RemoveAll((item) => null == item || null == content || item.parent != content);
        if (null == content)
        {
            return;
        }
        for (int i = 0; i < content.childCount; i++)
        {
            Transform child = content.GetChild(i);
            if (!_cachedChildItems.Contains(child))
            {
                _cachedChildItems.Add(child);
            }
        }
    }

    /// <summary>
    /// The active cached row nearest the middle of the view, its index in the cache, and the
    /// content position that would put it in the middle. Without such a row centerItem is null,
    /// index 0 and the position the content's current one.
    /// </summary>
    public void GetCenterItem(out Transform centerItem, out int index, out float anchoredPosX, out float anchoredPosY)
    {
        centerItem = null;
        index = 0;
        Vector2 contentPos = null != content ? content.anchoredPosition : Vector2.zero;
        anchoredPosX = contentPos.x;
        anchoredPosY = contentPos.y;
        if (null == content)
        {
            return;
        }

        Vector3[] corners = new Vector3[4];
        RectTrans.GetWorldCorners(corners);
        // corners[0] is the bottom left and corners[2] the top right of the view.
        Vector3 viewCenter = Vector3.Lerp(corners[0], corners[2], 0.5f);

        float minDistance = float.MaxValue;
        for (int i = 0; i < _cachedChildItems.Count; i++)
        {
            Transform item = _cachedChildItems[i];
            if (null == item || !item.gameObject.activeInHierarchy)
            {
                continue;
            }
            float distance = Vector3.SqrMagnitude(item.position - viewCenter);
            if (distance < minDistance)
            {
                minDistance = distance;
                centerItem = item;
                index = i;
            }
        }

        if (null != centerItem)
        {
            Vector3 offset = content.InverseTransformPoint(centerItem.position) - content.InverseTransformPoint(viewCenter);
            if (horizontal)
            {
                anchoredPosX = contentPos.x - offset.x;
            }
            if (vertical)
            {
                anchoredPosY = contentPos.y - offset.y;
            }
        }
    }
}
