/*
 * Runs the equipment upgrade popup. Show reads the equipment info and upgrade type from its
 * arguments, empties both material slots and fills the panel; for bag upgrades it also takes the
 * piece out of the bag and marks it as in upgrade. UpdatePanel derives the level text, the
 * max-level state, the currency cost and whether the upgrade button is enabled, and it reruns
 * whenever the player-info-updated event fires. The upgrade button sends one of two RPCs by type.
 * On success it plays an effect, then after a delay updates local player data, clears the
 * in-upgrade state and the cached info, and hides the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 装备升级弹窗
/// </summary>
public class PopPropUpgratePanel : BasePopupPanel
{
    public Image ImageFrame;
    public Image ImageFramCorner;
    public Image ImageItem;
    public Text TextLv;        //当前强化等级
    public Text TextNameDes;
    public Text TextAtrDes;
    public Text TextNeedProp;
    public Text TextMaxLvDes;
    public Transform NeedSysItemContainer;      //升级需要的材料容器层
    public Text TextGoldCost;
    public Button BtnUpgrate;
    public Button BtnClose;
    public PopPropUpgratePanelItem CacheShowItem1;
    public PopPropUpgratePanelItem CacheShowItem2;

    /// <summary>
    /// Chooses both which RPC the upgrade button sends and whether Show removes the piece from the
    /// bag. Show overwrites it from args[1].
    /// </summary>
    public PropUpgrateType _curUpgrateType;     //升级类型，背包所有道具界面升级，还是宠物装备升级类型

    [Header("Eft")]
    public GameObject UpEftGO;
    public Transform UpEftTrans;

    /// <summary>
    /// Null after the close button or after a successful upgrade; UpdatePanel then returns without
    /// changing anything.
    /// </summary>
    private PockmonEquipItemInfo _cacheinfo;        //缓存当前宠物装备的备份信息，用于更新界面

    /// <summary>
    /// Set by a material slot's button just before it opens the scan panel, and read back through
    /// CurSltItem.
    /// </summary>
    private PopPropUpgratePanelItem _curSltItem;        //代表，当前选中的那个道具，切换材料使用
    public PopPropUpgratePanelItem CurSltItem { get { return _curSltItem; } }

    public PockmonEquipItemInfo Cacheinfo { get { return _cacheinfo; } set { _cacheinfo = value; } }

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnUpgrate.onClick.AddListener(() =>
        {
            // Both material slots must be filled; otherwise the click does nothing. The two
            // EquipTags go into the list in slot order.
            if (CacheShowItem1.CacheInfo == null || CacheShowItem2.CacheInfo == null)
                return;

            List<int> sysItemList = new List<int>();
            sysItemList.Add(CacheShowItem1.CacheInfo.EquipTag);
            sysItemList.Add(CacheShowItem2.CacheInfo.EquipTag);

            // upInfo keeps the reference taken at click time, so the delayed success callbacks
            // still read that info even if _cacheinfo is set to null meanwhile, for example by the
            // close button.
            var upInfo = _cacheinfo;
            switch (_curUpgrateType)
            {
                case PropUpgrateType.FromEquip:
                    // An equipped piece is identified by the current pet's tag plus the slot index
                    // of the piece.
                    PockmonManager.Ins.RPCGerUpgratePokemonEquipment(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, _cacheinfo.Index, sysItemList, (arg) =>
                    {
                        var r = arg as SprotoType.c2s.general_upgrade_pokemon_equipment.response;
                        if (r.result)
                        {
                            // Local data is updated only after the effect's delay, and the two
                            // material infos are read from the slots at that moment.
                            PlayUpEftAni(() =>
                            {
                                PockmonManager.Ins.ResetEquipInUpState();

                                InfoManager.Instance.CurPlayerInfo.UpdatePokeEquipedEquipment(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, upInfo.Index, CacheShowItem1.CacheInfo, CacheShowItem2.CacheInfo);

                                PockmonManager.Ins.PR._propUpgratePanel.Cacheinfo = null;
                                Show(false);
                            });
                            return;
                        }
                        else
                        {
                            // On failure only a tip is shown. The popup, the cached info and the
                            // in-upgrade state all stay as they are.
                            Util.ShowDialogTips(GameMsgManager.GetMsg("common", "common_lvup_false"));
                        }
                    });
                    break;
                case PropUpgrateType.FromAllProp:
                    // A bag piece is identified by its equipment tag and level instead of a pet
                    // slot.
                    PockmonManager.Ins.RPCGerUpgratePokemonBackPakeEquipment(_cacheinfo.EquipTag, _cacheinfo.Level, sysItemList, (arg) =>
                    {
                        var r = arg as SprotoType.c2s.general_upgrade_equipment_item.response;
                        if (r.result)
                        {
                            PlayUpEftAni(() =>
                            {
                                PockmonManager.Ins.ResetEquipInUpState();
                                InfoManager.Instance.CurPlayerInfo.UpdatePokeBagEquipment(upInfo.EquipTag, upInfo.Level, CacheShowItem1.CacheInfo, CacheShowItem2.CacheInfo);
                                PockmonManager.Ins.PR._propUpgratePanel.Cacheinfo = null;
                                Show(false);
                            });
                            return;
                        }
                        else
                        {
                            Util.ShowDialogTips(GameMsgManager.GetMsg("common", "common_lvup_false"));
                        }
                    });
                    break;
            }
        });

        // Closing drops the cached info and resets the in-upgrade state before hiding the popup.
        BtnClose.onClick.AddListener(() =>
        {
            _cacheinfo = null;
            PockmonManager.Ins.ResetEquipInUpState();
            Show(false);
        });


        // Keeps the cost check current when the player's currency changes. RemoveEvent unregisters
        // the same handler.
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnUpdatePlayerInfoSuccess, OnUpdatePalyerInfo);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnUpdatePlayerInfoSuccess, OnUpdatePalyerInfo);
    }

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);

        if (show)
        {
            // A non-PockmonEquipItemInfo args[0] becomes null. With fewer than two arguments, or
            // an args[1] that is not a PropUpgrateType, this line throws.
            _cacheinfo = args[0] as PockmonEquipItemInfo;
            _curUpgrateType = (PropUpgrateType)args[1];

            //清除素材
            CacheShowItem1.ResetItem();
            // The slots are emptied before UpdatePanel, so the upgrade button starts disabled
            // until two materials are picked.
            CacheShowItem2.ResetItem();

            UpdatePanel();

            //缓存暂时脱下的装备备份
            if (_curUpgrateType == PropUpgrateType.FromAllProp)
            {
                // Runs after UpdatePanel, so the first render happens before the piece is
                // subtracted from the bag.
                InfoManager.Instance.CurPlayerInfo.MinusBagEquip(_cacheinfo.EquipTag, _cacheinfo.Level);

                PockmonManager.Ins.AddEquipInUpState(_cacheinfo);
            }
        }
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    public void UpdatePanel()
    {
        if (_cacheinfo == null)
            return;

        ImageItem.sprite = GenericResourceManager.Instance.GetPropIcon(_cacheinfo.EquipTag);
        var data = EquipmentClientConfig.Ins.GetEquipClientData(_cacheinfo.EquipTag);
        var config = BaseDataConfig.Instance.GetSysItemConfigDataByID(_cacheinfo.EquipTag);

        bool isMaxLv = false;       //是否达到最大等级上限

        if (data != null && config != null)
        {
            //最大等级限制
            var l = PockmonManager.Ins.PR.CurLibrayConfig.GetEquipRarityLimit((int)config.ItemPowerRank);

            if (l != 0 && _cacheinfo.Level >= l)
            {
                //到达最大等级
                isMaxLv = true;
                TextNameDes.text = string.Format("{0}:lv{1}", data.EquipName, _cacheinfo.Level);
                TextAtrDes.text = PockmonManager.Ins.GetPokePropDesDou(_cacheinfo, true);
            }
            else
            {
                //显示升级信息
                TextNameDes.text = string.Format("{0}:lv{1}-lv{2}", data.EquipName, _cacheinfo.Level, _cacheinfo.Level + 1);
                TextAtrDes.text = PockmonManager.Ins.GetPokePropDesDou(_cacheinfo, false);
            }

            if (TextLv != null)
            {
                TextLv.text = _cacheinfo.Level.ToString();
            }

            ImageFrame.sprite = GenericResourceManager.Instance.GetPropFrameIcon((int)config.ItemPowerRank);
            ImageFramCorner.sprite = GenericResourceManager.Instance.GetPropFrameCornorIcon((int)config.ItemPowerRank);
        }
        else
        {
            // If either config is missing, the frames are cleared and isMaxLv stays false, so the
            // panel is handled as upgradeable.
            UnityEngine.Debug.LogError("请保证道具配置正确!!! equipClientConfig 和 baseDataConfig !!! EquipTag is:" + _cacheinfo.EquipTag);
            ImageFrame.sprite = null;
            ImageFramCorner.sprite = null;
        }

        TextNeedProp.text = GameMsgManager.GetMsg("pokemon_library", "text_upgrate_equipment", _cacheinfo.Level);

        bool isCostEnough = false;

        try
        {
            // Only the first cost entry counts. ItemTag 2 is checked against Gold and 1 against
            // Copper, and any other tag leaves the owned amount at 0. Example: a cost of 300 with
            // tag 1 and 250 copper is not enough.
            var costList = EquipmentCostConfig.Ins.GetEqupUpCost(_cacheinfo.EquipTag, _cacheinfo.Level);
            TextGoldCost.text = costList.Count > 0 ? costList[0].ItemCount.ToString() : 0.ToString();
            int havaCount = 0;
            if (costList.Count > 0)
            {
                if (costList[0].ItemTag == 2)
                {
                    havaCount = InfoManager.Instance.CurPlayerInfo.Gold;
                }
                else if (costList[0].ItemTag == 1)
                {
                    havaCount = InfoManager.Instance.CurPlayerInfo.Copper;
                }
            }

            // An empty cost list counts as not affordable, and the cost text shows 0.
            var isGoldEnough = costList.Count > 0 ? costList[0].ItemCount <= havaCount : false;

            var isUpMatEnough = CacheShowItem1.CacheInfo != null && CacheShowItem2.CacheInfo != null;

            isCostEnough = isGoldEnough && isUpMatEnough;

            // This value is overwritten below by the final rule, which also takes the level cap
            // into account.
            BtnUpgrate.interactable = isCostEnough;
        }
        catch (Exception)
        {

        }



        // If the cost block threw, isCostEnough is still false here, so the button ends up
        // disabled. The cost row and the max-level row are shown mutually exclusively through
        // their parents.
        TextGoldCost.transform.parent.gameObject.SetActive(!isMaxLv);
        TextMaxLvDes.transform.parent.gameObject.SetActive(isMaxLv);

        // Enabled only with both materials, enough currency and the cap not reached.
        BtnUpgrate.interactable = isCostEnough && !isMaxLv;

        if (isMaxLv)
        {
            string qa = string.Empty;
            // Ranks 1 to 4 get a quality name; any other rank leaves it empty. The cap is looked
            // up again for the message.
            switch ((int)config.ItemPowerRank)
            {
                case 1:
                    qa = GameMsgManager.GetMsg("common", "item_quality_1");
                    break;
                case 2:
                    qa = GameMsgManager.GetMsg("common", "item_quality_2");
                    break;
                case 3:
                    qa = GameMsgManager.GetMsg("common", "item_quality_3");
                    break;
                case 4:
                    qa = GameMsgManager.GetMsg("common", "item_quality_4");
                    break;
            }
            TextMaxLvDes.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_prop_lv_max_desc"), qa, PockmonManager.Ins.PR.CurLibrayConfig.GetEquipRarityLimit((int)config.ItemPowerRank));
        }
    }

    /// <summary>
    /// 设置装备升级类型
    /// </summary>
    /// <param name="type"></param>
    public void SetCurGrateType(PropUpgrateType type)
    {
        _curUpgrateType = type;
    }

    /// <summary>
    /// 播放升级特效
    /// </summary>
    /// <param name="handler"></param>
    private void PlayUpEftAni(Action handler)
    {
        // The effect is parented to UpEftTrans, gets layer settings with sorting order 2 marked as
        // relative and inherited, and shows and hides itself automatically.
        var go = Util.Instantiate(UpEftGO, UpEftTrans);
        var col = Util.GetComponent<UIEffectItem>(go, true);
        var lay = Util.GetComponent<UILayer>(go, true);
        lay.InheritedLayer = true;
        lay.SetSortingOrder = true;
        lay.RelativeSortingOrder = true;
        lay.SortingOrder = 2;
        col.AutoActive = true;
        col.AutoUnActive = true;
        col.ShowEffect();

        // The handler runs 1.5 seconds later on the main thread, regardless of the effect's state;
        // a null handler is skipped.
        Loom.QueueOnMainThreadWithDely(() =>
        {
            if (handler != null)
            {
                handler();
            }
        }, 1.5f);
    }

    /// <summary>
    /// 设置，当前选中的，进行切换的定制化
    /// </summary>
    /// <param name="item"></param>
    public void SetCurSltChagneItem(PopPropUpgratePanelItem item)
    {
        _curSltItem = item;
    }

    /// <summary>
    /// Event handler that just refreshes the panel; its return value is null.
    /// </summary>
    object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        UpdatePanel();
        return null;
    }
}
