/*
 * Lists the player's equipment for the upgrade flow as a pooled set of PockmonPropScanItem rows.
 * Show reads the source mode from args[0], resets both toggles to on and rebuilds, and each toggle
 * change rebuilds with a new key (name index or level) or direction. UpdateItems narrows the list
 * to the level of the item cached by the upgrade panel and sorts it with one of four bubble sorts.
 * It then reuses or creates rows, sets their button mode from the source, and hides rows past the
 * list end or already in the upgrade set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PockmonPropScanPanel : BasePopupPanel {
    // 道具Item预制体
    public GameObject ScanItemPref;
    public Transform ItemLayout;
    public Toggle TglNameLv;
    public Toggle TglUpDown;
    public Button BtnClose;

    /// <summary>
    /// Set from the first Show argument; in UpdateItems it picks each row's button mode.
    /// </summary>
    private PropAllShowFrom _curAllShowFrom;
    /// <summary>
    /// Row pool. It only grows, so rows left over from a longer earlier list are hidden rather than
    /// removed.
    /// </summary>
    private List<PockmonPropScanItem> _cacheScanItems = new List<PockmonPropScanItem>();
    /// <summary>
    /// These defaults match the on state of both toggles: by name, high to low.
    /// </summary>
    private PropSortType firstSortType = PropSortType.kName;
    private PropSortType secSortType = PropSortType.kUp;

    public PropAllShowFrom CurAllShowFrom {
		get { return _curAllShowFrom; }
	}

    protected override void InitEvent() {
        base.InitEvent();
        TglNameLv.onValueChanged.AddListener((bool val) => {
            if (val) {
                firstSortType = PropSortType.kName;
            }
            else {
                firstSortType = PropSortType.kLevel;
            }
            UpdateItems();
        });
        TglUpDown.onValueChanged.AddListener((bool val) => {
            if (val) {
                secSortType = PropSortType.kUp;
            }
            else {
                secSortType = PropSortType.kDown;
            }
            UpdateItems();
        });
        BtnClose.onClick.AddListener(() => {
            Show(false);
        });
    }

    public override void Show(bool show, params object[] args) {
        if (show) {
            // args[0] must be a PropAllShowFrom; calling Show(true) with no arguments fails here.
            _curAllShowFrom = (PropAllShowFrom)args[0];
            // Setting a toggle to a new value fires its listener, which rebuilds. The explicit
            // UpdateItems call covers the case where both toggles were already on.
            TglNameLv.isOn = true;
            TglUpDown.isOn = true;
            UpdateItems();
        }
        base.Show(show, args);
    }
    public void UpdateItems() {
        List<PockmonEquipItemInfo> allEquipInfos = InfoManager.Instance.CurPlayerInfo.PokeEquipInfos;
        List<PockmonEquipItemInfo> tarEquipInfos = new List<PockmonEquipItemInfo>();
        PockmonEquipItemInfo upCache = PockmonManager.Ins.PR._propUpgratePanel.Cacheinfo;
        // With no cached upgrade item, the player's own list is used and the sorts below reorder
        // it in place. Otherwise only the entries of the same level are copied into a new list.
        if (upCache == null) {
            tarEquipInfos = allEquipInfos;
        } else {
            for (int i = 0; i < allEquipInfos.Count; i++) {
                if (allEquipInfos[i].Level == upCache.Level) {
                    tarEquipInfos.Add(allEquipInfos[i]);
                }
            }
        }

        if (firstSortType == PropSortType.kName) {
            if (secSortType == PropSortType.kUp) {
                tarEquipInfos = NameUpPopSort(tarEquipInfos);
            }
            else if (secSortType == PropSortType.kDown) {
                tarEquipInfos = NameDownPopSort(tarEquipInfos);
            }
        }
        else if (firstSortType == PropSortType.kLevel) {
            if (secSortType == PropSortType.kUp) {
                tarEquipInfos = LevelUpPopSort(tarEquipInfos);
            }
            else if (secSortType == PropSortType.kDown) {
                tarEquipInfos = LevelDownPopSort(tarEquipInfos);
            }
        }

        // Rows are walked up to the larger of pool size and list size. E.g. with 5 pooled rows and
        // 3 entries, rows 0–2 show entries and rows 3 and 4 are hidden. With 5 rows and 7 entries,
        // two rows are created and added.
        int cacheCnt = _cacheScanItems.Count;
        int showCnt = tarEquipInfos.Count;
        int maxCnt = Mathf.Max(cacheCnt, showCnt);
        for (int i = 0; i < maxCnt; i++) {
            PockmonPropScanItem item;
            if (i < cacheCnt) {
                item = _cacheScanItems[i];
            } else {
                item = UIManager.Instance.CreateUI<PockmonPropScanItem>(ScanItemPref, ItemLayout);
                _cacheScanItems.Add(item);
            }

            // EqquipChange has no case here, so in that mode rows keep whatever button mode they
            // had.
            switch (_curAllShowFrom) {
                case PropAllShowFrom.PropUpgrate:
                    item.ChangeBtnClickState(ItemBtnClcikState.kChangeUpgrateItem);
                    break;
                case PropAllShowFrom.ShowAll:
                    item.ChangeBtnClickState(ItemBtnClcikState.kShowUpgratePanel);
                    break;
            }

            // Entries flagged hasInUp are already in the upgrade slot, so their row stays hidden.
            if (i < showCnt && !tarEquipInfos[i].hasInUp) {
                item.UpdateItem(tarEquipInfos[i]);
                item.gameObject.SetActive(true);
            } else {
                item.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Bubble sort by Level, largest first. It swaps only on strict inequality, so equal levels
    /// keep their order. It sorts the passed list in place and returns that same list. E.g. levels
    /// [1, 3, 2] become [3, 2, 1].
    /// </summary>
    private List<PockmonEquipItemInfo> LevelUpPopSort(List<PockmonEquipItemInfo> tarList) {
        List<PockmonEquipItemInfo> retlist = tarList;
        for (int i = 0; i < tarList.Count; i++) {
            for (int j = 0; j < tarList.Count - i - 1; j++) {
                if (tarList[j].Level < tarList[j + 1].Level) {
                    PockmonEquipItemInfo temp = tarList[j];
                    tarList[j] = tarList[j + 1];
                    tarList[j + 1] = temp;
                }
            }
        }
        return retlist;
    }

    /// <summary>
    /// Mirror of LevelUpPopSort with the smallest level first, e.g. [3, 1, 2] becomes [1, 2, 3];
    /// also in place.
    /// </summary>
    private List<PockmonEquipItemInfo> LevelDownPopSort(List<PockmonEquipItemInfo> tarList) {
        List<PockmonEquipItemInfo> retlist = tarList;
        for (int i = 0; i < tarList.Count; i++) {
            for (int j = 0; j < tarList.Count - i - 1; j++) {
                if (tarList[j].Level > tarList[j + 1].Level) {
                    PockmonEquipItemInfo temp = tarList[j];
                    tarList[j] = tarList[j + 1];
                    tarList[j + 1] = temp;
                }
            }
        }
        return retlist;
    }

    /// <summary>
    /// The same in-place bubble sort keyed on NameIndex, largest index first.
    /// </summary>
    private List<PockmonEquipItemInfo> NameUpPopSort(List<PockmonEquipItemInfo> tarList) {
        List<PockmonEquipItemInfo> retlist = tarList;
        for (int i = 0; i < tarList.Count; i++) {
            for (int j = 0; j < tarList.Count - i - 1; j++) {
                if (tarList[j].NameIndex < tarList[j + 1].NameIndex) {
                    PockmonEquipItemInfo temp = tarList[j];
                    tarList[j] = tarList[j + 1];
                    tarList[j + 1] = temp;
                }
            }
        }
        return retlist;
    }

    /// <summary>
    /// In-place bubble sort on NameIndex, smallest index first.
    /// </summary>
    private List<PockmonEquipItemInfo> NameDownPopSort(List<PockmonEquipItemInfo> tarList) {
        List<PockmonEquipItemInfo> retlist = tarList;
        for (int i = 0; i < tarList.Count; i++) {
            for (int j = 0; j < tarList.Count - i - 1; j++) {
                if (tarList[j].NameIndex > tarList[j + 1].NameIndex) {
                    PockmonEquipItemInfo temp = tarList[j];
                    tarList[j] = tarList[j + 1];
                    tarList[j + 1] = temp;
                }
            }
        }
        return retlist;
    }
}
