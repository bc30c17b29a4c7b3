/*
 * Sets a Text's content either at once or with a DOTween DOText scramble lasting AnimateDruation
 * seconds. The text property reads the Text directly and writes through SetText. TextWidget falls
 * back to the Text on the same GameObject in Reset and Awake.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UIText动画
/// </summary>
[RequireComponent(typeof(Text))]
public class UIWidgetAnimText : ImplMonoBehaviour
{
    public Text TextWidget;
    public bool EnableRichText;
    public bool EnableAnimated = true;
    public float AnimateDruation = 1;
    public ScrambleMode AnimateScrambleMode = ScrambleMode.All;

    public string text
    {
        get { return TextWidget.text; }
        set { SetText(value); }
    }

    void InitWidget()
    {
        if (null == TextWidget)
        {
            TextWidget = GetComponent<Text>();
        }
    }

    protected override void Reset()
    {
        base.Reset();
        InitWidget();
    }

    protected override void Awake()
    {
        base.Awake();
        InitWidget();
    }

    public void SetText(string value)
    {
        // This compares against what is shown now, which during a running DOText is the partly
        // revealed string. Setting the same value at once is skipped.
        if (value == text)
        {
            return;
        }

        if (EnableAnimated)
        {
            TextWidget.DOText(value, AnimateDruation, EnableRichText, AnimateScrambleMode);
        }
        else
        {
            TextWidget.text = value;
        }
    }
}
