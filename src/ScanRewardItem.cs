/*
 * Shows one system-item reward: its icon by tag and its count formatted like "x3".
 */
using UnityEngine;
using UnityEngine.UI;

public class ScanRewardItem : BaseUI
{
    public Image ImgeIcon;

    public Text TextNum;

    public void UpdateItem(SystemItemInfo info)
    {
        ImgeIcon.sprite = GenericResourceManager.Instance.GetSysItemIcon(info.ItemTag);
        TextNum.text = string.Format("x{0}", info.Num);
    }
}
