/*
 * Popup whose start-search button hides it and then opens the PvP banner.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 【探险-界面】探险前全员加成UIPanel
/// </summary>
public class ExploreFullPowerHintPanel : BasePopupPanel {
    public Button StartSearchBtn;//开始搜索按钮

    protected override void InitEvent()
    {
        StartSearchBtn.onClick.AddListener(OnStartSearch);
    }

    private void OnStartSearch()
    {
        Show(false);
        UIManager.Instance.ShowUI<ExplorePVPBanner>(true);
    }
}
