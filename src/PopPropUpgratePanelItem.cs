/*
 * Shows one upgrade material slot of the equipment upgrade popup. Its button registers the slot
 * with the popup as the one to change and opens the prop scan panel in upgrade mode. UpdateItem
 * stores the chosen info and fills the icon, frame, name and level, while ResetItem empties the
 * slot. The popup treats the slot as filled exactly when CacheInfo is non-null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 装备升级选中 显示的道具Item
/// </summary>
public class PopPropUpgratePanelItem : BaseUI
{

    public Image ImageFrame;        		//边筐
    public Image ImageFrameCorner;      	//角筐
    public Image ImageItem;    				//道具项
    public Text TextName;
    public Text TextLv;             
    public Text TextCount;              //当前道具数量
    public Button BtnShow;              //按钮显示所有道具

    /// <summary>
    /// The info behind this slot; its EquipTag is what the upgrade request sends.
    /// </summary>
    private PockmonEquipItemInfo _cacheInfo;
    public PockmonEquipItemInfo CacheInfo { get { return _cacheInfo; } }

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnShow.onClick.AddListener(() =>
        {
            //缓存到使用装备界面                                                                                    
            PockmonManager.Ins.PR._propUpgratePanel.SetCurSltChagneItem(this);
            UIManager.Instance.ShowUI<PockmonPropScanPanel>(true, PropAllShowFrom.PropUpgrate);
        });
    }


    /// <summary>
    /// 更新内容
    /// </summary>
    public void UpdateItem(PockmonEquipItemInfo info)
    {
        // info must be non-null. It is cached before any lookup, so the slot counts as filled even
        // when the config lookups fail.
        _cacheInfo = info;

        ImageItem.gameObject.SetActive(true);
        ImageItem.sprite = GenericResourceManager.Instance.GetPropIcon(info.EquipTag);

        var config = BaseDataConfig.Instance.GetSysItemConfigDataByID(info.EquipTag);

        if (config != null)
        {
            ImageFrame.sprite = GenericResourceManager.Instance.GetPropFrameIcon((int)config.ItemPowerRank);
            ImageFrameCorner.sprite = GenericResourceManager.Instance.GetPropFrameCornorIcon((int)config.ItemPowerRank);
        }
        else
        {
            UnityEngine.Debug.LogError("请保证道具配置正确!!! baseDataConfig !!! EquipTag is:" + info.EquipTag);
            ImageFrame.sprite = null;
            ImageFrameCorner.sprite = null;
        }

        var data = EquipmentClientConfig.Ins.GetEquipClientData(info.EquipTag);
        // A missing client config shows the placeholder name instead of throwing.
        TextName.text = data == null ? "xxx" : data.EquipName;
        TextLv.text = info.Level.ToString();
    }

    /// <summary>
    /// 清除item
    /// </summary>
    public void ResetItem()
    {
        // UpdateItem never sets TextCount, so only this method touches it. Nulling _cacheInfo is
        // what makes the popup disable its upgrade button.
        ImageItem.gameObject.SetActive(false);
        TextName.text = string.Empty;
        TextLv.text = string.Empty;
        TextCount.text = string.Empty;
        _cacheInfo = null;
    }
}
