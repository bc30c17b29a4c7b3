/*
 * A league button in SigPanelNew. It shows the league's star count and name in two label sets; the
 * second set is visible only while the button is selected. UpdateItem locks the button when the
 * league tag is missing from the player's unlocked league list, and highlights it when the tag
 * equals the parent's current selection. Clicks come through a LongPressEventTrigger, which tests
 * the unlock again before telling the parent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SigLegBtnItem : BaseUI
{


    public Text TextLegName;
    public Text TextLegName2;
    public Text TextStarNum;
    public Text TextStarNum2;
    public GameObject LockGO;
    public GameObject SltGO;
    public Button BtnSlt;

    [Header("eft")]
    public GameObject UnlockEftGO;
    public Transform UnlockEftContainer;

    /// <summary>
    /// The league from the last UpdateItem. OnCardClick reads it, so UpdateItem has to run before
    /// the first click.
    /// </summary>
    public SigLegueInfo CacheInfo { get; private set; }

    private SigPanelNew _parPanel;

    public void Init(SigPanelNew par)
    {
        _parPanel = par;
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        // Clicks arrive through this trigger, not through BtnSlt's onClick. Because of that,
        // BtnSlt.interactable does not stop them, and OnCardClick repeats the unlock test.
        LongPressEventTrigger eventItem = LongPressEventTrigger.Get(gameObject);
        eventItem.IsLongPressIgnorePointExit = true;
        eventItem.OnClick += OnCardClick;
    }

    public void UpdateItem(SigLegueInfo info)
    {
        CacheInfo = info;

        var allStars = SingModeManager.Ins.GetLegStarCounts(info.LegueTag);
        // The two values from GetLegStarCounts are shown as first/second, for example "5/12".
        TextStarNum.text = string.Format("{0}/{1}", allStars[0], allStars[1]);
        TextStarNum2.text = string.Format("{0}/{1}", allStars[0], allStars[1]);

        var TarInfo = SigMLegueConfig.Ins.GetSigLegueInfoByTag(info.LegueTag);

        TextLegName.text = GameMsgManager.GetMsg("solo_mission",TarInfo.LegueName);
        TextLegName2.text = GameMsgManager.GetMsg("solo_mission", TarInfo.LegueName);

        bool hasUnlock = InfoManager.Instance.CurPlayerInfo.MissionLegueInfo.Contains(info.LegueTag);
        BtnSlt.interactable = hasUnlock;
        LockGO.gameObject.SetActive(!hasUnlock);

        SetSltGOState(info.LegueTag == _parPanel.CurSltLege);

    }

    public void SetSltGOState(bool show)
    {
        // When SltGO is not assigned, the second name and star labels are not toggled either.
        if (SltGO != null)
        {
            SltGO.SetActive(show);
            TextStarNum2.gameObject.SetActive(show);
            TextLegName2.gameObject.SetActive(show);
        }
            


    }


    protected virtual void OnCardClick(PointerEventData eventData)
    {
        if (!InfoManager.Instance.CurPlayerInfo.MissionLegueInfo.Contains(CacheInfo.LegueTag))
            return;
        _parPanel.OnLegBtnSlt(this);
    }
}
