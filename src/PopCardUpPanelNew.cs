/*
 * Runs the upgrade popup for one skill card. Show takes a PokemonSkillInfo in args[0] and
 * UpdatePanel rebuilds the view from it: the avatar, the description items, the cost items, and
 * which operation block is active (locked, normal, special, max level, player level limit or
 * break). The upgrade and break buttons check copper and one other item against the cost config,
 * then send an RPC. On success they play effects and, after a short delay, pass the costs and the
 * level change to the current player info. A kUpdatePlayerInfo event re-runs UpdatePanel with the
 * cached card, and a force-close event hides the panel. The three item lists reuse pooled
 * instances between cards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 卡牌升级面板
/// </summary>
public class PopCardUpPanelNew : BaseUI
{
    /// <summary>
    /// 精灵US等比图
    /// </summary>
    public Transform AvaCardTrans;

    /// <summary>
    /// 卡片等级文本
    /// </summary>
    public Text TextCardLv;

    /// <summary>
    /// 消耗文本描述
    /// </summary>
    public Text TextCostDes;

    /// <summary>
    /// 图标模式块
    /// </summary>
    [Header("图标描述块")]
    public GameObject SkillDesItemPref;
    public Transform SkillDesLayout;
    /// <summary>
    /// Read-only view of the card being shown. UpdatePanel sets it only for non-null input, so it
    /// keeps the last card after the panel is hidden.
    /// </summary>
    public PokemonSkillInfo SkillInfo { get { return _skillInfo; } }
    private PokemonSkillInfo _skillInfo;

    public PokeLibrayConfig CurLibConfig;

    /// <summary>
    /// 普通描述块，到文字描述块
    /// </summary>
    public Button BtnToText;

    
    /// <summary>
    /// 文字块
    /// </summary>
    [Header("文字描述块")]
    public GameObject TextDesTransGO;
    public GameObject TextDesItemPref;
    public Transform TextDesLayout;

    /// <summary>
    /// 到普通块的按钮
    /// </summary>
    public Button BtnToNormal;

    /// <summary>
    /// 奖励块
    /// </summary>
    [Header("奖励块")]
    public GameObject RewardItempref;
    public Transform RewardLayout;

    /// <summary>
    /// 突破块
    /// </summary>
    [Header("突破块")]
    public GameObject BreakDesTransGO;
    public Text TextOroginLv;
    public Text TextNextLv;

    [Header("Btns")]
    public Button BtnReturn;
    public Button BtnReturnPar;
    public Button BtnUpgrate;
    public Button BtnToBreak;
    public Button BtnBreakView;

    [Space(10)]
    public Text TextLockLv;

    public GameObject RewardTitlGO;

    /// <summary>
    /// 卡牌操作类型态模块
    /// </summary>
    public GameObject OprNormal;
    public GameObject OprSpecial;
    public GameObject OprMaxLevel;
    public GameObject OprBeenLock;
    public GameObject OprPlayerLvLimit;

    /// <summary>
    /// 白：升级卡牌特效
    /// </summary>
    [Header("升级突破特效")]
    public GameObject EftUpWhite;
    public GameObject EftUpBlue;
    public GameObject EftUpPurple;
    public GameObject EftUpOrange;
    public GameObject BreakEftGO;
    public Transform EftTrans;

    public Color ColorNormal = Color.blue;
    public Color ColorHolight = Color.green;

    /// <summary>
    /// Created once, under AvaCardTrans, on the first UpdatePanel call, then reused and refilled
    /// for every later card. It stays null until then.
    /// </summary>
    private PokemonCardAvater _cacheAvar;
    /// <summary>
    /// The pools only grow. When a card has fewer entries than the pool holds, the extra instances
    /// are deactivated rather than destroyed.
    /// </summary>
    private List<SkillDesItemNew> _cacheSkillDesItems = new List<SkillDesItemNew>();

    private List<PokeTextItem> _cacheTextItems = new List<PokeTextItem>();



    /// <summary>
    /// Cost of reaching SkillLevel + 1, looked up again on every UpdatePanel call. When the config
    /// has no entry it is null, and the upgrade button then skips its resource check.
    /// </summary>
    private PokemonCardUpCostInfo upInfos;
    /// <summary>
    /// Assigned only when UpdatePanel finds the card breakable, so otherwise it keeps the value
    /// from an earlier breakable card.
    /// </summary>
    private PokemonCardBreakCostInfo breakInfo;

    private List<CradUpRewardItem> _cacheUpReward = new List<CradUpRewardItem>();

    /// <summary>
    /// True while the break block is showing in place of the skill description block. BtnBreakView
    /// flips it, and UpdatePanel resets it.
    /// </summary>
    private bool _breakViewState;



    #region EventHandler

    protected override void InitEvent()
    {
        base.InitEvent();
        // Starts the layout rebuild before the text block turns active. The coroutine waits until
        // the end of the frame, so by then the block is visible.
        BtnToText.onClick.AddListener(()=>
        {
            StartCoroutine(BuildLayout());
            TextDesTransGO.SetActive(true);
        });

        BtnToNormal.onClick.AddListener(()=>
        {
            TextDesTransGO.SetActive(false);
        });

        // BtnReturn and BtnReturnPar run the same steps. They hide this panel, reactivate and
        // refresh the card container on PR, then announce the hide so listeners can react.
        BtnReturn.onClick.AddListener(()=>
        {
            Show(false);
            PockmonManager.Ins.PR.CardContainer.gameObject.SetActive(true);
            PockmonManager.Ins.PR.UpdatePanel();
            EventDispatcher.Instance.DispatchEvent((int)EventID.kHidedCardUpPanel);
        });

        BtnReturnPar.onClick.AddListener(() =>
        {
            Show(false);
            PockmonManager.Ins.PR.CardContainer.gameObject.SetActive(true);
            PockmonManager.Ins.PR.UpdatePanel();
            EventDispatcher.Instance.DispatchEvent((int)EventID.kHidedCardUpPanel);
        });

        BtnUpgrate.onClick.AddListener(()=>
        {
            // This guard checks PR.CurPokeInfo, but the success callback below reads
            // CurSltPokeInfo(), which is a separate accessor.
            if (PockmonManager.Ins.PR.CurPokeInfo == null || _skillInfo == null)
            {
                return;
            }

            if (upInfos != null)
            {
                // Despite their names, isEnough1 and isEnough2 are true when a resource falls
                // short. Example: a copper cost of 100 with 80 copper held makes isEnough1 true,
                // so the tip is shown and no RPC is sent.
                bool isEnough1 = InfoManager.Instance.CurPlayerInfo.Copper < upInfos.GetIconCost().ItemCount;
                PlayerItemInfo tempItem = InfoManager.Instance.GetPlayerItemByTag(upInfos.GetAnotherCost().ItemTag);
                // Starts as true, so an item the player does not own at all (the lookup returns
                // null) counts as short.
                bool isEnough2 = true;
                if (tempItem != null)
                {
                    isEnough2 = tempItem.ItemNum < upInfos.GetAnotherCost().ItemCount;
                }
                if (isEnough1 || isEnough2)
                {
                    Util.ShowDialogTips(GameMsgManager.GetMsg("pokemon_library", "text_failure_general"));
                    return;
                }
            }

            // This guide trigger fires before the RPC, whatever the server later answers.
            GuideManager.Instance.DispatchGuideTriggerEvent(
                GuideTriggerEventType.kOnConfirmUpgradeCard 
            );
            PockmonManager.Ins.RPCGenerUpgradePokeSkill(
                PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, _skillInfo.SkillTag, (arg) => 
                {
                    SprotoType.c2s.general_upgrade_pokemon_skill.response rsp =
                        arg as SprotoType.c2s.general_upgrade_pokemon_skill.response;

                    // On success the button is disabled so repeat taps cannot resend the request.
                    // It stays disabled until UpdatePanel sets interactable again. The quality
                    // effect uses the rarity of the first entry in SkillBaseValueList.
                    if (rsp.result)
                    {
                        BtnUpgrate.interactable = false;
                        //更新信息
                        PokemonConfigData.SkillBaseParValue valueConfig = PokemonDataConfig.Instance.
                            GetPokemonConfigDataByPokeTag(PockmonManager.Ins.CurSltPokeInfo().PokemonTag).
                            GetSkillParValByTag(_skillInfo.SkillTag);
                        //播放卡牌升级特效
                        PlayCardUpgrateAni();
                        //播放卡牌入库特效
                        PlayItemCardUpEfts();
                        //播放品质特效
                        PlayCardUpEft(valueConfig.SkillBaseValueList[0].Rarity, () =>
                        {
                            // Runs in the effect callback: 0.2 seconds after the effect starts, or
                            // at once when the rarity has no effect. It reads upInfos at that
                            // moment, not at the time of the click.
                            InfoManager.Instance.CurPlayerInfo.SetCopper(upInfos.GetIconCost().ItemCount, false, false);
                            InfoManager.Instance.CurPlayerInfo.SetPlayerItem(upInfos.GetAnotherCost().ItemTag, upInfos.GetAnotherCost().ItemCount, false, true);
                            InfoManager.Instance.CurPlayerInfo.
                                   UpgrateASkill(PockmonManager.Ins.CurSltPokeInfo().PokemonTag, _skillInfo.SkillTag, true);
                        });
                        //引导
                        GuideManager.Instance.DispatchGuideTriggerEvent(
                            GuideTriggerEventType.kOnSuccessUpgradeCard
                        );
                    }
                }
            );
        });

        BtnToBreak.onClick.AddListener(()=>
        {
            if (PockmonManager.Ins.CurSltPokeInfo() == null || _skillInfo == null)
            {
                return;
            }
            // Mirrors the upgrade check, using the break cost recorded by the last UpdatePanel
            // that found the card breakable.
            if (breakInfo != null)
            {
                bool isEnough1 = InfoManager.Instance.CurPlayerInfo.Copper < breakInfo.GetIconCost().ItemCount;
                PlayerItemInfo tempItem = InfoManager.Instance.GetPlayerItemByTag(breakInfo.GetAnotherCost().ItemTag);
                bool isEnough2 = true;
                if (tempItem != null)
                {
                    isEnough2 = tempItem.ItemNum < breakInfo.GetAnotherCost().ItemCount;
                }
                if (isEnough1 || isEnough2)
                {
                    Util.ShowDialogTips(GameMsgManager.GetMsg("pokemon_library", "text_failure_general"));
                    return;
                }
            }
            PockmonManager.Ins.RPCGenerBreakPokeSkill(PockmonManager.Ins.CurSltPokeInfo().PokemonTag,                                                      _skillInfo.SkillTag, (arg) =>
                {
                    SprotoType.c2s.general_break_pokemon_skill.response rsp =
                        arg as SprotoType.c2s.general_break_pokemon_skill.response;
                    if (rsp.result)
                    {
                        // Disabled on success for the same reason as the upgrade button. The
                        // player info changes are applied in the callback of the break effect.
                        BtnToBreak.interactable = false;
                        PlayBreakEft(() => 
                        {
                            InfoManager.Instance.CurPlayerInfo.SetCopper(breakInfo.GetIconCost().ItemCount, false, false);
                            InfoManager.Instance.CurPlayerInfo.SetPlayerItem(breakInfo.GetAnotherCost().ItemTag, breakInfo.GetAnotherCost().ItemCount, false, true);
                            InfoManager.Instance.CurPlayerInfo.BreakeASkill(
                            PockmonManager.Ins.CurSltPokeInfo().PokemonTag, _skillInfo.SkillTag, true);
                        });
                    }
                }
            );
        });

        // Switches between the skill description block and the break description block.
        // _breakViewState records which of the two is showing.
        BtnBreakView.onClick.AddListener(()=>
        {
            if (_breakViewState)
            {
                SkillDesLayout.parent.gameObject.SetActive(true);
                BreakDesTransGO.gameObject.SetActive(false);
                _breakViewState = false;
            }
            else
            {
                SkillDesLayout.parent.gameObject.SetActive(false);
                BreakDesTransGO.gameObject.SetActive(true);
                _breakViewState = true;
            }
        });
        // These two registrations are paired with the removals in RemoveEvent, so adding a new
        // event here needs a matching removal there.
        EventDispatcher.Instance.RegistEvent((int)EventID.kUpdatePlayerInfo, OnUpdatePalyerInfo);
        EventDispatcher.Instance.RegistEvent((int)EventID.kForceClosePopCardPanelNew, OnHidePopCardPanelNew);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent((int)EventID.kUpdatePlayerInfo, OnUpdatePalyerInfo);
        EventDispatcher.Instance.RemoveEvent((int)EventID.kForceClosePopCardPanelNew, OnHidePopCardPanelNew);
    }


    public override void Show(bool show, params object[] args)
    {
        // When args is non-null it must have at least one element. A wrong type in args[0] becomes
        // null through the cast, and UpdatePanel then returns early, leaving the previous card on
        // screen.
        if (show && args != null)
        {
            PokemonSkillInfo tempInfo = args[0] as PokemonSkillInfo;
            UpdatePanel(tempInfo);
            TextDesTransGO.SetActive(false);
            EventDispatcher.Instance.DispatchEvent((int)EventID.kShowCardUpPanel);
        }
        // Runs for both show and hide, so the layout coroutine is started on hide as well.
        base.Show(show, args);
        StartCoroutine(BuildLayout());
    }

	#endregion

    /// <summary>
    /// Waits until the end of the frame so items activated this frame are laid out. It then forces
    /// the text layout to rebuild and calls SyncSortingLayer on every UILayer below the panel,
    /// including newly created items.
    /// </summary>
    IEnumerator BuildLayout()
    {
        yield return new WaitForEndOfFrame();
        RectTransform trans = TextDesLayout as RectTransform;
        LayoutRebuilder.ForceRebuildLayoutImmediate(trans);

        UILayer[] allLayers = transform.GetComponentsInChildren<UILayer>();
        for (int i = 0; i < allLayers.Length; i++)
        {
            allLayers[i].SyncSortingLayer();
        }
    }

    /// <summary>
    /// First resets the panel to the upgrade state: upgrade button on, break button and break view
    /// off, description and cost blocks on. The branches below then override these defaults, and a
    /// later SetActive wins over an earlier one.
    /// </summary>
    private void UpdatePanel(PokemonSkillInfo info)
    {
        if (info == null)
        {
            return;
        }
        _skillInfo = info;
        BtnUpgrate.gameObject.SetActive(true);
        BtnToBreak.gameObject.SetActive(false);

        BreakDesTransGO.gameObject.SetActive(false);
        BtnBreakView.gameObject.SetActive(false);
        _breakViewState = false;
        SkillDesLayout.parent.gameObject.SetActive(true);
        RewardLayout.gameObject.SetActive(true);

        if (_cacheAvar == null)
        {
            _cacheAvar = PockmonManager.Ins.PR.CreatePokeAvaterCard(AvaCardTrans, info);
        }
        _cacheAvar.UpdateAvater(info, PockmonManager.Ins.PR.PokeDataConfig);
        _cacheAvar.ShowSliderObj(false);
        _cacheAvar.ShowStrokeObj(false);
        _cacheAvar.TextLockDes.gameObject.transform.parent.gameObject.SetActive(false);

        // A negative level, meaning a locked card, is shown as zero. For example, -1 is shown as
        // "LV:0".
        TextCardLv.text = string.Format("LV:{0}", info.SkillLevel <= 0 ? 0 : info.SkillLevel);

        UpdateSkillDesItems(info);

        List<StrIntObj> desList = SkillConfig.Instance.GetSkillConfigDataBySkillTag(info.SkillTag).LongDes;
        UpdateTextItems(desList);

        List<CardLibrRewardInfo> infos = new List<CardLibrRewardInfo>();
        // Looks up the cost for the next level. A card at level 12 uses the level 13 entry. The
        // two cost items pair the copper cost with the player's copper and the other item's cost
        // with the held count, which is 0 when the item is not owned.
        upInfos = PokemonUpgrateCostConfig.Instance.GetPokeCardUpCostInfo(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag,
                                                                   info.SkillTag, info.SkillLevel + 1);
        if (upInfos != null)
        {
            CardLibrRewardInfo rInfo1 = new CardLibrRewardInfo(upInfos.GetIconCost(), InfoManager.Instance.CurPlayerInfo.Copper);
            PlayerItemInfo upCostItem = InfoManager.Instance.GetPlayerItemByTag(upInfos.GetAnotherCost().ItemTag);
            CardLibrRewardInfo rInfo2 = new CardLibrRewardInfo(upInfos.GetAnotherCost(), upCostItem == null ? 0 : upCostItem.ItemNum);
            infos.Add(rInfo1);
            infos.Add(rInfo2);
            UpdateRewardItems(infos);
            TextCostDes.text = GameMsgManager.GetMsg("pokemon_library", "text_upgrate_cost_text");
        }

        

        // A negative SkillLevel marks a locked card. The locked branch hides every other block and
        // shows only the unlock text.
        OprBeenLock.SetActive(info.SkillLevel < 0);
        

        bool isNormalType = false;
        if (info.SkillLevel < 0)
        {
            OprNormal.SetActive(false);
            RewardTitlGO.SetActive(false);
            OprMaxLevel.SetActive(false);
            OprSpecial.SetActive(false);
            RewardLayout.gameObject.SetActive(false);

            // The unlock label uses level 1 for rarity 5, the config's pokeLv for any other
            // rarity, and also 1 when there is no level reward entry.
            PokeLevRewardInfo lvInfo = PockmonLevelRewardConfig.Ins.GetLvInfoBySkillTag(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, info.SkillTag);
            int labelLv = 1;
            if (lvInfo != null)
            {
                var pconfig = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag);
                var skillValue = pconfig.GetSkillParValByTag(info.SkillTag);

                if (skillValue.SkillBaseValueList[0].Rarity == 5)
                {
                    labelLv = 1;
                }
                else
                {
                    labelLv = lvInfo.pokeLv;
                }
            }
            TextLockLv.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "pokemon_unlock_notification"), labelLv);
            OprPlayerLvLimit.SetActive(false);
        }
        else
        {
            if (PockmonManager.Ins.PR.PokeDataConfig != null)
            {
                // SkillType 1 selects the special block. Any other type counts as a normal card.
                // If PokeDataConfig is null, isNormalType stays false.
                PokemonConfigData.SkillBaseValue tempValueInfo =
                    PockmonManager.Ins.PR.PokeDataConfig.GetSkillValByTagLv(info.SkillTag, info.SkillLevel);
                isNormalType = tempValueInfo.SkillType != 1;
                OprNormal.SetActive(isNormalType);
                RewardTitlGO.SetActive(isNormalType);
                OprSpecial.SetActive(!isNormalType);
            }
            bool isUpEnough = false;
            upInfos = PokemonUpgrateCostConfig.Instance.GetPokeCardUpCostInfo(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag,
                                                                       info.SkillTag, info.SkillLevel + 1);
            if (upInfos != null)
            {
                PlayerItemInfo tempItemInfo  = InfoManager.Instance.GetPlayerItemByTag(upInfos.GetAnotherCost().ItemTag);
                int curCount = tempItemInfo == null ? 0 : tempItemInfo.ItemNum;
                isUpEnough = InfoManager.Instance.CurPlayerInfo.Copper >= upInfos.GetIconCost().ItemCount && 
                    curCount >= upInfos.GetAnotherCost().ItemCount;
            }
            // Needs both costs covered and a skill level below the player's level. For example, a
            // skill at 20 with a player at 20 cannot be upgraded even with enough resources.
            BtnUpgrate.interactable = isUpEnough && info.SkillLevel < InfoManager.Instance.CurPlayerInfo.GetPlayerLv();

            OprMaxLevel.SetActive(false);
            // Level 60 is treated as the cap. Only the max level block stays on.
            if (info.SkillLevel == 60)
            {
                OprNormal.SetActive(false);
                RewardTitlGO.SetActive(false);
                OprSpecial.SetActive(false);
                OprMaxLevel.SetActive(true);
            }

            // 特别说明，非特性卡牌不允许突破
            bool canBreak = info.SkillLevel % 10 == 0 && info.SkillLevel == info.SkillMaxLv
                                        && info.SkillLevel < 60 && isNormalType;
            // Breakable when the level is a multiple of 10, equals SkillMaxLv, is below 60, and
            // the card is the normal type. Level 30 with max 30 breaks; level 30 with max 40 does
            // not.
            if (canBreak)
            {
                BreakDesTransGO.SetActive(true);
                BtnBreakView.gameObject.SetActive(true);
                _breakViewState = true;
                SkillDesLayout.parent.gameObject.SetActive(false);

                // A break adds 10 levels, so 30 is shown as the origin and 40 as the next level.
                // Both use the same message template.
                int originalLv = info.SkillLevel;
                //突破等级
                int nextLv = originalLv + 10;

                TextNextLv.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "cardBreak_lv_up"),
                                                nextLv);
                TextOroginLv.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "cardBreak_lv_up"),
                                                  originalLv);
                // Clears the upgrade cost entries so the break costs replace them in the cost
                // layout. The upgrade button is then swapped for the break button.
                infos.Clear();
                bool isEnoughBreak = false;
                breakInfo = PokemonBreakCostConfig.Instance.
                    GetPokeCardBreakInfo(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, info.SkillTag, info.SkillLevel);
                if (breakInfo != null)
                {
                    PlayerItemInfo breakCostItem = InfoManager.Instance.GetPlayerItemByTag(breakInfo.GetAnotherCost().ItemTag);
                    int breakItemCount = breakCostItem == null ? 0 : breakCostItem.ItemNum;
                    CardLibrRewardInfo rInfo1 = new CardLibrRewardInfo(breakInfo.GetIconCost(),
                        InfoManager.Instance.CurPlayerInfo.Copper);
                    CardLibrRewardInfo rInfo2 = new CardLibrRewardInfo(breakInfo.GetAnotherCost(),
                        breakItemCount);
                    infos.Add(rInfo1);
                    infos.Add(rInfo2);
                    UpdateRewardItems(infos);
                    TextCostDes.text = GameMsgManager.GetMsg("pokemon_library", "text_break_cost_text");
                    isEnoughBreak = InfoManager.Instance.CurPlayerInfo.Copper >= breakInfo.GetIconCost().ItemCount &&
                                    breakItemCount >=
                                    breakInfo.GetAnotherCost().ItemCount;
                }

                BtnToBreak.gameObject.SetActive(true);
                BtnToBreak.interactable = isEnoughBreak;
                BtnUpgrate.gameObject.SetActive(false);
            }

            // playerLimit holds when the skill has reached the player's level. The limit block is
            // shown except at level 60. The normal block is shown only without the limit, then
            // forced off for special cards or level 60, which overrides the earlier SetActive.
            bool playerLimit = info.SkillLevel >= InfoManager.Instance.CurPlayerInfo.GetPlayerLv();
            OprPlayerLvLimit.SetActive(playerLimit && info.SkillLevel != 60);
            OprNormal.SetActive(!playerLimit);
            if (!isNormalType || info.SkillLevel == 60)
            {
                OprNormal.SetActive(false);
            }
        }

        // The cost layout is hidden for special cards, at or above the player's level, and at
        // level 60. Locked cards also land here, because isNormalType stays false in that branch.
        if (!isNormalType || info.SkillLevel >= InfoManager.Instance.CurPlayerInfo.GetPlayerLv() ||
            info.SkillLevel == 60)
        {
            RewardLayout.gameObject.SetActive(false);
            
        }
    }


    /// <summary>
    /// Fills the icon description items from PokeLibMidConfig, keyed by the selected Pokémon and
    /// the skill. An item is visible only when the Pokémon's PokeAwake reaches the entry's
    /// AwakeLimit. If no config is found, an error is logged and the existing items are left as
    /// they were.
    /// </summary>
    private void UpdateSkillDesItems(PokemonSkillInfo skillInfo)
    {
        PokeLibMidConfigData dataConfig = PokeLibMidConfig.Ins.GetLibMidData(
            PockmonManager.Ins.CurSltPokeInfo().PokemonTag, skillInfo.SkillTag);
        if (null != dataConfig)
        {
            // Pool walk: with 3 cached items and 5 entries, the 3 are reused and 2 are created.
            // With 5 cached items and 2 entries, 2 are filled and 3 are hidden.
            int coutPrfItem = _cacheSkillDesItems.Count;
            int counLibrItem = dataConfig.CldDatas.Count;
            int maxCount = Mathf.Max(coutPrfItem, counLibrItem);
            SkillDesItemNew tempItem;
            for (int i = 0; i < maxCount; i++)
            {
                if (i < coutPrfItem)
                {
                    tempItem = _cacheSkillDesItems[i];
                }
                else
                {
                    tempItem = UIManager.Instance.CreateUI<SkillDesItemNew>(SkillDesItemPref, SkillDesLayout);
                    _cacheSkillDesItems.Add(tempItem);
                }
                if (i < counLibrItem)
                {
                    tempItem.Init(this);
                    // Clears IsNew on the config entry itself, so the change stays in the shared
                    // config data after the panel closes.
                    dataConfig.CldDatas[i].IsNew = false;
                    tempItem.UpdateItem(dataConfig.CldDatas[i], skillInfo);
                    bool isActive = PockmonManager.Ins.CurSltPokeInfo().PokeAwake >=
                                    dataConfig.CldDatas[i].AwakeLimit;
                    tempItem.gameObject.SetActive(isActive);
                }
                else
                {
                    tempItem.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            var msg = string.Format("GG,当前技能配置为空,配表名称: PokeLibMidConfig,精灵Tag:{0},对应觉醒等级所在技能Tag:{1},请完成配置！！", PockmonManager.Ins.CurSltPokeInfo().PokemonTag, skillInfo.SkillTag);
            Debug.LogError(msg);
        }
    }

    /// <summary>
    /// Reads the _skillInfo field rather than taking the card as a parameter, so _skillInfo must be
    /// assigned before this call, as UpdatePanel does.
    /// </summary>
    private void UpdateTextItems(List<StrIntObj> skillDes)
    {
        int coutPrfItem = _cacheTextItems.Count;
        int counLibrItem = skillDes.Count;
        int maxCount = Mathf.Max(coutPrfItem, counLibrItem);
        PokeTextItem tempItem;
        for (int i = 0; i < maxCount; i++)
        {
            if (i < coutPrfItem)
            {
                tempItem = _cacheTextItems[i];
            }
            else
            {
                tempItem = UIManager.Instance.CreateUI<PokeTextItem>(TextDesItemPref, TextDesLayout);
                _cacheTextItems.Add(tempItem);
            }
            if (i < counLibrItem)
            {
                tempItem.UpdateItem(skillDes[i], _skillInfo);
                tempItem.gameObject.SetActive(true);
            }
            else
            {
                tempItem.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Cost items are pooled in the same way as the description items. Here the layout is
    /// RewardLayout, and only these items receive the UsePanel tag.
    /// </summary>
    private void UpdateRewardItems(List<CardLibrRewardInfo> infos)
    {
        int coutPrfItem = _cacheUpReward.Count;
        int counLibrItem = infos.Count;
        int maxCount = Mathf.Max(coutPrfItem, counLibrItem);
        CradUpRewardItem tempItem;
        for (int i = 0; i < maxCount; i++)
        {
            if (i < coutPrfItem)
            {
                tempItem = _cacheUpReward[i];
            }
            else
            {
                tempItem = UIManager.Instance.CreateUI<CradUpRewardItem>(RewardItempref, RewardLayout);
                _cacheUpReward.Add(tempItem);
            }
            if (i < counLibrItem)
            {
                // UsePanel is set before Init and UpdateItem, so those calls run with the tag
                // already in place.
                tempItem.UsePanel = ItemUsePlace.kPopCardUpPanel;

                tempItem.Init(this);
                tempItem.UpdateItem(infos[i]);
                tempItem.gameObject.SetActive(true);
            }
            else
            {
                tempItem.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 播放卡牌的升级特效
    /// </summary>
    private void PlayCardUpEft(int rarity, System.Action handler)
    {
        GameObject upgradeEft = null;

        // Rarities 1 to 4 map to the white, blue, purple and orange effects. Rarity 5, which
        // UpdatePanel handles separately, falls into the default case here.
        switch (rarity)
        {
            case 1:
                upgradeEft = EftUpWhite;
                break;
            case 2:
                upgradeEft = EftUpBlue;
                break;
            case 3:
                upgradeEft = EftUpPurple;
                break;
            case 4:
                upgradeEft = EftUpOrange;
                break;
            default:
                // An unknown rarity plays no effect and runs the caller's callback at once.
                if (handler != null)
                {
                    handler();
                }
                return;
        }
        // The effect is instantiated under EftTrans with AutoActive and AutoUnActive both set. The
        // handler is queued 0.2 seconds later on the main thread, so the cost and level changes
        // take effect after the effect starts.
        GameObject temp = Util.Instantiate(upgradeEft, EftTrans);
        var upEftItem = Util.GetComponent<UIEffectItem>(temp, true);
        upEftItem.AutoActive = upEftItem.AutoUnActive = true;
        upEftItem.ShowEffect();

        Loom.QueueOnMainThreadWithDely(() =>
        {
            if (handler != null)
            {
                handler();
            }
            
        }, 0.2f);
    }

    /// <summary>
    /// 播放卡牌突破特效
    /// </summary>
    void PlayBreakEft(System.Action handler)
    {
        // Same pattern as the upgrade effect, but with the single break effect and no rarity
        // choice.
        GameObject temp = Util.Instantiate(BreakEftGO, EftTrans);
        var uIEffectItem = Util.GetComponent<UIEffectItem>(temp, true);
        uIEffectItem.AutoActive = uIEffectItem.AutoUnActive = true;
        uIEffectItem.ShowEffect(); 
        Loom.QueueOnMainThreadWithDely(() =>
        {
            if (handler != null)
            {
                handler();
            }
        }, 0.2f);
    }

    /// <summary>
    /// 播放上边卡牌的升级效果
    /// </summary>
    private void PlayCardUpgrateAni()
    {
        // The avatar exists only after the first UpdatePanel call.
        if (_cacheAvar != null)
        {
            _cacheAvar.PlayCardUpgrateAni();
        }
    }

    /// <summary>
    /// 播放卡牌入库特效
    /// </summary>
    private void PlayItemCardUpEfts()
    {
        // Only items visible for the current card, those that passed the awake limit, play the
        // effect.
        for (int i = 0; i < _cacheSkillDesItems.Count; i++)
        {
            if (_cacheSkillDesItems[i].gameObject.activeSelf)
            {
                _cacheSkillDesItems[i].PlayCardUpItemEft();
            }
        }
    }

    /// <summary>
    /// 更新角色信息
    /// </summary>
    private object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        // Rebuilds the view for the cached card so costs and button states follow the new player
        // values. Before any card has been shown, the null check in UpdatePanel makes this do
        // nothing.
        UpdatePanel(_skillInfo);
        return null;
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    private object OnHidePopCardPanelNew(string msg, params object[] args)
    {
        // Unlike the return buttons, this path does not refresh PR and does not dispatch
        // kHidedCardUpPanel.
        Show(false);
        PockmonManager.Ins.PR.CardContainer.gameObject.SetActive(true);
        return null;
    }
}
