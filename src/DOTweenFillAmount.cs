/*
 * Tweens the fill amount of the Image on TweenTarget between From and To. ApplyStartValue puts the
 * fill at one end (From when forward, To otherwise), and CreateValueTween builds a DOTween tween
 * toward the other end over Duration. Both go through Value, which looks the Image up again on
 * each read and write.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tweens the fill amount of the target's Image.
/// </summary>
public class DOTweenFillAmount : DOTweenBase
{
    [Range(0, 1)]
    public float From = 0f;
    [Range(0, 1)]
    public float To = 1f;

    private Image TargetImage
    {
        get { return TweenTarget.GetComponent<Image>(); }
    }

    public float Value
    {
        get
        {
            Image image = TargetImage;
            // Without an Image the fill reads as 0 and writes are dropped.
            return null != image ? image.fillAmount : 0f;
        }
        set
        {
            Image image = TargetImage;
            if (null != image)
            {
                image.fillAmount = value;
            }
        }
    }

    /// <summary>
    /// Makes the image fill clockwise.
    /// </summary>
    public void ClockWiseRotation()
    {
        Image image = TargetImage;
        if (null != image)
        {
            image.fillClockwise = true;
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
        return DOTween.To(() => Value, (fill) => Value = fill, forward ? To : From, Duration);
    }
}
