/*
 * Displays one pet prop slot and routes its three buttons to the upgrade popup, a max-level tip
 * and the replacement picker. The owning panel must call SetPosIndex and SetHasEquiped before
 * UpdateItemShow. UpdateItemShow branches on the stored equipped flag, not on the info it is
 * given. An equipped slot shows icon, name, description and level, and it swaps the upgrade button
 * for the max-level button once the level reaches the rarity cap. An empty slot is cleared, with
 * the upgrade button visible but disabled.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary> 宠物道具单个 </summary>
public class PockmonPropItem : BaseUI
{
    public Image ImageProp; //Icon
    public Text TextName;   //装备名字
    public Text TextLv;     //装备等级
    public Text TextDes;    //装备描述
    public Text TextLockDes;//解锁描述

    [Space(5f)]
    public Button BtnUpgrate;//升级按钮
    [Space(5f)]
    public Button BtnMaxLv;  //满级按钮
    public Button BtnChange; //替换按钮

    /// <summary>
    /// Holds the last info passed to UpdateItemShow. The upgrade click reads it when clicked, so it
    /// always reflects the most recent refresh.
    /// </summary>
    private PockmonEquipItemInfo _cacheInfo;
    public PockmonEquipItemInfo CacheInfo
    {
        get
        {
            return this._cacheInfo;
        }
    }
    private int _curIndex;
    public int CurIndex
    {
        get
        {
            return this._curIndex;
        }
    }
    private bool _hasEquiped;
    public bool HasEquiped
    {
        get
        {
            return this._hasEquiped;
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        if (this.BtnUpgrate != null)
        {
            this.BtnUpgrate.onClick.AddListener(() => {
                // Tag 0 marks an empty slot, and this guard stops the popup from opening for such
                // a slot.
                if (this._cacheInfo.EquipTag == 0) return;
                UIManager.Instance.ShowUI<PopPropUpgratePanel>(true, this._cacheInfo, 1);
            });
        }

        if (this.BtnMaxLv != null)
        {
            this.BtnMaxLv.onClick.AddListener(() => {
                Util.ShowDialogTips(GameMsgManager.GetMsg("pokemon_library", "text_prop_lv_max"));
            });
        }
        if (this.BtnChange != null)
        {
            this.BtnChange.onClick.AddListener(() => {
                // Records this slot on the shared model as the one being replaced before the
                // picker is shown.
                PockComModel.Ins.ChangeEquipOriginItem = this;
                UIManager.Instance.ShowUI<PopAllPropShowPanel>(true, 1);
            });
        }
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    public void UpdateItemShow(PockmonEquipItemInfo info)
    {
        this._cacheInfo = info;
        if (this._hasEquiped)
        {
            this.ImageProp.gameObject.SetActive(true);
            this.ImageProp.sprite = GenericResourceManager.Instance.GetPropIcon(info.EquipTag);
            EquipClientConfigData clientData = EquipmentClientConfig.Ins.GetEquipClientData(info.EquipTag);
            SysItemConfigData itemConfigData = BaseDataConfig.Instance.GetSysItemConfigDataByID(info.EquipTag);
            this.TextName.text = (clientData == null) ? string.Empty : clientData.EquipName;
            this.TextDes.text = (clientData == null) ? string.Empty : PockmonManager.Ins.GetPokePropDes(info);
         
            this.TextLv.text = info.Level.ToString();

            // Buttons are reset to the upgrade state first. A reused item that was at max level
            // therefore shows the upgrade button again when its new level is below the cap.
            this.BtnUpgrate.gameObject.SetActive(true);
            this.BtnUpgrate.interactable = true;
            this.BtnMaxLv.gameObject.SetActive(false);

            if (itemConfigData != null)
            {
                int maxLv = PockmonManager.Ins.PR.CurLibrayConfig.GetEquipRarityLimit((int)itemConfigData.ItemPowerRank);
                // A cap of 0 turns off the max-level switch. Example: with cap 10, level 10 hides
                // upgrade and shows max, while level 9 keeps upgrade. Without item config the cap
                // is not checked at all.
                if (maxLv != 0 && info.Level >= maxLv)
                {
                    this.BtnUpgrate.gameObject.SetActive(false);
                    this.BtnMaxLv.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            this.ResetItemShow();
        }
    }


    public void ResetItemShow()
    {
        this.ImageProp.gameObject.SetActive(false);
        this.ImageProp.sprite = null;
        this.TextName.text = string.Empty;
        this.TextDes.text = string.Empty;
        this.TextLv.text = string.Empty;

        // Unlike the equipped case, the upgrade button stays visible here but cannot be clicked.
        this.BtnUpgrate.gameObject.SetActive(true);
        this.BtnUpgrate.interactable = false;
        this.BtnMaxLv.gameObject.SetActive(false);
    }


    public void SetPosIndex(int posIndex)
    {
        this._curIndex = posIndex;
    }
    public void SetHasEquiped(bool hasEquiped)
    {
        this._hasEquiped = hasEquiped;
    }
}
