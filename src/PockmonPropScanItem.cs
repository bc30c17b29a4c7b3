/*
 * Shows one equipment item in the scan list and acts on it in one of two modes chosen by
 * ChangeBtnClickState. UpdateItem caches the item and fills its count, level, name, icon and rank
 * frame from the config lookups. In show mode the button opens the upgrade popup for the cached
 * item and hides the scan panel. In change mode it swaps the cached item into the upgrade panel's
 * selected slot, moving counts between the bag and the in-upgrade set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PockmonPropScanItem : BaseUI {
    // 道具图片
    public Image ImageIcon;
    // 道具品阶
    public Image ImageFrame;
    public Image ImageFrameCorner;
    public Text TextNum;
    public Text TextLv;
    public Text TextName;
    public Button BtnShowUpgratePanel;
    public Button BtnChangeUpItem;

    /// <summary>
    /// Set only by UpdateItem, and both button handlers read it, so UpdateItem must run before
    /// either button is clicked.
    /// </summary>
    public PockmonEquipItemInfo CacheInfo { get; private set; }

    protected override void InitEvent() {
        base.InitEvent();
        BtnShowUpgratePanel.onClick.AddListener(() => {
            UIManager.Instance.ShowUI<PopPropUpgratePanel>(true, CacheInfo, 2);
            PockmonManager.Ins.PR._pockPropScanPanbel.Show(false);
        });
        // The swap happens only when this item's level equals the level of the item cached by the
        // upgrade panel; otherwise the handler returns and nothing changes.
        BtnChangeUpItem.onClick.AddListener(() => {
            var sslt = PockmonManager.Ins.PR._propUpgratePanel.CurSltItem;
            var upInfo = PockmonManager.Ins.PR._propUpgratePanel.Cacheinfo;
            if (CacheInfo.Level == upInfo.Level) {
                // An empty slot just takes one of this item from the bag. A filled slot first
                // returns its item to the bag and drops it from the in-upgrade set, so counts stay
                // balanced. E.g. the slot holds tag A level 3 and this row is tag B level 3: bag A
                // +1, A leaves the in-upgrade set, bag B −1, B joins it.
                if (sslt.CacheInfo == null) {
                    InfoManager.Instance.CurPlayerInfo.MinusBagEquip(CacheInfo.EquipTag, CacheInfo.Level);
                    PockmonManager.Ins.AddEquipInUpState(CacheInfo);
                } else {
                    InfoManager.Instance.CurPlayerInfo.AddBagEquip(sslt.CacheInfo.EquipTag, sslt.CacheInfo.Level, 1);
                    PockmonManager.Ins.MinusEquipInUpState(sslt.CacheInfo.EquipTag, sslt.CacheInfo.Level);
                    InfoManager.Instance.CurPlayerInfo.MinusBagEquip(CacheInfo.EquipTag, CacheInfo.Level);
                    PockmonManager.Ins.AddEquipInUpState(CacheInfo);
                }
                // The slot is refreshed after the counts move; then the scan panel closes and the
                // upgrade panel redraws.
                sslt.UpdateItem(CacheInfo);
                PockmonManager.Ins.PR._pockPropScanPanbel.Show(false);
            }
            else {
                return;
            }
            PockmonManager.Ins.PR._propUpgratePanel.UpdatePanel();
        });
    }

    public void UpdateItem(PockmonEquipItemInfo info) {
        CacheInfo = info;
        TextNum.text = info.Num.ToString();
        TextLv.text = info.Level.ToString();
        EquipClientConfigData equipClientInfo = EquipmentClientConfig.Ins.GetEquipClientData(info.EquipTag);
        TextName.text = equipClientInfo == null ? string.Empty : equipClientInfo.EquipName;
        ImageIcon.sprite = GenericResourceManager.Instance.GetPropIcon(info.EquipTag);
        SysItemConfigData sysData = BaseDataConfig.Instance.GetSysItemConfigDataByID(info.EquipTag);
        // A missing base config entry is logged and both frame sprites are cleared, so a frame
        // from an earlier item is not left showing.
        if (sysData != null) {
            ImageFrame.sprite = GenericResourceManager.Instance.GetPropFrameIcon((int)sysData.ItemPowerRank);
            ImageFrameCorner.sprite = GenericResourceManager.Instance.GetPropFrameCornorIcon((int)sysData.ItemPowerRank);
        }
        else {
            Debug.LogError("请保证道具配置正确!!! baseDataConfig !!! EquipTag is:" + info.EquipTag);
            ImageFrame.sprite = null;
            ImageFrameCorner.sprite = null;
        }
    }

    /// <summary>
    /// Only the two upgrade-related states are handled; any other state leaves both buttons as they
    /// were.
    /// </summary>
    public void ChangeBtnClickState(ItemBtnClcikState state) {
        switch (state) {
            case ItemBtnClcikState.kShowUpgratePanel:
                BtnShowUpgratePanel.gameObject.SetActive(true);
                BtnChangeUpItem.gameObject.SetActive(false);
                break;
            case ItemBtnClcikState.kChangeUpgrateItem:
                BtnShowUpgratePanel.gameObject.SetActive(false);
                BtnChangeUpItem.gameObject.SetActive(true);
                break;
        }
    }
}
