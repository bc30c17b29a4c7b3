/*
 * Match-found popup with an auto-enter countdown. Showing it records the countdown length and the
 * current logic time in RankModel. Update then decrements a local counter once per accumulated
 * second of frame time. At zero it enters battle automatically. The enter button does the same but
 * also sends RankingStartAgree, and the suspend button swaps to the suspend panel. Both exits
 * reset the counter to TotalLeftTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingSuccessPanel : BasePopupPanel 
{
    public Button SuspendBtn;
    public Button EnterToBattleBtn;
    public Text AutoEnterToBattleText;
    private float startTime = 0f;
    private float tempTotalLeftTime = 0f;
    private float intervalTime = 1f;
    [Header("自动进入战斗剩余时间")]
    public float TotalLeftTime = 12;

    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            RankModel.Instance.SuspendLeftTime = TotalLeftTime;
            RankModel.Instance.SuspendTimeStamp = Kernel.Instance.LogicTime;
            AutoEnterToBattleText.text = string.Format(GameMsgManager.GetMsg("common", "text_ranking_success_panel"), TotalLeftTime);
        }
    }

    public override void Init()
    {
        tempTotalLeftTime = TotalLeftTime;
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        SuspendBtn.onClick.AddListener(OnSuspendSuccessPanel);

        EnterToBattleBtn.onClick.AddListener(() => OnEnterToBattleQuickly(false));
    }

    private void Update()
    {
        // With the default of 12, the text counts down 11, 10 and so on. After the twelfth tick
        // the counter reaches 0, and the next frame auto-enters.
        if (tempTotalLeftTime > 0)
        {
            startTime += Time.deltaTime;
            if (startTime >= intervalTime)
            {
                tempTotalLeftTime --;
                AutoEnterToBattleText.text = string.Format(GameMsgManager.GetMsg("common","text_ranking_success_panel"), tempTotalLeftTime);
                startTime = 0;
            }
        }
        else
        {
            OnEnterToBattleQuickly();
        }
    }

    void OnSuspendSuccessPanel()
    {
        Show(false);
        
        UIManager.Instance.ShowUI<RankingSuccessSuspendPanel>(true);
        tempTotalLeftTime = TotalLeftTime;
    }

    void OnEnterToBattleQuickly(bool isAuto = true)
    {
        Show(false);
        UIManager.Instance.ShowUI<RankingLoadingPanel>(true);
        tempTotalLeftTime = TotalLeftTime;

        // Only the button path sends the agree request. The automatic path just switches to the
        // loading panel.
        if (!isAuto)
        {
            RankingManager.Instance.RankingStartAgree();
        }
    }
}
