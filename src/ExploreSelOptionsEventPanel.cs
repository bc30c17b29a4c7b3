/*
 * Yes/no prompt for a map event. Show fills up to three texts from args in order: description, yes
 * label, no label. Any text not passed keeps its previous value. Confirm closes the prompt and has
 * the current event trigger send its protocol. Cancel closes it and ends the event by clearing
 * IsActivingEvent and CurEventTrigger.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
/// <summary>
/// 冒险可选提示模块
/// </summary>
public class ExploreSelOptionsEventPanel : BasePopupPanel
{
    public Text SelectDescText;
    public Text SelectYesText;
    public Text SelectNoText;

    public Button SureBtn;
    public Button CancelBtn;

    protected override void InitEvent()
    {
        SureBtn.onClick.AddListener(OnSure);
        CancelBtn.onClick.AddListener(OnCancel);
    }

    public override void Show(bool show, params object[] args)
    {
        base.Show(show);
        if (show)
        {
            if (args.Length > 0)
            {
                string desc =(string) args[0];
                SelectDescText.text = desc;
            }
            if (args.Length > 1)
            {
                string yesDesc =(string) args[1];
                SelectYesText.text = yesDesc;
            }
            if (args.Length > 2)
            {
                string noDesc =(string) args[2];
                SelectNoText.text = noDesc;
            }
        }
    }

    void OnSure()
    {
        Show(false);
        // The panel is hidden before the protocol is sent. CurEventTrigger must still be set at
        // this point.
        USingleton<ExploreMapController>.Instance.CurEventTrigger.OnTriggerEventSendProtocol();
    }

    void OnCancel()
    {
        Show(false);
        USingleton<ExploreMapController>.Instance.IsActivingEvent = false;
        USingleton<ExploreMapController>.Instance.CurEventTrigger = null;
    }
}
