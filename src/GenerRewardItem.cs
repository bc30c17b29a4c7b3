/*
 * Reward cell showing a system item's icon, frame, background and count. Init selects click
 * triggering so BaseRewardItem opens the description panel on click. UpdateItem and the ItemInfo
 * overload of UpdateSysItem register the item through SetCurItemType. The SystemItemInfo overload
 * of UpdateSysItem only sets the tag, icon and count, so a click then shows whatever was
 * registered earlier.
 */
#region Using

using UnityEngine;
using UnityEngine.UI;

#endregion

public class GenerRewardItem : BaseRewardItem
{
    public Image ImageItem;

    public Image ImageFrame;

    public Image ImageBG;

    public Image TextBG;

    public Text TextNum;

    private int _itemTag;

    public int ItemTag 
    { 
        get 
        { 
            return _itemTag; 
        }
    }

    public override void Init()
    {
        base.Init();

        _triggerType = CurTriggerType.kClick;
    }

    public void UpdateItem(SystemItemInfo info)
    {
        _itemTag = info.ItemTag;

        TextNum.text = "x" + info.Num.ToString();

        // Requires a config entry for the tag; the config is dereferenced below without a check.
        var sysItemInfo = BaseDataConfig.Instance.GetSysItemConfigDataByID(info.ItemTag);

        ImageItem.sprite = GenericResourceManager.Instance.GetSysItemIcon(sysItemInfo.ItemTag);
        ImageFrame.sprite = GenericResourceManager.Instance.GetSysItemFrame(sysItemInfo.ItemPowerRank);
        ImageBG.sprite = GenericResourceManager.Instance.GetSysItemBG(sysItemInfo.ItemPowerRank);

        SetCurItemType(GameConst.RewardItemType.SysItem, info);
    }

    public void UpdateSysItem(SystemItemInfo info)
    {
        _itemTag = info.ItemTag;

        ImageItem.sprite = GenericResourceManager.Instance.GetSysItemIcon(info.ItemTag);

        TextNum.text = "x" + info.Num.ToString();
    }

    public void UpdateSysItem(ItemInfo info)
    {
        _itemTag = info.ItemTag;
        var sysItemInfo = BaseDataConfig.Instance.GetSysItemConfigDataByID(info.ItemTag);
        ImageItem.sprite = GenericResourceManager.Instance.GetSysItemIcon(info.ItemTag);
        // A missing config falls back to the white rarity frame.
        if (sysItemInfo == null)
        {
            ImageFrame.sprite = GenericResourceManager.Instance.GetSysItemFrame(GameConst.ItemPowerRank.kWhite);
        }
        else
        {
            ImageFrame.sprite = GenericResourceManager.Instance.GetSysItemFrame(sysItemInfo.ItemPowerRank);
        }

        TextNum.text = "x" + info.ItemCount.ToString();

        // Wraps the ItemInfo as a SystemItemInfo so the description panel has data to show.
        var itemInfo = new SystemItemInfo(info.ItemTag, info.ItemCount);
        SetCurItemType(GameConst.RewardItemType.SysItem, itemInfo);
    }

    public void HideSysItemNum()
    {
        TextNum.gameObject.SetActive(false);
        TextBG.gameObject.SetActive(false);
    }
}
