/*
 * Fade transition panel. Show(true) activates it and plays the fade-in tween, while Show(false)
 * plays the fade-out tween and deactivates the panel only when that tween completes. Callbacks
 * registered through RegisterCallback fire once, when the next tween finishes, receiving true for
 * fade-in and false for fade-out, and are then dropped.
 */
using System;
using System.Collections.Generic;

public class GlobalTransferPanel:BaseUI
{
    public DOTweenAlpha ShowAnimWidget;
    public DOTweenAlpha HideAnimWidget;

    private List<Action<bool>> _showCallbacks;

    protected override void InitUI()
    {
        base.InitUI();
        ShowAnimWidget.OnDOTweenComplete.AddListener(() =>
        {
            if (null != _showCallbacks)
            {
                // Walking backwards lets RemoveAt run inside the loop; callbacks run
                // last-registered first, and null entries are simply removed.
                for (int i = _showCallbacks.Count - 1; i >= 0; i--)
                {
                    if(null != _showCallbacks[i])
                        _showCallbacks[i](true);
                    _showCallbacks.RemoveAt(i);
                }
            }
        });

        HideAnimWidget.OnDOTweenComplete.AddListener(() =>
        {
            if (null != _showCallbacks)
            {
                for (int i = _showCallbacks.Count - 1; i >= 0; i--)
                {
                    if(null!=_showCallbacks[i])
                        _showCallbacks[i](false);
                    _showCallbacks.RemoveAt(i);
                }
            }
            base.Show(false);
        });
    }
    /// <summary>
    /// 刷新持续时间
    /// </summary>
    /// <param name="duration"></param>
    public void UpdateDruation(float duration)
    {
        // One duration drives both fades.
        ShowAnimWidget.Duration = duration;
        HideAnimWidget.Duration = duration;
    }
    
    public override void Show(bool show)
    {
        if (show)
        {
            base.Show(true);
            PlayAnim(true);
        }
        else if (IsShowing)
        {
            PlayAnim(false);
        }
    }

    private void PlayAnim(bool show)
    {
        var tween = show ? ShowAnimWidget : HideAnimWidget;
        tween.ResetTween();
        tween.Play();
    }

    public void RegisterCallback(Action<bool> callback)
    {
        if (null == _showCallbacks)
        {
            _showCallbacks = new List<Action<bool>>();
        }
        _showCallbacks.Add(callback);
    }
}
