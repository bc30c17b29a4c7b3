/*
 * Fades the tweened object by driving one alpha through Value: the CanvasGroup's when there is
 * one, else the Graphic's colour alpha. The base first puts Value at the run's start, then tweens
 * it to To, or back to From when run backward.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tweens the alpha of the target's CanvasGroup, or of its Graphic when it has no CanvasGroup.
/// </summary>
public class DOTweenAlpha : DOTweenBase
{
    [Range(0, 1)]
    public float From = 0f;
    [Range(0, 1)]
    public float To = 1f;

    public float Value
    {
        get
        {
            CanvasGroup group = TweenTarget.GetComponent<CanvasGroup>();
            if (null != group)
            {
                return group.alpha;
            }
            Graphic graphic = TweenTarget.GetComponent<Graphic>();
            // With neither component the alpha reads as 1, fully opaque, and setting Value does
            // nothing.
            return null != graphic ? graphic.color.a : 1f;
        }
        set
        {
            CanvasGroup group = TweenTarget.GetComponent<CanvasGroup>();
            if (null != group)
            {
                group.alpha = value;
                return;
            }
            Graphic graphic = TweenTarget.GetComponent<Graphic>();
            if (null != graphic)
            {
                // Color is a struct, so a copy is changed and written back whole.
                Color color = graphic.color;
                color.a = value;
                graphic.color = color;
            }
        }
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
        return DOTween.To(() => Value, (alpha) => Value = alpha, forward ? To : From, Duration);
    }
}
