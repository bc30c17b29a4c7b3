/*
 * Drives one row of the all-equipment popup, whose three buttons unload, choose or confirm an
 * equipment change for the current pokemon's slot. The panel calls Init, SetUnLoadItem and
 * UpdateItem in that order, then picks the visible button through ChangeBtnClickState. Choosing
 * into an empty slot equips at once. Choosing into an occupied slot first shows the comparison and
 * highlights the row, and a second click on the confirm button removes the old item and then
 * equips this one. Each successful server response is mirrored into the local player info.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A click gate: CanClick stays true while ClickCount is below ClickMaxCount, so with the defaults
/// 0 and 1, a single AddCount call turns it false.
/// </summary>
public class PropClickItemLimit {
    public int ClickCount = 0;
    public int ClickMaxCount = 1;
    public bool CanClick {
        get { return ClickCount < ClickMaxCount; }
    }

    public void AddCount() {
        ClickCount += 1;
    }
}

/// <summary>
/// Each state shows at most one of a row's three buttons, and the two upgrade states hide all
/// three.
/// </summary>
public enum ItemBtnClcikState {
    /// <summary> 卸下状态 </summary>
    kUnload,
    /// <summary> 更换功能，首次点击 </summary>
    kEquipChageSltFirst,
    /// <summary> 更换功能，二次点击 </summary>
    kEquipChangeSltSec,
    /// <summary> 显示升级界面 </summary>
    kShowUpgratePanel,
    /// <summary> 更换一样级别道具 </summary>
    kChangeUpgrateItem
}

public class PopPropShowItem : BaseUI {
    public Image ImageFrame;
    public Image ImageFraCorner;
    public Image ImageItem;
    public Text TextName;
    public Text TextLv;
    public Text TextCount;
    public GameObject UnLoadGO;

    [Header("选中背景GO")]
    public GameObject OnSltBGGO;

    [Header("最强点击限制")]
    public PropClickItemLimit ClickLimit;

    [Header("Btns")]
    public Button BtnUnLoad;
    public Button BtnEquipChangeSlt;
    public Button BtnEquipChangeSure;

    private PopAllPropShowPanel _allPanel;
    /// <summary>
    /// The item shown, or null for the unload row. The equip handlers send its EquipTag and Level
    /// with their requests.
    /// </summary>
    private PockmonEquipItemInfo _cacheInfo;
	
	/// <summary> 点击次数 </summary>
    int ClickCount;
    
	/// <summary> 是否是展示卸载道具 </summary>
    private bool _isUnLoadItem = false;
 
    public PockmonEquipItemInfo CacheInfo {
        get { return _cacheInfo; }
    }
    public void Init(PopAllPropShowPanel panel) {
		_allPanel = panel;
	}

	#region 事件
	protected override void InitEvent() {
        base.InitEvent();
        // Asks the server to remove the equipment in the slot being changed. Only on a successful
        // result is the local record removed and the popup closed.
        BtnUnLoad.onClick.AddListener(() => {
            PockmonManager.Ins.RPCGerRemovePoekEquipment(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, PockComModel.Ins.ChangeEquipOriginItem.CurIndex, (data) => {
                SprotoType.c2s.general_remove_pokemon_equipment.response resp = data as SprotoType.c2s.general_remove_pokemon_equipment.response;
                if (resp.result) {
					//移除原来的装备信息
					InfoManager.Instance.CurPlayerInfo.RemovePokeEquipment(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, PockComModel.Ins.ChangeEquipOriginItem.CurIndex);
                    PockmonManager.Ins.PR._propAllShowPanel.Show(false);
                }
            });
        });
        BtnEquipChangeSlt.onClick.AddListener(() => {
            // An EquipTag of 0 on the slot's original item marks the slot as empty, so this row's
            // item is equipped directly.
            if (PockComModel.Ins.ChangeEquipOriginItem.CacheInfo.EquipTag == 0) {
                PockmonManager.Ins.RPCGerEquipPokeEquipment(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, PockComModel.Ins.ChangeEquipOriginItem.CurIndex,
                    _cacheInfo.EquipTag, _cacheInfo.Level, (data) => {
                        var resp = data as SprotoType.c2s.general_equip_pokemon_equipment.response;
                        if (resp.result) {
							InfoManager.Instance.CurPlayerInfo.EquipPokeEquipment(_cacheInfo.EquipTag, _cacheInfo.Level, PockComModel.Ins.ChangeEquipOriginItem.CurIndex, PockmonManager.Ins.PR.CurPokeInfo.PokemonTag);
                            PockmonManager.Ins.PR._propAllShowPanel.Show(false);
                        }
                    });
            } else {
                // For an occupied slot, the first click shows the comparison, highlights this row,
                // resets the other rows and switches this row to the confirm button for a second
                // click.
                PockmonManager.Ins.PR._propAllShowPanel.UpdateChangeItemCompare(_cacheInfo);
                PockmonManager.Ins.PR._propAllShowPanel.UpdateItemSltSta(this);
                ChangeBtnClickState(ItemBtnClcikState.kEquipChangeSltSec);
            }
        });
        // The replacement is two chained requests: the equip request is sent only after the
        // removal succeeds, and the local removal is recorded before it goes out. The popup closes
        // on success or failure of either request.
        BtnEquipChangeSure.onClick.AddListener(() => {
            PockmonManager.Ins.RPCGerRemovePoekEquipment(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, PockComModel.Ins.ChangeEquipOriginItem.CurIndex, (data) => {
                SprotoType.c2s.general_remove_pokemon_equipment.response resp1 = data as SprotoType.c2s.general_remove_pokemon_equipment.response;
                if (resp1.result) {
                    InfoManager.Instance.CurPlayerInfo.RemovePokeEquipment(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, PockComModel.Ins.ChangeEquipOriginItem.CurIndex);
                    PockmonManager.Ins.RPCGerEquipPokeEquipment(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, PockComModel.Ins.ChangeEquipOriginItem.CurIndex,
                            _cacheInfo.EquipTag, _cacheInfo.Level, (data1) => {
                                var resp = data1 as SprotoType.c2s.general_equip_pokemon_equipment.response;
                                if (resp.result) {
                                    InfoManager.Instance.CurPlayerInfo.EquipPokeEquipment(_cacheInfo.EquipTag, _cacheInfo.Level, PockComModel.Ins.ChangeEquipOriginItem.CurIndex, PockmonManager.Ins.PR.CurPokeInfo.PokemonTag);
                                    PockmonManager.Ins.PR._propAllShowPanel.Show(false);
                                }
                                else {
                                    PockmonManager.Ins.PR._propAllShowPanel.Show(false);
                                }
                            });
                } else {
                    PockmonManager.Ins.PR._propAllShowPanel.Show(false);
                }
            });
        });
    }
    protected override void RemoveEvent() {
        base.RemoveEvent();
    }
    #endregion
    /// <summary>
    /// The layout is chosen by the flag set through SetUnLoadItem, so that call must come first.
    /// The normal layout needs a non-null info.
    /// </summary>
    public void UpdateItem(PockmonEquipItemInfo info, bool IsUnload) {
        _cacheInfo = info;
        // The highlight is cleared on every refresh; UpdateItemSltSta turns it back on for the
        // chosen row.
        OnSltBGGO.SetActive(false);
        // The unload layout hides the level group and the frame and shows the unload marker. Icon,
        // name and count keep their current values.
        if (_isUnLoadItem) {
            TextLv.transform.parent.gameObject.SetActive(false);
            UnLoadGO.SetActive(true);
            ImageFrame.gameObject.SetActive(false);
        } else {
            ImageFrame.gameObject.SetActive(true);
            TextLv.transform.parent.gameObject.SetActive(true);
            UnLoadGO.SetActive(false);
            ImageItem.sprite = GenericResourceManager.Instance.GetPropIcon(info.EquipTag);
            SysItemConfigData sysData = BaseDataConfig.Instance.GetSysItemConfigDataByID(info.EquipTag);
            // A missing base config entry is logged and both frames are cleared, as in the scan
            // list row.
            if (sysData != null) {
                ImageFrame.sprite = GenericResourceManager.Instance.GetPropFrameIcon((int)sysData.ItemPowerRank);
                ImageFraCorner.sprite = GenericResourceManager.Instance.GetPropFrameCornorIcon((int)sysData.ItemPowerRank);
            } else {
                Debug.LogError("请保证道具配置正确!!! baseDataConfig !!! EquipTag is:" + info.EquipTag);
                ImageFrame.sprite = null;
                ImageFraCorner.sprite = null;
            }
            EquipClientConfigData equipClientInfo = EquipmentClientConfig.Ins.GetEquipClientData(info.EquipTag);
            TextName.text = equipClientInfo == null ? string.Empty : equipClientInfo.EquipName;
            TextLv.text = info.Level.ToString();
            TextCount.text = info.Num.ToString();
        }
    }

    /// <summary>
    /// Resets this row's own ClickCount field; the counter inside ClickLimit is separate and is not
    /// changed here.
    /// </summary>
    public void ResetClickCount() {
        ClickCount = 0;
    }
	public void SetUnLoadItem(bool isUnLoad) {
		this._isUnLoadItem = isUnLoad;
	}
	/// <summary>
	/// Clears the icon, name and count only; the level text and frames keep their values.
	/// </summary>
	public void ResetItemShow() {
		ImageItem.sprite = null;
		TextName.text = string.Empty;
		TextCount.text = string.Empty;
	}

    /// <summary>
    /// A state not listed here leaves all three buttons as they were.
    /// </summary>
    public void ChangeBtnClickState(ItemBtnClcikState state) {
        switch (state) {
            case ItemBtnClcikState.kUnload:
                BtnUnLoad.gameObject.SetActive(true);
                BtnEquipChangeSlt.gameObject.SetActive(false);
                BtnEquipChangeSure.gameObject.SetActive(false);
                break;
            case ItemBtnClcikState.kEquipChageSltFirst:
                BtnUnLoad.gameObject.SetActive(false);
                BtnEquipChangeSlt.gameObject.SetActive(true);
                BtnEquipChangeSure.gameObject.SetActive(false);
                break;
            case ItemBtnClcikState.kEquipChangeSltSec:
                BtnUnLoad.gameObject.SetActive(false);
                BtnEquipChangeSlt.gameObject.SetActive(false);
                BtnEquipChangeSure.gameObject.SetActive(true);
                break;
            case ItemBtnClcikState.kShowUpgratePanel:
                BtnUnLoad.gameObject.SetActive(false);
                BtnEquipChangeSlt.gameObject.SetActive(false);
                BtnEquipChangeSure.gameObject.SetActive(false);
                break;
            case ItemBtnClcikState.kChangeUpgrateItem:
                BtnUnLoad.gameObject.SetActive(false);
                BtnEquipChangeSlt.gameObject.SetActive(false);
                BtnEquipChangeSure.gameObject.SetActive(false);
                break;
        }
    }
}
