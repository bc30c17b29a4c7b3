/*
 * Shows the turn banner. Show with arguments expects a bool in args[0] that is true on the local
 * player's turn, and UpdatePanel sets the matching localized text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleRoundPanel : BaseUI
{
    public Text TextRound;

    public DOTweenSequence CurSeq;

    [HeaderAttribute("延迟关闭时间")]
    public float DelayCloseTime = 0.8f;

    public override void Show(bool show, params object[] args)
    {
        base.Show(show,args);
        if (show)
        {
            // The cast throws if args is empty or if args[0] is not a bool.
            var isSelfRound = (bool)args[0];

            UpdatePanel(isSelfRound);
        }
    }

    public override void Show(bool show)
    {
        if (show)
        {
        }

        base.Show(show);
    }

    public void UpdatePanel(bool round)
    {
        if(round)
        {
            TextRound.text = GameMsgManager.GetMsg("battle","battle_my_turn");
            // Only the local player's turn dispatches the kPlayerStartRound guide event.
            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kPlayerStartRound);
        }
        else
        {
            TextRound.text = GameMsgManager.GetMsg("battle","battle_enery_turn");
        }
    }
}
