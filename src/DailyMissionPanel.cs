/*
 * Runs the daily mission popup, with three toggles that switch between the daily, weekly and
 * achievement sub-panels and their titles. Init registers the popup with the mission model and
 * looks up the three sub-panel components on their game objects. Each toggle handler first hides
 * every panel and title, then shows only its own when the toggle turns on. Showing the popup
 * always resets it to the daily tab, and both close buttons hide it and show the main screen's
 * primary object again.
 */
using System;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using Sproto;

public class DailyMissionPanel : BasePopupPanel
{
    public Toggle DayToggle;///< 每日任务
    public Toggle WeekToggle;///< 每周任务
    public Toggle ChallengeToggle;///<成就
    public Text DayTitle; ///< 每日任务名
    public Text WeekTitle; ///< 每周任务名
    public Text ChallengeTitle; ///< 成就名称

    public GameObject DayPanelGO;
    public GameObject WeekPanelGO;
    public GameObject AchPanelGO;

    public Button BtnClose;
    public Button BtnClose2;

    #region Private members
    DailyMissionDayPanel dayPanel;
    DailyMissionWeekPanel weekPanel;
    DailyMissionAchPanel achPanel;

    #endregion

    /// <summary>
    /// 活跃度宝箱Sprite配置
    /// </summary>
    [Serializable]
    public struct DailyTaskDayChestItem
    {
        /// <summary>
        /// activePoint is the threshold this sprite set belongs to, with one sprite for each chest
        /// state: closed, claimable and claimed.
        /// </summary>
        public int activePoint;
        public Sprite closedSprite, canGetSprite, hasGetSprite;
    }

    /// <summary>
    /// Chest sprite sets, one entry per activity threshold, filled in the inspector.
    /// </summary>
    public DailyTaskDayChestItem[] dayChestSpriteItem;

    #region Functions

    public override void Init()
    {
        base.Init();
        // Hands this popup to the mission model before the sub-panels are looked up.
        Singleton<DailyMissionModel>.Instance.InitPanel(this);
        // GetComponent returns null when the component is missing, which is why each panel use
        // below is null-guarded.
        dayPanel = DayPanelGO.GetComponent<DailyMissionDayPanel>();
        weekPanel = WeekPanelGO.GetComponent<DailyMissionWeekPanel>();
        achPanel = AchPanelGO.GetComponent<DailyMissionAchPanel>();
    }

    public override void Show(bool show)
    {
        base.Show(show);

        if (show)
        {
            // Setting isOn fires the toggles' onValueChanged handlers when the value actually
            // changes.
            DayToggle.isOn = true;
            WeekToggle.isOn = false;
            ChallengeToggle.isOn = false;
            HideAllPanel();
            // Showing the day panel explicitly covers the case where DayToggle was already on and
            // no change event fired.
            if (dayPanel != null) dayPanel.Show(true);
        }
    }

    #endregion

    #region 事件
    protected override void InitEvent()
    {
        base.InitEvent();
        DayToggle.onValueChanged.AddListener(OnDayTaskHandle);
        WeekToggle.onValueChanged.AddListener(OnWeekTaskHandle);
        ChallengeToggle.onValueChanged.AddListener(OnAchieveChallengeHandle);
        BtnClose.onClick.AddListener(() =>
        {
            // Both close buttons do the same thing: hide the popup and restore the main screen's
            // primary object.
            this.Show(false);
            InfoManager.Instance.SetMSPrimaryGO(true);
        });
        BtnClose2.onClick.AddListener(() =>
        {
            this.Show(false);
            InfoManager.Instance.SetMSPrimaryGO(true);
        });

    }

    private void OnDayTaskHandle(bool isToggleOn)
    {
        HideAllTitle();
        HideAllPanel();

        // An off event still clears every panel and title, so the handler for whichever toggle
        // turns on restores the view.
        if (!isToggleOn)
            return;

        if (dayPanel != null) dayPanel.Show(true);
        if (DayTitle != null) DayTitle.gameObject.SetActive(true);
    }

    private void OnWeekTaskHandle(bool isToggleOn)
    {
        HideAllTitle();
        HideAllPanel();

        if (!isToggleOn)
            return;

        if (weekPanel != null) weekPanel.Show(true);
        if (WeekTitle != null) WeekTitle.gameObject.SetActive(true);

    }

    private void OnAchieveChallengeHandle(bool isToggleOn)
    {
        HideAllTitle();
        HideAllPanel();

        if (!isToggleOn)
            return;

        if (achPanel != null) achPanel.Show(true);
        if (ChallengeTitle != null) ChallengeTitle.gameObject.SetActive(true);

    }

    #endregion

    #region Private methods
    /// <summary>
    /// Unlike the toggle handlers, this method dereferences all three titles without null checks.
    /// </summary>
    private void HideAllTitle()
    {
        DayTitle.gameObject.SetActive(false);
        WeekTitle.gameObject.SetActive(false);
        ChallengeTitle.gameObject.SetActive(false);
    }

    #region Handle
    /// <summary>
    /// Each sub-panel is hidden through its own Show(false) so its hide logic runs.
    /// </summary>
    void HideAllPanel()
    {
        if (dayPanel != null)
        {
            dayPanel.Show(false);
        }

        if (weekPanel != null)
        {
            weekPanel.Show(false);
        }

        if (achPanel != null)
        {
            achPanel.Show(false);
        }
    }
    #endregion
    #endregion

}
