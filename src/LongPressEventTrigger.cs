using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// A UIEventTrigger that also tells a long press: onLongPress when the pointer has been held down
/// for LongPressTime, onLongPressRelease when it is lifted after that. A press that became a long
/// press raises no click; a drag that starts first cancels the long press.
/// </summary>
public class LongPressEventTrigger : UIEventTrigger, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    [Header("长按判定时间")]
    public float LongPressTime = 0.5f;

    /// <summary>
    /// When set, leaving the object does not cancel the press.
    /// </summary>
    public bool IsLongPressIgnorePointExit = false;

    public UnityEvent onLongPress = new UnityEvent();
    public UnityEvent onLongPressRelease = new UnityEvent();

    private bool _isPointerDown;
    private bool _isLongPressed;
    private float _pointerDownTime;

    public static new LongPressEventTrigger Get(GameObject go)
    {
        LongPressEventTrigger trigger = go.GetComponent<LongPressEventTrigger>();
        if (null == trigger)
        {
            trigger = go.AddComponent<LongPressEventTrigger>();
        }
        return trigger;
    }

    void Update()
    {
        if (_isPointerDown && !_isLongPressed && Time.realtimeSinceStartup - _pointerDownTime >= LongPressTime)
        {
            _isLongPressed = true;
            onLongPress.Invoke();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _isPointerDown = true;
        _isLongPressed = false;
        _pointerDownTime = Time.realtimeSinceStartup;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        ReleasePress();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!IsLongPressIgnorePointExit)
        {
            ReleasePress();
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (_isLongPressed)
        {
            return;
        }
        base.OnPointerClick(eventData);
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        // A press that has not become a long press yet turns into a drag.
        if (!_isLongPressed)
        {
            _isPointerDown = false;
        }
        base.OnBeginDrag(eventData);
    }

    private void ReleasePress()
    {
        // Leaving and then lifting the pointer releases the press once.
        bool wasPointerDown = _isPointerDown;
        _isPointerDown = false;
        if (wasPointerDown && _isLongPressed)
        {
            onLongPressRelease.Invoke();
        }
    }
}
