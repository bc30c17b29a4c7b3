/*
 * Shows one reward item in a chest: its icon sprite looked up by name and its count.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 探险宝箱物品Item显示
/// </summary>
public class ExploreStarRewardSubItem : BaseUI
{
    /// <summary>
    /// 宝箱奖励物品图片Image
    /// </summary>
    public Image StarSubItemImg;

    /// <summary>
    /// 宝箱奖励物品数量Text
    /// </summary>
    public Text StarSubItemText;
    
    public void UpdateItem(string iconName,int itemNum)
    {
        StarSubItemImg.sprite = GenericResourceManager.Instance.GetSprite(iconName);
        // Counts are shown with an "x" prefix; 5 becomes "x5".
        StarSubItemText.text = string.Format("x{0}", itemNum);
    }
}
