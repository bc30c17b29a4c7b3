/*
 * Stronghold selection popup. Each configured button picks one of its level tags at random, stores
 * it as the current map tag, and opens the level detail panel. While the background scroll rect is
 * being dragged, all buttons are disabled and lose their listeners so that a drag is not taken as
 * a click. When the drag ends, the buttons are rebuilt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 据点选择界面
/// </summary>
public class ExploreLevelSelectPanel : BasePopupPanel
{
    [System.Serializable]
    public struct ExploreLevelsConfig
    {
        public string levelName;
        public Button levelBtn;
        public List<int> levelTags;
    }

    /// <summary>
    /// 探险Level配置
    /// </summary>
    public ExploreLevelsConfig[] LevelConfigs;

    /// <summary>
    /// 底图滑动器
    /// </summary>
    public GameObject LevelScrollRectGO;

    public override void Show(bool show)
    {
        base.Show(show);

        if (show)
        {
            UpdatePanel();
        }
    }
    protected override void InitEvent()
    {
        base.InitEvent();
        // The drag begin, drag and drag end callbacks all attach to the same scroll rect object.
        // They are added each time InitEvent runs.
        UIEventTrigger.Get(LevelScrollRectGO.gameObject).OnDragBegin += OnBeginDrag;
        UIEventTrigger.Get(LevelScrollRectGO.gameObject).OnDraging += OnDraging;
        UIEventTrigger.Get(LevelScrollRectGO.gameObject).OnDragEnd += OnEndDrag;
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    private void UpdatePanel()
    {
        // If the adventure star-reward record has not been read yet, it is marked as saved each
        // time the panel opens.
        bool isRecReadAlready = Singleton<SiginResetManager>.Instance.GetAdventureStarRewardRec();
        if (isRecReadAlready == false)
        {
            DYLogger.Log("已经帮你拿掉星级奖励了");
            Singleton<SiginResetManager>.Instance.SaveAdventureGetStarReward(true);
        }
        InitLevelConfigs();
    }

    private void OnBeginDrag(PointerEventData eventData)
    {
        // Disabling is repeated on every drag step, so the buttons stay inert for the whole drag.
        IgnoreBtnRaycast();
    }
    private void OnDraging(PointerEventData eventData)
    {
        IgnoreBtnRaycast();
    }

    private void OnEndDrag(PointerEventData eventData)
    {
        // When the drag ends, InitLevelConfigs runs again, which switches the tips back on and
        // gives each button its click listener once more.
        InitLevelConfigs();
    }
    /// <summary>
    /// 屏蔽Btn的射线检测
    /// </summary>
    private void IgnoreBtnRaycast()
    {
        for (int i = 0; i < LevelConfigs.Length; i++)
        {
            var btn = LevelConfigs[i].levelBtn;

            btn.GetComponent<ExploreLevelTips>().Interactable = false;
            // Listeners are removed here, and InitLevelConfigs adds them back, which is the only
            // place they are restored.
            btn.onClick.RemoveAllListeners();
        }
    }

    /// <summary>
    /// 初始化Btn
    /// </summary>
    private void InitLevelConfigs()
    {
        for (int i = 0; i < LevelConfigs.Length; i++)
        {
            var btn = LevelConfigs[i].levelBtn;
            var levelTags = LevelConfigs[i].levelTags;
            btn.GetComponent<ExploreLevelTips>().Interactable = true;
            // Old listeners are cleared before one is added, so repeated calls never stack
            // handlers on a button.
            btn.onClick.RemoveAllListeners();
            int limitActionLev = btn.GetComponent<ExploreLevelTips>().LimitPlayerLevel;

            btn.onClick.AddListener(() =>
            {
                // A button with an empty tag list does nothing when clicked.
                if (levelTags.Count > 0)
                {
                    // The int overload of Random.Range excludes its upper bound, so three tags
                    // yield an index of 0, 1 or 2.
                    int ran = Random.Range(0, levelTags.Count);
                    Singleton<ExploreModel>.Instance.CurMapTag = levelTags[ran];
                    UIManager.Instance.ShowUI<ExploreLevelDetailPanel>(true);
                }
            });
        }
    }
}
