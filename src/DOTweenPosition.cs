using DG.Tweening;
using UnityEngine;

/// <summary>
/// Tweens the target's position, local by default or in world space with WorldSpace.
/// </summary>
public class DOTweenPosition : DOTweenBase
{
    public Vector3 From;
    public Vector3 To;

    /// <summary>
    /// When set, the run ends at this object's position instead of To.
    /// </summary>
    [System.NonSerialized]
    public Transform ToTrans;

    public bool WorldSpace = false;

    [Header("重置动画时回到起点")]
    public bool ResetPosOnTweenReset = false;

    /// <summary>
    /// The target's current position in the widget's space.
    /// </summary>
    public Vector3 Value
    {
        get { return WorldSpace ? TweenTarget.position : TweenTarget.localPosition; }
        set
        {
            if (WorldSpace)
            {
                TweenTarget.position = value;
            }
            else
            {
                TweenTarget.localPosition = value;
            }
        }
    }

    public void SetPosition(Vector3 pos)
    {
        Value = pos;
    }

    private Vector3 GetToValue()
    {
        if (null == ToTrans)
        {
            return To;
        }
        if (WorldSpace || null == TweenTarget.parent)
        {
            return ToTrans.position;
        }
        return TweenTarget.parent.InverseTransformPoint(ToTrans.position);
    }

    protected override void OnResetTween()
    {
        if (ResetPosOnTweenReset)
        {
            Value = From;
        }
    }

    protected override void ApplyStartValue(bool forward)
    {
        Value = forward ? From : GetToValue();
    }

    protected override Tween CreateValueTween(bool forward)
    {
        return DOTween.To(() => Value, (pos) => Value = pos, forward ? GetToValue() : From, Duration);
    }
}
