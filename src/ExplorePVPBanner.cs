/*
 * PvP report banner. Its close button hides the panel and then dispatches the event that plays the
 * airship sequence.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// PVP-P战报界面
/// </summary>
public class ExplorePVPBanner : BasePopupPanel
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
        base.InitEvent();
        CloseBtn.onClick.AddListener(() =>
        {
            Show(false);
            // The event is dispatched only through the close button, so the airship sequence waits
            // until the player closes the banner.
            EventDispatcher.Instance.DispatchEvent(ExploreEvent.ExplorePlayAirShipEvent);
        });
    }
}
