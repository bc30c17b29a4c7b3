/*
 * Suspended-match panel. On open it prints RankModel's remaining rank time and starts a
 * UICountDownCV on the same text, which auto-enters battle when it ends. The button enters early
 * and also sends RankingStartAgree.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingSuccessSuspendPanel : BaseUI
{
    public Text CountDownTimeText;
    public Button EnterToBattleBtn;

    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            CountDownTimeText.text = Util.GetFormatTime(RankModel.Instance.LeftRankTime, false, false, true);
            CountDownTimeText.GetComponent<UICountDownCV>().StartCountDown(RankModel.Instance.LeftRankTime, () => {
                EnterToBattle();
            });
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        EnterToBattleBtn.onClick.AddListener(() => EnterToBattle(false));
    }

    void EnterToBattle(bool isAuto = true)
    {
        Show(false);
        UIManager.Instance.ShowUI<RankingLoadingPanel>(true);

        // Only the manual path sends the agree request. The countdown path just switches to the
        // loading panel.
        if (!isAuto)
        {
            RankingManager.Instance.RankingStartAgree();
        }
    }
}
