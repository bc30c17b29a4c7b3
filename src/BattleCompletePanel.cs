/*
 * End-of-battle panel. UpdatePanel(info) shows win or lose art, raises the matching guide trigger,
 * calls SwitchBGM(null, true) before playing the result sound, and starts a countdown whose
 * seconds appear in TextTips. Update counts ExitDelay down and exits the battle once it reaches
 * zero, while the exit button exits at once. The parameterless UpdatePanel instead shows the win
 * art and loads MainScene after half a second.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 战斗结算panel
/// </summary>
public class BattleCompletePanel : BaseUI
{
    /// <summary>
    /// 退出延迟
    /// </summary>
    [Header("退出延迟")]
    public float ExitDelay = 5.0f;
    /// <summary>
    /// Win标识
    /// </summary>
    public GameObject ImageWin;
    /// <summary>
    /// Lose标识
    /// </summary>
    public GameObject ImageLose;
    /// <summary>
    /// 胜利音效组件
    /// </summary>
    public DYAudioItem AudioWin;
    /// <summary>
    /// 失败音效组件
    /// </summary>
    public DYAudioItem AudioLost;
    /// <summary>
    /// 退出按钮
    /// </summary>
    public Button ExitButton;
    /// <summary>
    /// 退出提示文本
    /// </summary>
    public Text TextTips;

    /// <summary>
    /// 是否退出
    /// </summary>
    private bool _exit = false;
    /// <summary>
    /// 战斗结束信息
    /// </summary>
    private BattleGameCompleteInfo _info;

    /// <summary>
    /// 上一次刷新时间
    /// </summary>
    private float _lastUpdateTime;

    protected override void InitEvent()
    {
        base.InitEvent();
        ExitButton.onClick.AddListener(() => {

            // Win status is recomputed from WinnerList, so UpdatePanel(info) must have run for
            // _info to be set.
            BattleManager.Instance.Controller.ExitGame((int)_info.CurrentMode,_info.WinnerList.Contains(BattleManager.Instance.BattlePlayer));
            BattleRecordMgr.Instance.IsStillInGamePlay = false;
        });
    }

    /// <summary>
    /// 更新结算面板
    /// </summary>
    public void UpdatePanel(BattleGameCompleteInfo info)
    {
        _info = info;

        var isPlayerWin = info.WinnerList.Contains(BattleManager.Instance.BattlePlayer);

        ImageWin.gameObject.SetActive(isPlayerWin);
        ImageLose.gameObject.SetActive(!isPlayerWin);

        if (isPlayerWin)
        {
            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kPlayerWin);

            if (AudioWin != null)
            {
                AudioManager.Instance.SwitchBGM(null, true);
                AudioWin.Play();
            }
        }
        else
        {
            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kPlayerLose);

            if (AudioLost != null)
            {
                AudioManager.Instance.SwitchBGM(null, true);
                AudioLost.Play();
            }
        }

        // _lastUpdateTime holds the countdown value last shown, so the text is redrawn about once
        // per elapsed second.
        _lastUpdateTime = ExitDelay;
        TextTips.text = string.Format(GameMsgManager.GetMsg("battle", "battle_complete_tips"), Mathf.Floor(ExitDelay).ToString());
        BattleRecordMgr.Instance.RecordPlayer.Reset();
    }

    /// <summary>
    /// 更新结算状态
    /// </summary>
    public void UpdatePanel()
    {
        ImageWin.gameObject.SetActive(true);
        Loom.QueueOnMainThreadWithDely(() => 
        {
            // Time scale is set back to 1 before the main scene loads.
            Util.SetTimeScale(1.0f);
            SceneManager.Instance.LoadSceneAsync("MainScene");
        }, 0.5f);
    }

    private void Update()
    {
        ExitDelay-=Time.deltaTime;

        // _exit makes the timed exit fire only once, and nothing happens until _info is set.
        if(ExitDelay<=0&&!_exit&&_info!=null)
        {
            _exit = true;
            BattleManager.Instance.Controller.ExitGame((int)_info.CurrentMode, _info.WinnerList.Contains(BattleManager.Instance.BattlePlayer));
            BattleRecordMgr.Instance.IsStillInGamePlay = false;
        }

        if(_info != null&&_lastUpdateTime - ExitDelay>=1)
        {
            // Negative remainders show as 0.
            TextTips.text = string.Format(GameMsgManager.GetMsg("battle", "battle_complete_tips"), Mathf.Max(0,Mathf.Floor(ExitDelay)).ToString());
            _lastUpdateTime = ExitDelay;
        }
    }
}
