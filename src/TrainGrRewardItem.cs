/*
 * Shows one reward: the system item icon for its tag and the count as "x" plus the number.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainGrRewardItem : BaseUI
{
    public Image ImageIcon;
    public Text TextCount;
    public GameObject GetImageGO;

    public void UpdateItem(ItemInfo info)
    {
        ImageIcon.sprite = GenericResourceManager.Instance.GetSysItemIcon(info.ItemTag);
        TextCount.text = string.Format("x{0}",info.ItemCount);
    }
}
