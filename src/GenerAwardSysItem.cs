/*
 * Award row for one system item, showing its icon, rarity frame, count, name and short
 * description, plus a two-layer collection bar. The two UpdateItem overloads do the same work,
 * reading the count from Num or from ItemCount. The player's current holding is taken to already
 * include the award, so the "before" value is the holding minus the award and the "after" value is
 * the holding itself. GetRewardItemSliderMaxValue picks the bar mode: 0 hides it, -1 shows a full
 * bar with a plain number, and any other value shows a fraction that animates with DOTween.
 */
#region Using

using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

#endregion

public class GenerAwardSysItem : GenerAwardBaseItem
{
    public Image ImageItem;

    public Image ImageRarity;

    public Text TextItemNum;

    public Text TextItemName;

    public Text TextItemSimDesc;

    /// <summary>
    /// 集合页面，进度条文字
    /// </summary>
    public Text ItemGatherText;

    /// <summary>
    /// 集合进度条，第一段
    /// </summary>
    public Slider ItemGatherFirstProgress;

    /// <summary>
    /// 集合进度条，第二段
    /// </summary>
    public Slider ItemGatherLaterProgress;

    public GameObject ItemGatherEffect;         // 动画

    [HideInInspector]
    public float SliderMoveDelay;

    public void UpdateItem(SystemItemInfo itemInfo)
    {
        // If no config is found, nothing is updated and the row keeps whatever it showed before.
        var sysItemInfo = BaseDataConfig.Instance.GetSysItemConfigDataByID(itemInfo.ItemTag);
        if (sysItemInfo != null)
        {
            TextItemNum.text = "x" + itemInfo.Num.ToString();
            TextItemName.text = sysItemInfo.ItemName;
            TextItemSimDesc.text = sysItemInfo.ItemShortDes;
            ImageItem.sprite = GenericResourceManager.Instance.GetSysItemIcon(itemInfo.ItemTag);
            // Falls back to the prop icon when no system-item icon exists for the tag.
            if (ImageItem.sprite == null)
            {
                ImageItem.sprite = GenericResourceManager.Instance.GetPropIcon(itemInfo.ItemTag);
            }
            ImageRarity.sprite = GenericResourceManager.Instance.GetSysItemFrame(sysItemInfo.ItemPowerRank);
            var originalInfo = InfoManager.Instance.GetPlayerItemByTag(itemInfo.ItemTag);
            // With no player record, before is 0 and after is the award. For example, a holding of
            // 12 and an award of 5 give before 7 and after 12.
            float unitValue = originalInfo == null ? 0 : originalInfo.ItemNum - itemInfo.Num;
            float endValue = originalInfo == null ? itemInfo.Num : originalInfo.ItemNum;
            var upgradeMaxValue = InfoManager.Instance.GetRewardItemSliderMaxValue(itemInfo.ItemTag);
            if (upgradeMaxValue == 0)
            {
                ItemGatherFirstProgress.transform.parent.gameObject.SetActive(false);
                ItemGatherText.transform.parent.gameObject.SetActive(false);
            }
            else if (upgradeMaxValue == -1)
            {
                // In this mode the text shows the before value, not the after value.
                ItemGatherText.text = unitValue.ToString();
                ItemGatherFirstProgress.value = 1;
                ItemGatherLaterProgress.value = 1;
            }
            else
            {
                // Example: with a max of 20, after 12 and before 7, the first bar is 0.6, the
                // second starts at 0.35, and the text reads "12/20". The second bar then tweens up
                // to the after ratio.
                ItemGatherFirstProgress.value = endValue / upgradeMaxValue;
                ItemGatherLaterProgress.value = unitValue / upgradeMaxValue;
                ItemGatherText.text = endValue + "/" + upgradeMaxValue;
                // 进度条增值 
                ItemGatherLaterProgress.DOValue(endValue / upgradeMaxValue > 1 ? 1 : endValue / upgradeMaxValue, SliderMoveDelay).OnComplete(() =>
                {
                    // The effect is turned on only when the collected amount reaches the max;
                    // nothing here turns it off.
                    if (endValue >= upgradeMaxValue)
                    {
                        ItemGatherEffect.SetActive(true);
                    }
                });
            }
        } 
    }

    /// <summary>
    /// Same flow as the SystemItemInfo overload, using ItemCount as the award amount.
    /// </summary>
    public void UpdateItem(ItemInfo itemInfo)
    {
        var sysItemInfo = BaseDataConfig.Instance.GetSysItemConfigDataByID(itemInfo.ItemTag);
        if (sysItemInfo != null)
        {
            TextItemNum.text = "x" + itemInfo.ItemCount.ToString();
            TextItemName.text = sysItemInfo.ItemName;
            TextItemSimDesc.text = sysItemInfo.ItemShortDes;
            ImageItem.sprite = GenericResourceManager.Instance.GetSysItemIcon(itemInfo.ItemTag);
            if (ImageItem.sprite == null)
            {
                ImageItem.sprite = GenericResourceManager.Instance.GetPropIcon(itemInfo.ItemTag);
            }
            ImageRarity.sprite = GenericResourceManager.Instance.GetSysItemFrame(sysItemInfo.ItemPowerRank);
            var originalInfo = InfoManager.Instance.GetPlayerItemByTag(itemInfo.ItemTag);
            // 计算原始值和后续值
            float unitValue = originalInfo == null ? 0 : originalInfo.ItemNum - itemInfo.ItemCount;
            float endValue = originalInfo == null ? itemInfo.ItemCount : originalInfo.ItemNum;
            var upgradeMaxValue = InfoManager.Instance.GetRewardItemSliderMaxValue(itemInfo.ItemTag);
            if (upgradeMaxValue == 0)
            {
                ItemGatherFirstProgress.transform.parent.gameObject.SetActive(false);
                ItemGatherText.transform.parent.gameObject.SetActive(false);
            }
            else if (upgradeMaxValue == -1)
            {
                ItemGatherText.text = unitValue.ToString();
                ItemGatherFirstProgress.value = 1;
                ItemGatherLaterProgress.value = 1;
            }
            else
            {
                ItemGatherFirstProgress.value = endValue / upgradeMaxValue;
                ItemGatherLaterProgress.value = unitValue / upgradeMaxValue;
                ItemGatherText.text = endValue + "/" + upgradeMaxValue;
                // 进度条增值 
                ItemGatherLaterProgress.DOValue(endValue / upgradeMaxValue > 1 ? 1 : endValue / upgradeMaxValue, SliderMoveDelay).OnComplete(() =>
                {
                    if (endValue >= upgradeMaxValue)
                    {
                        ItemGatherEffect.SetActive(true);
                    }
                });
            }
        }
    }
}
