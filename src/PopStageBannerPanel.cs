/*
 * Stage banner that turns on one of three stage objects chosen by round number and hides itself
 * after the controller's StagePanelTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopStageBannerPanel : BaseUI
{
    public GameObject FirstStageObject;
    public GameObject SecondStageObject;
    public GameObject ThirdStageObject;

    /// <summary>
    /// args[0] must be an int round, and a hide is scheduled on every show.
    /// </summary>
    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if (show)
        {
            int round = (int)args[0];
            UpdatePanel(round);
            Loom.QueueOnMainThreadWithDely(() =>
            {
                Show(false);
            }, BattleManager.Instance.Controller.StagePanelTime);
        }
    }

    /// <summary>
    /// Only rounds 1, 4 and 11 change the objects; any other round leaves whichever object was
    /// active before.
    /// </summary>
    public void UpdatePanel(int round)
    {
        switch (round)
        {
            case 1:
                FirstStageObject.SetActive(true);
                SecondStageObject.SetActive(false);
                ThirdStageObject.SetActive(false);
                break;
            case 4:
                FirstStageObject.SetActive(false);
                SecondStageObject.SetActive(true);
                ThirdStageObject.SetActive(false);
                break;
            case 11:
                FirstStageObject.SetActive(false);
                SecondStageObject.SetActive(false);
                ThirdStageObject.SetActive(true);
                break;
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
    }

    private void OnCompleted(DOTweenSequence tween)
    {
    }
}
