/*
 * Opens the score chest panel when its button is clicked. The listener is attached after the base
 * event setup.
 */
using UnityEngine.UI;

/// <summary>
/// ConVisit组件
/// </summary>
public class ScoreChestCV : BaseUI
{
    public Button ScoreChestOpenBtn;

    /// <summary>
    /// 初始化外部事件
    /// </summary>
    protected override void InitEvent()
    {
        base.InitEvent();
        ScoreChestOpenBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.ShowUI<ScoreChestPanel>(true);
        });
    }
}
