/*
 * Drives the Pokemon training panel: it shows the gold and material cost of the next strength
 * level, sends the upgrade request to the server and, when a success response arrives, plays an
 * effect whose before-finish event updates the local gold, material and strength. The node objects
 * found under ObjPrefTrans are cached at InitUI. Each node gets the strength data for its slot,
 * and UpdatePointStates colours the nodes red or green and marks one with a check image.
 * Refreshing the panel or selecting a node rebuilds the bonus text list from a reusable pool of
 * text items. The panel refreshes whenever it is shown and on every Att_Change event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宝可梦训练
/// </summary>
public class PockmonStrenthPanel : BaseUI
{
    [Header("觉醒描述项")]
    public GameObject StrenTextItemPref;//练度加成描述预制件
    /// <summary>
    /// Parent that the pooled text items are created under; its layout is force-rebuilt after each
    /// text update.
    /// </summary>
    public Transform TextItemLayout;

    [Space(10)]
    public Text TextGoldCost;//金币消耗
    public Text TextGoldCost2;//金币消耗
    public Text TextSliderNum;//练度备件消耗
    public Text TextStrLv;
    public Slider SliderItem;//练度备件滑动条

    public Button BtnStrength;//训练按钮
    public GameObject StrengthGroup;

    [Space(10)]
    [Header("BeforeAwakeObjs")]
    public GameObject ObjPref;//滑动条游戏对象
    public Transform ObjPrefTrans;//滑动条管理
    public int ObjPrfCOunt = 6;

    [Space(10)]
    public GameObject UnLockSysGO;
    public Text TextUnlockLv;

    //Max Strenth
    public GameObject MaxStrenGO;
    public Button BtnGOAwake;//跳转到觉醒界面的按钮
    /// <summary>
    /// Shown only when strength is exactly 30, in the last branch of UpdatePointStates.
    /// </summary>
    public GameObject HasMaxStrenthGO;
    //Max Strenth

    public Text TextSliDes;

    public DYScrollRect curScro;
    public Image ImageAnoCost; //练度材料图标
    public Image ImageAnoCost2; //练度材料图标
    [Header("特效")]
    public GameObject BtnEftGO;
    public GameObject StrenEftGO; //升练度特效
    /// <summary>
    /// Anchors for the upgrade effect, indexed by GetPointTransIndex, which returns 0 to 4, so at
    /// least five entries are needed.
    /// </summary>
    public GameObject[] StrenEftGOs;//特效锚点;

    //缓存显示的描述项目
    private List<PockmStrenTextItem> _cacheTextItem = new List<PockmStrenTextItem>();

    /// <summary>
    /// Set to the node for the current strength by UpdateStrenthPanel, and replaced by
    /// OnSliderItemSlt when a node is selected.
    /// </summary>
    public GameObject CurSltItem { get; private set; }//当前的滑动条未知游戏对象

    /// <summary>
    /// Filled by InitSliderObjs in hierarchy order; a node's list position is also the index passed
    /// to its SetIndex.
    /// </summary>
    private List<PockmonStrenthItem> _cacheObjs;//缓存的滑动条游戏对象
    /// <summary>
    /// Cost of going from the current strength to the next level. It is refreshed by
    /// UpdateStrenthPanel and read by the training button handler, and it is null when the config
    /// has no entry for that level.
    /// </summary>
    private PokemonStrenCostInfo costInfo;

    private int _cacheTransIndex = -1;//滑动条位置未知缓存
    private int _needGoAwakeDes;

    /// <summary>
    /// Builds the node cache once at init, so later refreshes can index _cacheObjs directly.
    /// </summary>
    protected override void InitUI()
    {
        base.InitUI();
        InitSliderObjs();
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        //训练按钮
        BtnStrength.onClick.AddListener(delegate ()
        {
            // With no selected Pokemon there is nothing to upgrade, so the click is ignored.
            if (PockmonManager.Ins.PR.CurPokeInfo == null)
            {
                return;
            }
            //金钱不足
            if (costInfo != null)
            {
                bool error = false;
                error = InfoManager.Instance.CurPlayerInfo.Gold < costInfo.GetIconCost().ItemCount;
                if (!error)
                {
                    PlayerItemInfo pitem = InfoManager.Instance.GetPlayerItemByTag(costInfo.GetAnotherCost().ItemTag);

                    // Material is only checked when gold suffices, and a missing item record
                    // counts as not enough; e.g. owning no record of an item when 3 are needed
                    // shows the failure tip.
                    error = true;
                    if (pitem != null)
                    {
                        error = pitem.ItemNum < costInfo.GetAnotherCost().ItemCount;
                    }

                }
                if (error)
                {//金币或练度材料不足
                    Util.ShowDialogTips(GameMsgManager.GetMsg("pokemon_library", "text_failure_general"));//创建不足提示对话框
                    return;
                }
            }
            // CheckCanStrengh always returns true, so the gold and material check above is the
            // only client-side gate before the request.
            if (CheckCanStrengh())
            {//提升训练
                // The request carries only the Pokemon tag; nothing happens when the response's
                // result is false.
                PockmonManager.Ins.RPCGenerUpgradePokemonStrength(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, delegate (Sproto.SprotoTypeBase arg)
                {
                    SprotoType.c2s.general_upgrade_pokemon_strength.response rsp = arg as SprotoType.c2s.general_upgrade_pokemon_strength.response;
                    // The effect slot is computed from the strength before AddPokeStrenth runs, so
                    // the effect plays at the current level's node. The local gold, material and
                    // strength changes wait until the effect's before-finish event fires, not
                    // until the response arrives.
                    if (rsp.result)
                    {//成功
                     //训练等级加一，播放特效，更改显示UI
                        this.CreateStenthEft(GetPointTransIndex(PockmonManager.Ins.PR.CurPokeInfo.PokemonStrenth), () =>
                        {
                            InfoManager.Instance.CurPlayerInfo.SetGold(costInfo.GetIconCost().ItemCount, false);
                            InfoManager.Instance.CurPlayerInfo.SetPlayerItem(costInfo.GetAnotherCost().ItemTag, costInfo.GetAnotherCost().ItemCount, false);//扣除材料
                            InfoManager.Instance.CurPlayerInfo.AddPokeStrenth(PockmonManager.Ins.CurSltPokeInfo().PokemonTag);
                        });
                    }
                });
            }
        });
        // Switches the parent panel to the awakening tab by turning off every other tab toggle and
        // turning on TglPokeAwake, then passes layout index 3.
        BtnGOAwake.onClick.AddListener(delegate ()
        {
            PockmonManager.Ins.PR.TglCardUpdate.isOn = false;
            PockmonManager.Ins.PR.TglPokeStrengh.isOn = false;
            PockmonManager.Ins.PR.TglPokeStuff.isOn = false;
            PockmonManager.Ins.PR.TglPokeAwake.isOn = true;
            PockmonManager.Ins.PR.TglPokeEvolve.isOn = false;
            PockmonManager.Ins.PR.LayoutGOActive(3);
        });

        // Each Att_Change event re-runs the whole panel refresh; the matching removal is in
        // RemoveEvent.
        EventDispatcher.Instance.RegistEvent((int)EGameEvent.Att_Change, OnUpdatePalyerInfo);
    }
    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent((int)EGameEvent.Att_Change, OnUpdatePalyerInfo);
    }
    public override void Show(bool show)
    {
        base.Show(show);
        // Only showing triggers a refresh; hiding leaves the last state in place.
        if (show)
        {
            UpdateStrenthPanel();
        }
    }

    /// <summary>
    /// Refreshes the panel for PR.CurPokeInfo in this order: unlock notice, cost texts and slider,
    /// button state, node data, bonus texts for the current node, then node colours. Node data must
    /// be assigned before UpdateTextObjs and UpdatePointStates read CurStrenVal.
    /// </summary>
    public void UpdateStrenthPanel()
    {
        ResetAllSliItem();
        PokemonInfo info = PockmonManager.Ins.PR.CurPokeInfo;
        int vLv = PockmonManager.Ins.PR.PokeClientData.StrenSysUnlockLv;
        // The unlock notice is shown while the level is below StrenSysUnlockLv; the rest of the
        // panel still refreshes either way.
        bool isUnlockSys = info.PokeLevel >= vLv;
        UnLockSysGO.SetActive(!isUnlockSys);
        TextUnlockLv.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_unlock_strength"), vLv);

        bool isCostEnough = false;
        // Cost is looked up for strength + 1, the level the next upgrade would reach; e.g. at
        // strength 7 the entry for level 8 is used.
        costInfo = PokemonStrenthCostConfig.Ins.GetPokeStrenCostInfo(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, PockmonManager.Ins.PR.CurPokeInfo.PokemonStrenth + 1);
        if (costInfo != null)
        {
            TextGoldCost.text = string.Format("{0}/{1}", InfoManager.Instance.CurPlayerInfo.Gold, costInfo.GetIconCost().ItemCount);
            TextGoldCost2.text = string.Format("{0}/{1}", InfoManager.Instance.CurPlayerInfo.Gold, costInfo.GetIconCost().ItemCount);
            if (ImageAnoCost)
            {
                // Both cost images take the icon of the material cost entry.
                ImageAnoCost.sprite = GenericResourceManager.Instance.GetSysItemIcon(costInfo.GetAnotherCost().ItemTag); //练度材料
            }

            if (ImageAnoCost2)
            {
                ImageAnoCost2.sprite = GenericResourceManager.Instance.GetSysItemIcon(costInfo.GetAnotherCost().ItemTag); //练度材料
            }

            PlayerItemInfo p = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(costInfo.GetAnotherCost().ItemTag);
            int playItemCount = (p == null ? 0 : p.ItemNum);
            TextSliderNum.text = string.Format("{0}/{1}", playItemCount, costInfo.GetAnotherCost().ItemCount);
            // The slider fills by owned over needed material, and the 1f forces float division;
            // e.g. 3 owned of 6 needed gives 0.5, while owning more than needed gives a value the
            // slider clamps to its maximum.
            SliderItem.value = 1f * playItemCount / costInfo.GetAnotherCost().ItemCount;

            if (TextStrLv)
            {
                TextStrLv.text = info.PokemonStrenth.ToString();
            }
            // True only when both gold and material reach their cost. With a null costInfo it
            // stays false, so the button and its effect are turned off.
            isCostEnough = !(InfoManager.Instance.CurPlayerInfo.Gold < costInfo.GetIconCost().ItemCount || playItemCount < costInfo.GetAnotherCost().ItemCount);
        }

        BtnStrength.interactable = isCostEnough;
        BtnEftGO.SetActive(isCostEnough);

        // One strength data entry is assigned to each node by list position, so this list must not
        // have more entries than _cacheObjs.
        List<PokemonConfigData.StrengParValue> vValues = PockmonManager.Ins.PR.PokeDataConfig.GetStrenthDatas(PockmonManager.Ins.PR.CurPokeInfo.PokemonStrenth);

        for (int i = 0; i < vValues.Count; i++)
        {
            _cacheObjs[i].SetStrenParVal(vValues[i]);
        }

        //更新滑动条
        CurSltItem = (_cacheObjs[GetPointTransIndex(info.PokemonStrenth)]).gameObject;
        // Slot comes from GetPointTransIndex; e.g. strength 7 selects node 1.
        _cacheTransIndex = GetPointTransIndex(info.PokemonStrenth);
        UpdateTextObjs(CurSltItem.GetComponent<PockmonStrenthItem>().CurStrenVal);
        var Trans = TextItemLayout as RectTransform;
        // The layout rebuild is queued through Loom's main-thread queue rather than run inline,
        // after the text items for the current node have been updated.
        Loom.QueueOnMainThread(() =>
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(Trans);
        });

        //更新滑动条状态显示
        UpdatePointStates();
    }

    //获取节点位置标
    private int GetPointTransIndex(int stenth)
    {
        // Maps a strength to a node slot from 0 to 4 in a five-node cycle. 0 and negative values
        // give 0, and 1 to 5 give strength - 1. Higher values use strength % 5 - 1, with multiples
        // of 5 going to 4; e.g. 7 gives 1, 10 gives 4 and 13 gives 2.
        int curTransIndex = 0;
        int curStren = stenth;
        if (curStren > 0)
        {
            if (curStren <= 5)
            {
                curTransIndex = curStren - 1;
            }
            else if (curStren > 5)
            {
                if (curStren % 5 == 0)
                {
                    curTransIndex = 4;
                }
                else
                {
                    curTransIndex = curStren % 5 - 1;
                }
            }
        }
        return curTransIndex;
    }

    //创建升级特效
    private void CreateStenthEft(int index, Action handler)
    {
        // The effect is parented to the anchor for the given slot, so index must lie within
        // StrenEftGOs.
        var go = Util.Instantiate(StrenEftGO, StrenEftGOs[index].transform);
        UILayer uiLayer = Util.GetComponent<UILayer>(go, true);
        uiLayer.InheritedLayer = true;
        uiLayer.SetSortingOrder = true;
        uiLayer.RelativeSortingOrder = true;
        UIEffectItem item = Util.GetComponent<UIEffectItem>(go, true);
        // The effect activates itself and deactivates when done; a null handler just plays the
        // effect with no state change.
        item.AutoActive = true;
        item.AutoUnActive = true;
        item.ShowEffect();
        item.BeforeFinsihEventTriggerTime = 0.1f;
        // The listener is added after ShowEffect is called; it runs the handler through
        // BeforeFinsihEvent, whose trigger time is set to 0.1 above.
        item.BeforeFinsihEvent.AddListener((EffectElement arg) =>
        {
            if (handler != null)
            {
                handler();
            }
        });
    }

    #region UpdateUI
    //初始化滑动条游戏对象
    void InitSliderObjs()
    {
        // The parameterless GetComponentsInChildren finds only active PockmonStrenthItem
        // components under ObjPrefTrans, in hierarchy order.
        var items = ObjPrefTrans.GetComponentsInChildren<PockmonStrenthItem>();
        _cacheObjs = new List<PockmonStrenthItem>();
        for (int i = 0; i < items.Length; i++)
        {
            _cacheObjs.Add(items[i]);
            (_cacheObjs[i] as PockmonStrenthItem).SetIndex(i);
        }
    }

    //训练按钮状态判定
    private bool CheckCanStrengh()
    {
        return true;
    }

    //更新节点状态
    public void UpdatePointStates()
    {
        //重置
        for (int i = 0; i < _cacheObjs.Count; i++)
        {
            // Every node starts with no colour and no check. The max-strength and go-to-awake
            // objects start hidden with the training group visible, so each branch below only
            // turns on what it needs.
            _cacheObjs[i].RedGO.SetActive(false);
            _cacheObjs[i].GreenGO.SetActive(false);
            _cacheObjs[i].CheckImageGO.SetActive(false);
        }

        MaxStrenGO.SetActive(false);
        StrengthGroup.SetActive(true);
        HasMaxStrenthGO.SetActive(false);

        PokemonInfo curInfo = PockmonManager.Ins.PR.CurPokeInfo;
        int stren = curInfo.PokemonStrenth;
        // At strength 0 every node is red and the check sits on node 0.
        if (stren == 0)
        {
            //红
            for (int i = 0; i < _cacheObjs.Count; i++)
            {
                _cacheObjs[i].RedGO.SetActive(true);
                _cacheObjs[i].GreenGO.SetActive(false);
                if (i == 0)
                    _cacheObjs[i].CheckImageGO.SetActive(true);
                else
                    _cacheObjs[i].CheckImageGO.SetActive(false);
            }
        }
        else if (stren > 0 && stren <= 29)
        {
            // At multiples of 5 below 30, the next level needs awakening: reqStren is strength /
            // 5, so e.g. strength 10 needs awakening 2.
            if (stren % 5 == 0)
            {
                //达到5的倍数等级时,    等级经验条亮绿,训练经验条亮绿,      按钮提示需要觉醒
                int reqStren = curInfo.PokemonStrenth / 5;//需要的觉醒
                                                          //如果觉醒能够满足训练
                if (curInfo.PokeAwake < reqStren)
                {
                    // If awakening is short, all nodes go green and the training group is swapped
                    // for MaxStrenGO, which holds the go-to-awake button; otherwise a new red
                    // cycle starts with the check on node 0.
                    for (int i = 0; i < _cacheObjs.Count; i++)
                    {
                        _cacheObjs[i].RedGO.SetActive(false);
                        _cacheObjs[i].GreenGO.SetActive(true);
                        _cacheObjs[i].CheckImageGO.SetActive(false);
                    }
                    MaxStrenGO.SetActive(true);
                    StrengthGroup.SetActive(false);
                }
                else
                {
                    //红
                    for (int i = 0; i < _cacheObjs.Count; i++)
                    {
                        _cacheObjs[i].RedGO.SetActive(true);
                        _cacheObjs[i].GreenGO.SetActive(false);
                        if (i == 0)
                            _cacheObjs[i].CheckImageGO.SetActive(true);
                        else
                            _cacheObjs[i].CheckImageGO.SetActive(false);
                    }
                }
            }
            else
            {
                //绿灯开启
                for (int i = 0; i < _cacheObjs.Count; i++)
                {
                    // A node stays red while its configured Strength is above the current one and
                    // turns green once reached; e.g. at strength 7 a node set to 8 is red and a
                    // node set to 6 is green.
                    bool flg = stren < _cacheObjs[i].CurStrenVal.Strength;
                    _cacheObjs[i].RedGO.SetActive(flg);
                    _cacheObjs[i].GreenGO.SetActive(!flg);
                    int fag = GetPointTransIndex(stren);
                    int index = 0;
                    // For strengths that are not multiples of 5, GetPointTransIndex returns 0 to
                    // 3, so the check moves to the following node; e.g. strength 7 gives slot 1
                    // and checks node 2.
                    if (fag >= 0 && fag <= 3)
                    {
                        index = fag + 1;
                    }
                    else
                    {
                        index = 0;
                    }
                    (_cacheObjs[index].CheckImageGO).SetActive(true);
                }
            }

        }
        else if (stren > 29 && stren <= 30)
        {
            // Strength 30 shows all nodes green and HasMaxStrenthGO; values above 30 match no
            // branch and keep the reset state from the top.
            for (int i = 0; i < _cacheObjs.Count; i++)
            {
                _cacheObjs[i].RedGO.SetActive(false);
                _cacheObjs[i].GreenGO.SetActive(true);
                _cacheObjs[i].CheckImageGO.SetActive(false);
            }
            HasMaxStrenthGO.SetActive(true);
        }
    }

    //更新加成描述项
    public void UpdateTextObjs(PokemonConfigData.StrengParValue info)
    {
        // Collects one value-and-label pair per non-zero bonus in a fixed order: life, damage,
        // damage modify, extra damage, per-status, sputtering, random max, random min, armor,
        // heal, heal modify, recover, cost modify, max HP and kill HP.
        List<StrIntObj> valule = new List<StrIntObj>();
        PokemonConfigData config = PockmonManager.Ins.PR.PokeDataConfig;
        //生命
        StrIntObj strenHp = null;
        // Life is looked up by the node's strength and listed only when positive.
        int life = config.GetStrenthHpData(info.Strength);
        if (life > 0)
        {
            strenHp = new StrIntObj(life, PockmonManager.Ins.lifeText);
            valule.Add(strenHp);
        }
        for (int i = 0; i < info.CurValue.DmgListValues.Count; i++)
        {
            // Entries whose type is 0 or less are skipped; types 1 to 8 pick their label, and any
            // other positive type keeps an empty label.
            if (info.CurValue.DmgListValues[i].dmgType > 0)
            {
                string strj = string.Empty;
                switch (info.CurValue.DmgListValues[i].dmgType)
                {
                    case 1:
                        {
                            strj = PockmonManager.Ins.dmgText_1;
                        }
                        break;
                    case 2:
                        {
                            strj = PockmonManager.Ins.dmgText_2;
                        }
                        break;
                    case 3:
                        {
                            strj = PockmonManager.Ins.dmgText_3;
                        }
                        break;
                    case 4:
                        {
                            strj = PockmonManager.Ins.dmgText_4;
                        }
                        break;
                    case 5:
                        {
                            strj = PockmonManager.Ins.dmgText_5;
                        }
                        break;
                    case 6:
                        {
                            strj = PockmonManager.Ins.dmgText_6;
                        }
                        break;
                    case 7:
                        {
                            strj = PockmonManager.Ins.dmgText_7;
                        }
                        break;
                    case 8:
                        {
                            strj = PockmonManager.Ins.dmgText_8;
                        }
                        break;
                }
                strenHp = new StrIntObj(config.GetDmgByType(info.CurValue, info.CurValue.DmgListValues[i].dmgType), strj);
                valule.Add(strenHp);
            }

        }
        for (int i = 0; i < info.CurValue.DmgModifyValus.Count; i++)
        {
            if (info.CurValue.DmgModifyValus[i].dmgType > 0)
            {
                // The switch reads the modify entry's own type; only type 1 adds a line.
                switch (info.CurValue.DmgModifyValus[i].dmgType)
                {
                    case 1:
                        {
                            // Positive modify values use the add label, negative ones are shown as
                            // their absolute value with the reduce label, and zero adds nothing;
                            // e.g. -5 is shown as 5 with dmgModifyText_redu.
                            if (config.GetDmgModifyByType(info.CurValue, info.CurValue.DmgModifyValus[i].dmgType) > 0)
                            {
                                strenHp = new StrIntObj(config.GetDmgModifyByType(info.CurValue, info.CurValue.DmgModifyValus[i].dmgType), PockmonManager.Ins.dmgModifyText_add);
                                valule.Add(strenHp);
                            }
                            else if (config.GetDmgModifyByType(info.CurValue, info.CurValue.DmgModifyValus[i].dmgType) < 0)
                            {
                                strenHp = new StrIntObj(-config.GetDmgModifyByType(info.CurValue, info.CurValue.DmgModifyValus[i].dmgType), PockmonManager.Ins.dmgModifyText_redu);
                                valule.Add(strenHp);
                            }
                        }
                        break;
                    case 2:
                        {

                        }
                        break;
                    case 3:
                        { }
                        break;
                    case 4:
                        { }
                        break;
                    case 5:
                        { }
                        break;
                    case 6:
                        { }
                        break;
                    case 7:
                        { }
                        break;
                    case 8:
                        { }
                        break;
                }
            }

        }

        for (int i = 0; i < info.CurValue.ExDmgListValues.Count; i++)
        {
            if (info.CurValue.ExDmgListValues[i].dmgType > 0)
            {
                // Every extra damage entry uses the same label, whatever its type.
                strenHp = new StrIntObj(config.GetExDmgByType(info.CurValue, info.CurValue.ExDmgListValues[i].dmgType), PockmonManager.Ins.dmgExtText_1);
                valule.Add(strenHp);
            }
        }
        for (int i = 0; i < info.CurValue.DmgModifyPerStatueValus.Count; i++)
        {
            if (info.CurValue.DmgModifyPerStatueValus[i].dmgType > 0)
            {
                strenHp = new StrIntObj(config.GetPerSatausByType(info.CurValue, info.CurValue.DmgModifyPerStatueValus[i].dmgType), PockmonManager.Ins.dmgPerStrusText_1);
                valule.Add(strenHp);
            }
        }
        for (int i = 0; i < info.CurValue.SputteringDmgListValus.Count; i++)
        {
            if (info.CurValue.SputteringDmgListValus[i].dmgType > 0)
            {
                string strj = string.Empty;
                // The label is chosen from the sputtering entry's own type; only type 1 has a label,
                // other types get an empty label.
                switch (info.CurValue.SputteringDmgListValus[i].dmgType)
                {
                    case 1:
                        {
                            strj = PockmonManager.Ins.sputdmgText_1;
                        }
                        break;
                    case 2:
                        {

                        }
                        break;
                    case 3:
                        { }
                        break;
                    case 4:
                        { }
                        break;
                    case 5:
                        { }
                        break;
                    case 6:
                        { }
                        break;
                    case 7:
                        { }
                        break;
                    case 8:
                        { }
                        break;
                }
                // Sputtering entries of any positive type are listed even when their label stays
                // empty.
                strenHp = new StrIntObj(config.GetSputDmgByType(info.CurValue, info.CurValue.SputteringDmgListValus[i].dmgType), strj);
                valule.Add(strenHp);
            }
        }
        for (int i = 0; i < info.CurValue.RandomDmgMaxValus.Count; i++)
        {
            if (info.CurValue.RandomDmgMaxValus[i].dmgType > 0)
            {
                strenHp = new StrIntObj(config.GetMaxDmgByType(info.CurValue, info.CurValue.RandomDmgMaxValus[i].dmgType), PockmonManager.Ins.randomDmgMax_1);
                valule.Add(strenHp);
            }
        }
        for (int i = 0; i < info.CurValue.RankdomDmgMinValus.Count; i++)
        {
            if (info.CurValue.RankdomDmgMinValus[i].dmgType > 0)
            {
                strenHp = new StrIntObj(config.GetMinDmgByType(info.CurValue, info.CurValue.RankdomDmgMinValus[i].dmgType), PockmonManager.Ins.randomDmgMin_1);
                valule.Add(strenHp);
            }
        }
        // Armor, heal modify and cost modify follow the same sign rule: positive uses the add
        // label, negative is negated and uses the reduce label, and zero is left out.
        if (info.CurValue.ArmorMidify > 0)
        {
            strenHp = new StrIntObj(info.CurValue.ArmorMidify, PockmonManager.Ins.armorModify_add);
            valule.Add(strenHp);
        }
        else if (info.CurValue.ArmorMidify < 0)
        {
            strenHp = new StrIntObj(-info.CurValue.ArmorMidify, PockmonManager.Ins.armorModify_redu);
            valule.Add(strenHp);
        }
        // Heal, recover, max HP and kill HP are listed only when positive.
        if (info.CurValue.Heal > 0)
        {
            strenHp = new StrIntObj(info.CurValue.Heal, PockmonManager.Ins.healText);
            valule.Add(strenHp);
        }
        if (info.CurValue.HealModify > 0)
        {
            strenHp = new StrIntObj(info.CurValue.HealModify, PockmonManager.Ins.healModify_ad);
            valule.Add(strenHp);
        }
        else if (info.CurValue.HealModify < 0)
        {
            strenHp = new StrIntObj(-info.CurValue.HealModify, PockmonManager.Ins.healModify_redu);
            valule.Add(strenHp);
        }
        if (info.CurValue.Recover > 0)
        {
            strenHp = new StrIntObj(info.CurValue.Recover, PockmonManager.Ins.recovText);
            valule.Add(strenHp);
        }
        if (info.CurValue.CostModify > 0)
        {
            strenHp = new StrIntObj(info.CurValue.CostModify, PockmonManager.Ins.costModifyText_add);
            valule.Add(strenHp);
        }
        else if (info.CurValue.CostModify < 0)
        {
            strenHp = new StrIntObj(-info.CurValue.CostModify, PockmonManager.Ins.costModifyText_reduce);
            valule.Add(strenHp);
        }
        if (info.CurValue.MaxHpmodify > 0)
        {
            strenHp = new StrIntObj(info.CurValue.MaxHpmodify, PockmonManager.Ins.maxHpText);
            valule.Add(strenHp);
        }
        if (info.CurValue.KillHp > 0)
        {
            strenHp = new StrIntObj(info.CurValue.KillHp, PockmonManager.Ins.killupText);
            valule.Add(strenHp);
        }
        //已有对象数量
        int cacheCount = _cacheTextItem.Count;
        //构建对象数量
        int curCound = valule.Count;

        // The pool only grows: missing items are created under TextItemLayout and kept in
        // _cacheTextItem, while surplus ones are hidden, not destroyed. E.g. 3 cached and 5 needed
        // creates 2, and a later call needing 2 hides items 2 to 4.
        int maxCount = Mathf.Max(cacheCount, curCound);

        for (int i = 0; i < maxCount; i++)
        {
            PockmStrenTextItem item;
            if (i < cacheCount)
            {
                item = _cacheTextItem[i];
            }
            else
            {
                item = UIManager.Instance.CreateUI<PockmStrenTextItem>(StrenTextItemPref, TextItemLayout);
                _cacheTextItem.Add(item);
            }
            if (i < curCound)
            {
                // The item is filled before it is activated.
                item.UpdateItem(valule[i]);
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    //选中滑动条时监听
    public void OnSliderItemSlt(PockmonStrenthItem item)
    {
        // Shows the selected node's bonuses instead of the current level's. It changes neither the
        // node colours nor _cacheTransIndex.
        CurSltItem = (item).gameObject;
        //展示滑动条对应数据
        UpdateTextObjs(CurSltItem.GetComponent<PockmonStrenthItem>().CurStrenVal);
        var Trans = TextItemLayout as RectTransform;
        Loom.QueueOnMainThread(() =>
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(Trans);
        });
    }

    //重设滑动条细节描述
    public void ResetAllSliItem()
    {
        // Builds the node cache on demand when this runs before InitUI has filled it.
        if (_cacheObjs == null)
        {
            this.InitSliderObjs();
        }
        // Hides the parent object of each node's detail text.
        for (int i = 0; i < _cacheObjs.Count; i++)
        {
            (_cacheObjs[i].TextDetailShow.transform.parent.gameObject).SetActive(false);
        }
    }

    #endregion UpdateUI

    /// <summary>
    /// Handler for Att_Change: the message and args are ignored and the whole panel is rebuilt, so
    /// PR.CurPokeInfo must be set, because UpdateStrenthPanel reads it directly.
    /// </summary>
    private object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        UpdateStrenthPanel();
        return null;
    }
}
