/*
 * Shows all of the player's equipment in a popup, either to equip a slot or to browse, and
 * coordinates the rows while the player picks a replacement. Show forces level order, low to high,
 * records the source mode from args[0], hides the compare panel and rebuilds. UpdatePropShowItems
 * empties the row cache and the container's children, sorts the player's list in place with
 * List.Sort, and creates new rows, hiding those with a zero count or already in the upgrade set.
 * In equip-change mode it adds an unload row when the slot being changed holds an item. Rows call
 * back into UpdateChangeItemCompare, UpdateItemSltSta and CheckOtherItemClickCount as the player
 * selects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary> 道具的消息来源 </summary>
public enum PropAllShowFrom {
    /// <summary> 手动更换装备 </summary>
    EqquipChange,
	/// <summary> 升级界面选择装备 </summary>
    PropUpgrate,
    /// <summary> 展示全部道具 </summary>
    ShowAll
}

/// <summary>
/// The first two values pick the sort key and the last two the direction; each panel keeps one of
/// each in separate fields.
/// </summary>
public enum PropSortType {
    /// <summary> 按名字 </summary>
    kName,
    /// <summary> 按等级 </summary>
    kLevel,
    /// <summary> 高到低 </summary>
    kUp,
    /// <summary> 低到高 </summary>
    kDown
}

public class PopAllPropShowPanel : BasePopupPanel {
	[Header("展示道具Item")]
	public GameObject PropShowItemPref;
	public Toggle TglNameOrLv;
	public Toggle TglUpOrDown;
	public Button BtnClose;
	public Transform ItemContainer;
	public GameObject ComparePanelGO;

    private PropAllShowFrom _curAllShowFrom;
    /// <summary>
    /// Fetched in InitUI from ComparePanelGO; UpdateChangeItemCompare relies on it being set.
    /// </summary>
    private PockmonPropComparePanel _comparePanel;
    /// <summary>
    /// Set only through SetReplaceRef and exposed read-only through ReplacePropShowItem.
    /// </summary>
    private PopPropShowItem _replacePropShowItem;
    private bool _hasUnEquipItem;
    /// <summary>
    /// Cleared at the start of every rebuild, so it holds only the rows of the latest build, unload
    /// row included.
    /// </summary>
    private List<PopPropShowItem> _cacheItems = new List<PopPropShowItem>();
    private PropSortType firstSortType = PropSortType.kName;
    private PropSortType secSortType = PropSortType.kUp;

    public PropAllShowFrom CurAllShowFrom {
        get { return _curAllShowFrom; }
    }

    public PopPropShowItem ReplacePropShowItem {
        get { return _replacePropShowItem; }
    }

    protected override void InitUI() {
        base.InitUI();
        _comparePanel = ComparePanelGO.GetComponent<PockmonPropComparePanel>();
    }

    protected override void InitEvent() {
        base.InitEvent();
        TglNameOrLv.onValueChanged.AddListener((bool val) => {
            if (val) {
                firstSortType = PropSortType.kName;
            }
            else {
                firstSortType = PropSortType.kLevel;
            }
            UpdatePropShowItems();
        });
        TglUpOrDown.onValueChanged.AddListener((bool val) => {
            if (val) {
                secSortType = PropSortType.kUp;
            }
            else {
                secSortType = PropSortType.kDown;
            }
            UpdatePropShowItems();
        });
        BtnClose.onClick.AddListener(() => {
            Show(false);
        });
    }

    protected override void RemoveEvent() {
        base.RemoveEvent();
    }

    public override void Show(bool show, params object[] args) {
        if (show) {
            firstSortType = PropSortType.kLevel;
            secSortType = PropSortType.kDown;
            // Both toggles are set to off, and the sort fields above are set to match: level and
            // low-to-high. If the toggles were already off, no listener fires and the fields keep
            // those values.
            TglNameOrLv.isOn = false;
            TglUpOrDown.isOn = false;
            _curAllShowFrom = (PropAllShowFrom)args[0];
            ComparePanelGO.SetActive(false);
            UpdatePropShowItems();
        }
        base.Show(show, args);
    }

    private void UpdatePropShowItems() {
        
        // Clearing the cache first leaves the pool empty, so every row below is created anew.
        _cacheItems.Clear();
        Util.ClearChild(ItemContainer);
        List<PopPropShowItem> cacheItems = _cacheItems;
        List<PockmonEquipItemInfo> allEquipInfos = InfoManager.Instance.CurPlayerInfo.PokeEquipInfos;
        if (cacheItems == null) {
            cacheItems = new List<PopPropShowItem>();
        }

        // List.Sort reorders the player's PokeEquipInfos list itself. List.Sort is not stable, so
        // entries with equal keys may change places between rebuilds.
        if (firstSortType == PropSortType.kName) {
            if (secSortType == PropSortType.kUp) {
                allEquipInfos.Sort(SortNameUp);
            }
            else if (secSortType == PropSortType.kDown) {
                allEquipInfos.Sort(SortNameDown);
            }
        }
        else if (firstSortType == PropSortType.kLevel) {
            if (secSortType == PropSortType.kUp) {
                allEquipInfos.Sort(SortLvUp);
            }
            else if (secSortType == PropSortType.kDown) {
                allEquipInfos.Sort(SortLvDown);
            }
        }
        int count = cacheItems.Count;
        int showCount = allEquipInfos.Count;
        int max = Mathf.Max(count, showCount);
        PopPropShowItem item;
        // With the cache empty, count is 0 and max equals the list size, so every index creates a
        // row. Because the loop runs from the last index down, cacheItems[0] holds the row for the
        // last entry. E.g. with 3 entries, rows are created for indices 2, 1 and 0, in that order.
        for (int i = max - 1; i >= 0; i--) {
            if (i < count) {
                item = cacheItems[i];
            } else {
                item = UIManager.Instance.CreateUI<PopPropShowItem>(PropShowItemPref, ItemContainer);
                cacheItems.Add(item);
            }

            // Only equip-change mode sets a button mode here; other modes leave it untouched.
            switch (_curAllShowFrom) {
                case PropAllShowFrom.EqquipChange:
                    item.ChangeBtnClickState(ItemBtnClcikState.kEquipChageSltFirst);
                    break;
            }

            // Rows with a zero count are hidden, and the hasInUp check below can hide a row that
            // this step showed.
            if (i < showCount) {
                item.Init(this);
                item.SetUnLoadItem(false);
                item.UpdateItem(allEquipInfos[i], false);
                item.gameObject.SetActive(allEquipInfos[i].Num == 0 ? false : true);
            } else {
                item.gameObject.SetActive(false);
            }
            if (allEquipInfos[i].hasInUp) {
                item.gameObject.SetActive(false);
            }
        }

        // The unload row is added only when changing an occupied slot (the origin EquipTag is not
        // 0). It is flagged as unload before UpdateItem, so its null info is never read, and it is
        // moved to the first sibling in the container.
        if (_curAllShowFrom == PropAllShowFrom.EqquipChange && PockComModel.Ins.ChangeEquipOriginItem.CacheInfo.EquipTag != 0) {
            item = UIManager.Instance.CreateUI<PopPropShowItem>(PropShowItemPref, ItemContainer);
            cacheItems.Add(item);
            item.Init(this);
            item.SetUnLoadItem(true);
            item.UpdateItem(null, true);
            item.gameObject.SetActive(true);
            item.transform.SetAsFirstSibling();
            item.ChangeBtnClickState(ItemBtnClcikState.kUnload);
        }
    }
    //设置传换道具的底
    public void SetReplaceRef(PopPropShowItem item) {
        _replacePropShowItem = item;
    }
    /// <summary>
    /// Shows the compare panel with the slot's current item against the chosen one. A row calls
    /// this on its first click when the slot is occupied.
    /// </summary>
    public void UpdateChangeItemCompare(PockmonEquipItemInfo sltEuipInfo) {
        ComparePanelGO.SetActive(true);
        PockmonEquipItemInfo oriEquipInfo = PockComModel.Ins.ChangeEquipOriginItem.CacheInfo;
        _comparePanel.UpdateComparePanel(oriEquipInfo, sltEuipInfo);
    }

    /// <summary>
    /// Highlights only the given row and puts every other row back to the first-click button. Rows
    /// with no highlight object or no item info, such as the unload row, are skipped.
    /// </summary>
    public void UpdateItemSltSta(PopPropShowItem item) {
        for (int i = 0; i < _cacheItems.Count; i++) {
            if (_cacheItems[i].OnSltBGGO != null && _cacheItems[i].CacheInfo != null) {
                _cacheItems[i].OnSltBGGO.SetActive(_cacheItems[i] == item);
                if (_cacheItems[i] != item) {
                    _cacheItems[i].ChangeBtnClickState(ItemBtnClcikState.kEquipChageSltFirst);
                }
            }
        }
    }
	//其他按钮置为0
    public void CheckOtherItemClickCount(PopPropShowItem item) {
        for (int i = 0; i < _cacheItems.Count; i++) {
            if (_cacheItems[i] == item) continue;
            _cacheItems[i].ResetClickCount();
        }
    }
    
    /// <summary>
    /// Orders by the client config NameIndex, largest first. If either item has no client config,
    /// the comparer returns 1, placing info1 after info2 for that comparison.
    /// </summary>
    private int SortNameUp(PockmonEquipItemInfo info1, PockmonEquipItemInfo info2) {
        EquipClientConfigData clientInfo1 = EquipmentClientConfig.Ins.GetEquipClientData(info1.EquipTag);
        EquipClientConfigData clientInfo2 = EquipmentClientConfig.Ins.GetEquipClientData(info2.EquipTag);
        if (clientInfo1 == null || clientInfo2 == null) {
            return 1;
        }
        return clientInfo2.NameIndex.CompareTo(clientInfo1.NameIndex);
    }

    /// <summary>
    /// The same lookup as SortNameUp, but with the smallest NameIndex first.
    /// </summary>
    private int SortNameDown(PockmonEquipItemInfo info1, PockmonEquipItemInfo info2) {
        EquipClientConfigData clientInfo1 = EquipmentClientConfig.Ins.GetEquipClientData(info1.EquipTag);
        EquipClientConfigData clientInfo2 = EquipmentClientConfig.Ins.GetEquipClientData(info2.EquipTag);
        if (clientInfo1 == null || clientInfo2 == null) {
            return 1;
        }
        return clientInfo1.NameIndex.CompareTo(clientInfo2.NameIndex);
    }

    /// <summary>
    /// Highest level first; a null entry compares as 1.
    /// </summary>
    private int SortLvUp(PockmonEquipItemInfo info1, PockmonEquipItemInfo info2) {
        if (info1 == null || info2 == null) {
            return 1;
        }
        return info2.Level.CompareTo(info1.Level);
    }

    /// <summary>
    /// Lowest level first, which is the order Show selects when the popup opens.
    /// </summary>
    private int SortLvDown(PockmonEquipItemInfo info1, PockmonEquipItemInfo info2) {
        if (info1 == null || info2 == null) {
            return 1;
        }
        return info1.Level.CompareTo(info2.Level);
    }
}
