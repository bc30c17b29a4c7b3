/*
 * Reward description popup whose closing can continue the current map event. Two dispatcher events
 * set or clear onNoProto. If the flag is set when the panel is disabled, OnNoProto either has the
 * current event trigger send its protocol or, for a trigger that does not send one, ends the event
 * by clearing IsActivingEvent and CurEventTrigger.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 探索事件奖励面板
/// </summary>
public class ExploreRewardEventPanel : BasePopupPanel
{
    public Text DescriptionText;

    private string rewardDesc;
    /// <summary>
    /// Set by Explore_NoProtocolBacked and cleared by Explore_ProtocolBackHanlde, so the later of
    /// the two events before the panel closes decides. It starts false.
    /// </summary>
    private bool onNoProto;

    public override void Show(bool show, params object[] args)
    {
        base.Show(show);
        // Only args[0] is read, as a string. Showing without arguments keeps the previous
        // description.
        if (show && args.Length > 0)
        {
            rewardDesc = (string)args[0];
            DescriptionText.text = rewardDesc;
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // OnDisable runs whenever the panel's object is deactivated. The flag is not reset here,
        // so it applies to every later close until Explore_ProtocolBackHanlde arrives.
        if (onNoProto)
        {
            OnNoProto();
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        EventDispatcher.Instance.RegistEvent(SceneEventDef.Explore_NoProtocolBacked, OnNoProtocolHandles);
        EventDispatcher.Instance.RegistEvent(SceneEventDef.Explore_ProtocolBackHanlde, OnProtocolBackHandles);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(SceneEventDef.Explore_NoProtocolBacked, OnNoProtocolHandles);
        EventDispatcher.Instance.RemoveEvent(SceneEventDef.Explore_ProtocolBackHanlde, OnProtocolBackHandles);
    }

    object OnNoProtocolHandles(string eventName, params object[] args)
    {
        onNoProto = true;
        return null;
    }

    object OnProtocolBackHandles(string eventName, params object[] args)
    {
        onNoProto = false;
        return null;
    }
    void OnNoProto()
    {
        // With no current event trigger, closing does nothing further.
        if (USingleton<ExploreMapController>.Instance.CurEventTrigger != null)
        {
            //如果事件需要发送协议
            if (USingleton<ExploreMapController>.Instance.CurEventTrigger.IsSendToServer)
            {
                //发送协议
                USingleton<ExploreMapController>.Instance.CurEventTrigger.OnTriggerEventSendProtocol();
            }
            else
            {
                //停止事件触发
                USingleton<ExploreMapController>.Instance.IsActivingEvent = false;
                USingleton<ExploreMapController>.Instance.CurEventTrigger = null;
            }
        }
    }
}
