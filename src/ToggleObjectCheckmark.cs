/*
 * Shows a Toggle's state with separate GameObjects for unchecked, checked, pressed and disabled.
 * Start sets the first state and subscribes to onValueChanged. Update redraws when the Toggle's
 * interactable flag changes, and pointer down and up switch to the press object and back. With
 * NeedTweenPos, a DOTweenPosition moves CheckObject from UnckeckObject's position to its own each
 * time the toggle turns on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class ToggleObjectCheckmark : ImplMonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [Header("动画时间")]
    public float CutDuration = .2f;
    public GameObject UnckeckObject;

    public GameObject CheckObject;
    public GameObject PressObject;
    public GameObject DisableObject;
    public bool NeedTweenPos = false;

    public bool IgnoreInterable = false;

    private bool _interactable;
    private DOTweenPosition _curTweenPos;
    private Toggle _tglWidget;

    protected override void Start()
    {
        base.Start();

        if (NeedTweenPos)
        {
            _curTweenPos = GetComponent<DOTweenPosition>();
            // A tween is built only if none exists and both objects are set. From and To are read
            // once here, so the tween does not follow later moves of either object.
            if (null == _curTweenPos && null != CheckObject && null != UnckeckObject)
            {
                _curTweenPos = gameObject.AddComponent<DOTweenPosition>();
                _curTweenPos.SetTarget(CheckObject.transform);
                _curTweenPos.LoopTime = 1;
                _curTweenPos.Duration = CutDuration;
                _curTweenPos.EaseType = DG.Tweening.Ease.Linear;
                _curTweenPos.From = UnckeckObject.transform.localPosition;
                _curTweenPos.To = CheckObject.transform.localPosition;
                _curTweenPos.AutoPlayOnEnable = false;
                _curTweenPos.ResetPosOnTweenReset = true;
            }
        }

        _tglWidget = GetComponent<Toggle>();
        _tglWidget.onValueChanged.AddListener(OnTglValueChange);
        _interactable = _tglWidget.interactable;
        SetInterableObject(_interactable);

        // With IgnoreInterable off, a non-interactable toggle shows neither the checked nor the
        // unchecked object, only DisableObject.
        if (IgnoreInterable)
        {
            SetUnCheckObject(!_tglWidget.isOn);
            SetCheckObject(_tglWidget.isOn);
        }
        else
        {
            SetUnCheckObject(_interactable && !_tglWidget.isOn);
            SetCheckObject(_interactable && _tglWidget.isOn);
        }
        SetPressObject(false);
    }

    void Update()
    {
        // The cached flag is compared every frame. Unlike Start, this branch ignores
        // IgnoreInterable, so losing interactability hides both check objects either way.
        if (_interactable != _tglWidget.interactable)
        {
            _interactable = _tglWidget.interactable;
            SetInterableObject(_interactable);
            if (_interactable)
            {
                SetUnCheckObject(!_tglWidget.isOn);
                SetCheckObject(_tglWidget.isOn);
            }
            else
            {
                SetUnCheckObject(false);
                SetCheckObject(false);
            }
        }
    }

    void SetCheckObject(bool value)
    {
        if (null != CheckObject)
            CheckObject.SetActive(value);
    }

    void SetUnCheckObject(bool value)
    {
        if (null != UnckeckObject)
            UnckeckObject.SetActive(value);
    }

    void SetPressObject(bool value)
    {
        if (null != PressObject)
            PressObject.SetActive(value);
    }

    void SetInterableObject(bool value)
    {
        if (null != DisableObject)
            DisableObject.SetActive(!value);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The press state applies only when the toggle is interactable and a PressObject exists.
        // Otherwise the check objects stay as they are during a press.
        if (_interactable && PressObject != null)
        {
            SetPressObject(true);
            SetUnCheckObject(false);
            SetCheckObject(false);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (_interactable && PressObject != null)
        {
            SetUnCheckObject(!_tglWidget.isOn);
            SetCheckObject(_tglWidget.isOn);
            SetPressObject(false);
        }
    }

    void OnTglValueChange(bool value)
    {
        // The tween replays only when the toggle turns on; turning off just swaps the objects.
        if (NeedTweenPos && value && null != _curTweenPos)
        {
            _curTweenPos.ResetTween();
            _curTweenPos.Play();
        }

        SetUnCheckObject(!value);
        SetCheckObject(value);
        SetPressObject(false);
    }
}
