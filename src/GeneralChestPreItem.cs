/*
 * Cell in a chest reward preview. Its button registers the cell with ReleasePanelManager and opens
 * GeneralItemDescPanel for sysInfo, anchored to the cell.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 通用宝箱预览子项，用于预览宝箱时候查看宝箱信息
/// </summary>
public class GeneralChestPreItem : BaseUI 
{
    public Button ItemIntroBtn;
    public Image ItemImage;
    public Image ItemOutFrame;
    public Image ItemInnerFrame;
    public Text ItemNum;

    private SystemItemInfo sysInfo;

    protected override void InitEvent()
    {
        base.InitEvent();

        ItemIntroBtn.onClick.AddListener(() =>
         {
             ReleasePanelManager.Instance.SetCurReleaseItedDesReward(this);
             UIManager.Instance.ShowUI<GeneralItemDescPanel>(true, sysInfo, transform as RectTransform);
         });
    }

    public void UpdateItem(SystemItemInfo info)
    {
        sysInfo = info;
        ItemImage.sprite = GenericResourceManager.Instance.GetSysItemIcon(info.ItemTag);
        // Rarity is cast to ItemPowerRank to pick both frames. The ItemInfo overload below sets
        // only the icon and count, so its frames stay as they were before.
        ItemOutFrame.sprite = GenericResourceManager.Instance.GetSysItemBG((GameConst.ItemPowerRank)info.Rarity);
        ItemInnerFrame.sprite = GenericResourceManager.Instance.GetSysItemFrame((GameConst.ItemPowerRank)info.Rarity);
        ItemNum.text = "x" + info.Num.ToString();
    }

    public void UpdateItem(ItemInfo info)
    {
        sysInfo = new SystemItemInfo(info.ItemTag, info.ItemCount);
        ItemImage.sprite = GenericResourceManager.Instance.GetSysItemIcon(info.ItemTag);
        ItemNum.text = "x" + info.ItemCount.ToString();
    }
}
