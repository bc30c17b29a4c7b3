/*
 * Start-of-game popup that hides itself StartPanelTime seconds after its events are initialised.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopStartGamePanel : BaseUI
{
    protected override void InitEvent()
    {
        base.InitEvent();
        Loom.QueueOnMainThreadWithDely(() =>
        {
            Show(false);
        }, BattleManager.Instance.Controller.StartPanelTime);
    }

    private void OnCompleted(DOTweenSequence tween)
    {
    }
}
