/*
 * Banner that shows the chapter and title of the current map tag when opened. After Duration
 * seconds it hides itself and opens the PvE banner.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExploreMapBanner : BasePopupPanel
{
    public Text ChapterText;
    public Text TitleText;

    /// <summary>
    /// 持续时间
    /// </summary>
    [Header("持续时间")]
    public float Duration;

    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            MapLevelConfigData mapData = ExploreMapConfig.Instance.GetMapLevelConfigDataByTag(Singleton<ExploreModel>.Instance.CurMapTag);
            ChapterText.text = mapData.LevelChapter;
            TitleText.text = mapData.LevelTitle;

            // The delayed callback is queued with no handle, so it still runs after Duration even
            // if the banner was hidden sooner.
            Loom.QueueOnMainThreadWithDely(() =>
            {
                Show(false);
                UIManager.Instance.ShowUI<ExplorePVEBanner>(true);
            }, Duration);
        }
    }
}
