/*
 * Tweens TweenTarget's local scale through Value over Duration: forward runs From (zero by
 * default) to To (one by default), and backward runs To to From. OnResetTween puts the scale back
 * at From.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Tweens the target's local scale.
/// </summary>
public class DOTweenScale : DOTweenBase
{
    public Vector3 From = Vector3.zero;
    public Vector3 To = Vector3.one;

    public Vector3 Value
    {
        get { return TweenTarget.localScale; }
        set { TweenTarget.localScale = value; }
    }

    protected override void OnResetTween()
    {
        Value = From;
    }

    protected override void ApplyStartValue(bool forward)
    {
        Value = forward ? From : To;
    }

    protected override Tween CreateValueTween(bool forward)
    {
        return DOTween.To(() => Value, (scale) => Value = scale, forward ? To : From, Duration);
    }
}
