/*
 * Popup banner with a close button that only hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExplorePVEBanner : BasePopupPanel
{
    [Header("关闭按钮")]
    public Button CloseBtn;
    /// <summary>
    /// 持续时间
    /// </summary>
    [Header("持续等待时间")]
    public float Duration;

    protected override void InitEvent()
    {
        CloseBtn.onClick.AddListener(() =>
        {
            Show(false);
        });
    }
}
