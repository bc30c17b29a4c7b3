/*
 * Drives a popup that lists the levels of one gym, or the beginner series when the badge tag is
 * -1, and starts a solo battle for the chosen level. For the selected level it also shows the
 * opponents, the star descriptions, the owner portrait and a dialog line. Show picks
 * UpdatePanelNormal or UpdatePanelNewPlayer; each refills pooled level items through
 * UpdateMissions, then auto-selects one through OnSigItemSlt based on SingModeManager's last
 * battle tags. The selection is kept in fields that the start button and SingleConfirmPokeSlt read
 * later. The normal start goes through ExploreConfirmPanel and comes back through the
 * SingleGymUpdatePlayerConfirmSlt event.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Init must run before the start or close buttons are used, since both paths read ParSigPanel.
/// </summary>
public class SigChildPanelNew : BasePopupPanel
{
    [Header("ItemPref")]
    public GameObject SigleItemPref;
    public GameObject PokeItemPref;
    public GameObject StarDesItemPref;

    public Text TextName;

    public Transform SigItemLayout;
    public Transform PokeLayout;
    public Transform StarDesLayout;

    [Header("关卡对话描述")]
    public Text TextTips;

    [Space(10)]
    public Transform ImaOwnerPrefContainer;

    public UnityEngine.UI.Button BtnStartSolo;
    public UnityEngine.UI.Button BtnClose;

    public UIWidgetAnimItem DiaUIAni;

    [Header("馆主信息配置")]
    public List<GuanzhuImageInfo> AllImagePrefInfos;

    /// <summary>
    /// Pool of level items. It only grows: surplus entries are hidden, not destroyed, and after
    /// UpdateMissions the index order matches ascending tag order.
    /// </summary>
    private List<SigItemNew> _cacheSigItemNew = new List<SigItemNew>();

    /// <summary>
    /// Opponent slot pool; UpdateEnrPokes keeps exactly three of these active.
    /// </summary>
    private List<SigPokeItemNew> _cacheSigPokeItems = new List<SigPokeItemNew>();

    /// <summary>
    /// Star description pool: one active entry for beginner levels, three for normal levels.
    /// </summary>
    private List<SigDesItem> _cacheDesItems = new List<SigDesItem>();

    /// <summary>
    /// Badge shown in normal mode; OnUpdateWithJump reuses it to refresh, and SingleConfirmPokeSlt
    /// reads its BadgeTag.
    /// </summary>
    private SigLegueInfo.BadgeInfo CacheInfo;

    /// <summary>
    /// Set by Show from a badge tag of -1. It switches both the start button path and the jump
    /// refresh path.
    /// </summary>
    private bool IsNewPlayer;

    public SigPanelNew ParSigPanel { get; private set; }

    /// <summary>
    /// Only one of this and _curSltNewPlaInfo is updated per selection; the other keeps whatever
    /// value an earlier selection gave it.
    /// </summary>
    public SigMissionInfo _curSltMissionInfo { get; private set; }

    public SigNewPlayerInfo _curSltNewPlaInfo { get; private set; }

    /// <summary>
    /// Currently highlighted item. In beginner mode the start button reads its team list, and in
    /// normal mode the jump refresh reselects it.
    /// </summary>
    private SigItemNew _cacheSltSigItem;

    public bool IsInAutoOpen = false;

    /// <summary>
    /// ParSigPanel supplies CurSltLege for the recorded battle league and CacheMapObject for the
    /// badge unlock effect.
    /// </summary>
    public void Init(SigPanelNew pal)
    {
        ParSigPanel = pal;
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnStartSolo.onClick.AddListener(() =>
        {
            if (IsNewPlayer)//单人新手引导
            {
                // Beginner start: collects every own creature whose PokeLevel is negative and
                // shows one tip per creature. For example, with SelfPokes [3, 7] where 7 has level
                // -1, one tip appears and the start is refused.
                List<int> selfPokes = _cacheSltSigItem.CurNuwPlaInfo.SelfPokes;
                List<int> lostTags = new List<int>();
                for (int i = 0; i < selfPokes.Count; i++)
                {
                    PokemonInfo tempPoke = PockmonManager.Ins.GetPokeInfoByTag(selfPokes[i]);
                    if (tempPoke != null && tempPoke.PokeLevel < 0)//倒地，不可上阵
                    {
                        lostTags.Add(tempPoke.PokemonTag);
                    }
                }
                for (int i = 0; i < lostTags.Count; i++)
                {
                    // A tip appears only when client config exists, but the early return below
                    // blocks the start whenever any tag was collected.
                    ClientPokeConfigData cpcD = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(lostTags[i]);
                    if (cpcD != null)
                    {
                        string raceName = GameMsgManager.GetMsg("pockmon_name", cpcD.GetNameByRank(0));
                        string msg = GameMsgManager.GetMsg("solo_mission", "mission_pokemon_lost", raceName);
                        Util.ShowDialogTips(msg);
                    }
                }
                if (lostTags.Count > 0) return;

                // The battle scene is chosen before the RPC, so it is already set when the reply
                // arrives.
                BattleManager.Instance.LocalBattleScenenName = "BattleScene3DCave";
                SingModeManager.Ins.RPCBeginnerStartSoloGame(_curSltNewPlaInfo.BeginnerTag, (arg) =>
                {
                    // On success this records league, badge -1 and level, matching Show's -1
                    // beginner marker, so reopening the panel reselects this level.
                    var result = (arg as SprotoType.c2s.beginner_start_solo_game.response);
                    if (result.result)
                    {
                        SingModeManager.Ins.SingleModeActive = true;
                        SingModeManager.Ins.BattleLegueTag = ParSigPanel.CurSltLege;
                        SingModeManager.Ins.BattleBadgesTag = -1;
                        SingModeManager.Ins.BattleLevelTag = _curSltNewPlaInfo.BeginnerTag;

                        BeginnerRecodeInfo beginnerRecode = SingModeManager.Ins.GetBeginReInfoByTag(_curSltNewPlaInfo.BeginnerTag);
                        // The guide trigger fires only when the level has no record, or when its
                        // record has neither a completed rank nor an earned clear reward.
                        if (beginnerRecode == null || (beginnerRecode.CompleteRank <= 0 && !beginnerRecode.EardClearReward))
                        {
                            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.KOnPlaySingleLevel);//打开关卡
                        }
                    }
                });
            }
            else//单人普通关卡
            {
                // Normal start is refused while RankModel reports ranking has started. Otherwise
                // only the confirm panel opens; the RPC is sent from SingleConfirmPokeSlt when
                // that panel raises the confirm event.
                if (Singleton<RankModel>.Instance.IsStartRanking)
                {
                    Util.ShowDialogTips(GameMsgManager.GetMsg("common", "tips_battle_fail_desc"));
                    return;
                }
                ExploreManager.Instance.CurConfirmType = ConfirmSltPanelType.kSinglePanel;
                UIManager.Instance.ShowUI<ExploreConfirmPanel>(true);
            }
        });

        BtnClose.onClick.AddListener(() =>
        {
            // The unlock check runs before hiding. The portrait children are cleared so the next
            // Show starts from an empty container.
            CheckHasBadgeUnlock();

            Show(false);
            Util.ClearChild(ImaOwnerPrefContainer);
            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnCloseSinglePanel);
        });

        // These three registrations must stay matched with the removals in RemoveEvent.
        EventDispatcher.Instance.RegistEvent((int)NotifyTypes.SingleGymUpdatePlayerInfo, OnUpdatePalyerInfo);
        EventDispatcher.Instance.RegistEvent((int)NotifyTypes.SingleGymUpdatePlayerInfoWithPreSlt, OnUpdateWithJump);
        EventDispatcher.Instance.RegistEvent((int)NotifyTypes.SingleGymUpdatePlayerConfirmSlt, SingleConfirmPokeSlt);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();

        EventDispatcher.Instance.RemoveEvent((int)NotifyTypes.SingleGymUpdatePlayerInfo, OnUpdatePalyerInfo);
        EventDispatcher.Instance.RemoveEvent((int)NotifyTypes.SingleGymUpdatePlayerInfoWithPreSlt, OnUpdateWithJump);
        EventDispatcher.Instance.RemoveEvent((int)NotifyTypes.SingleGymUpdatePlayerConfirmSlt, SingleConfirmPokeSlt);
    }

    /// <summary>
    /// When showing, args[0] and args[1] must be boxed ints holding the league tag and the badge
    /// tag; they are not read when hiding.
    /// </summary>
    public override void Show(bool show, params object[] args)
    {
        if (show)
        {
            int legueTag = (int)args[0];
            int badgeTag = (int)args[1];
            Debug.Log("道馆Tag：" + badgeTag);

            SigLegueInfo legueInfo = SigMLegueConfig.Ins.GetSigLegueInfoByTag(legueTag);

            // -1 selects the beginner series. If the league or badge lookup returns null, the
            // content is left as it was but the panel still opens.
            if (badgeTag == -1)
            {
                IsNewPlayer = true;
                UpdatePanelNewPlayer(false);
            }
            else
            {
                IsNewPlayer = false;
                if (legueInfo != null)
                {
                    CacheInfo = legueInfo.GetBdgeInfoByBadgeTag(badgeTag);
                    if (CacheInfo != null)
                    {
                        UpdatePanelNormal(CacheInfo, false);
                    }
                }
            }

            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnComeBackToSingle);
        }
        base.Show(show, args);

        // Runs for both show and hide: the dialog box is hidden, then reactivated 0.1 s later, and
        // the popup animation is replayed.
        TextTips.transform.parent.gameObject.SetActive(false);

        Loom.QueueOnMainThreadWithDely(() =>
        {
            TextTips.transform.parent.gameObject.SetActive(true);

            if (DiaUIAni != null)
            {
                Loom.QueueOnMainThread(() =>
                {
                    DiaUIAni.PlayAnim("PopupShow");
                });
            }
        }, 0.1f);
    }

    /// <summary>
    /// With jumpAutoSlt true, the level list and portrait are refreshed but no level is
    /// auto-selected; the caller selects one.
    /// </summary>
    public void UpdatePanelNormal(SigLegueInfo.BadgeInfo info, bool jumpAutoSlt)
    {
        if (info == null) return;

        TextName.text = GameMsgManager.GetMsg("solo_mission", info.BadgeName);

        UpdateMissions(info.Missions, false);

        Util.ClearChild(ImaOwnerPrefContainer);

        // Portrait id is league * 10 + badge. For example, league 2 with badge 3 gives id 23 and
        // asset name sig_panel_guanzhu_23.
        GuanzhuImageInfo curImageInfo = GetImagePrefByID(info.OwnerLegueTag * 10 + info.BadgeTag);
        string pathFile = string.Format("sig_panel_guanzhu_{0}", curImageInfo.Id);

        // The prefab loads asynchronously. The callback parents it under the container, places it
        // at Offset and multiplies each scale axis by the configured factor.
        ResourceManager.Instance.GetLoadedAssetAsync("game/res/texture/mainscene", pathFile, (rawObj) =>
        {
            var raw = rawObj as GameObject;
            var showPref = Util.Instantiate(raw, ImaOwnerPrefContainer);

            showPref.transform.localPosition = curImageInfo.Offset;

            showPref.transform.localScale = new Vector3(showPref.transform.localScale.x * curImageInfo.XScale, showPref.transform.localScale.y
            * curImageInfo.YScale, showPref.transform.localScale.z * curImageInfo.ZScale);
        });

        if (!jumpAutoSlt)
        {
            // All three battle tags at zero is the no-recent-battle case. The scan runs from the
            // last item down and selects the highest-index level that has a record, or item 0 if
            // none does. For example, with tags 101 to 105 and records for 101 and 102, level 102
            // is selected.
            if (SingModeManager.Ins.BattleLegueTag == 0 && SingModeManager.Ins.BattleBadgesTag == 0 && SingModeManager.Ins.BattleLevelTag == 0)
            {
                bool _isFailed = false;        //是否失败过

                for (int i = _cacheSigItemNew.Count - 1; i >= 0; i--)
                {
                    if (_cacheSigItemNew[i].CurMissionInfo != null)
                    {
                        MissionRecodeInfo missionRecode = SingModeManager.Ins.GetMissReInfoByTag(_cacheSigItemNew[i].CurMissionInfo.LevelTag);
                        if (missionRecode != null)
                        {
                            _isFailed = true;

                            OnSigItemSlt(_cacheSigItemNew[i]);
                            break;
                        }
                    }
                }
                if (!_isFailed)
                {
                    OnSigItemSlt(_cacheSigItemNew[0]);
                }
            }
            else
            {
                // Otherwise the level of the last battle is reselected, falling back to item 0
                // when its tag is not in the pool.
                SigItemNew curSltItem = GetSigItemByTag(SingModeManager.Ins.BattleLevelTag, false);
                if (curSltItem != null)
                {
                    OnSigItemSlt(curSltItem);
                }
                else
                {
                    OnSigItemSlt(_cacheSigItemNew[0]);
                }

                // Any exception from the next-level lookup or its scheduling is swallowed, so the
                // selection made above stays in place.
                try
                {
                    SigItemNew nextItem = GetSigItemByTag(SingModeManager.Ins.BattleLevelTag + 1, true);
                    if (nextItem != null)
                    {
                        Loom.QueueOnMainThread(() =>
                        {
                            nextItem.CreateUnlockEftGO();
                        });
                    }
                }
                catch (Exception) { }
            }
        }
        // Called only after the selection logic above has read SingModeManager's battle tags.
        SingModeManager.Ins.ResetRecoData();
    }

    public void UpdatePanelNewPlayer(bool jumpAutoSlt)
    {
        TextName.text = GameMsgManager.GetMsg("SingleMode", "singlemode_beginner_gym");
        List<SigNewPlayerInfo> newPlayerInfos = SigNewPlaConfig.Ins.GetAllSigNewPlayerInfos();

        Util.ClearChild(ImaOwnerPrefContainer);

        // The beginner series always uses the portrait config with id -1.
        GuanzhuImageInfo curImageInfo = GetImagePrefByID(-1);
        string pathFile = string.Format("sig_panel_guanzhu_{0}", curImageInfo.Id);

        ResourceManager.Instance.GetLoadedAssetAsync("game/res/texture/mainscene", pathFile, (rawObj) =>
        {
            var raw = rawObj as GameObject;
            var showPref = Util.Instantiate(raw, ImaOwnerPrefContainer);

            showPref.transform.localPosition = curImageInfo.Offset;

            showPref.transform.localScale = new Vector3(showPref.transform.localScale.x * curImageInfo.XScale, showPref.transform.localScale.y * 
            curImageInfo.YScale, showPref.transform.localScale.z * curImageInfo.ZScale);
        });

        // Tags are collected in config order; UpdateMissions then sorts them ascending.
        List<int> tagItems = new List<int>();
        for (int i = 0; i < newPlayerInfos.Count; i++)
        {
            tagItems.Add(newPlayerInfos[i].BeginnerTag);
        }
        UpdateMissions(tagItems, true);

        if (!jumpAutoSlt)
        {
            if (SingModeManager.Ins.BattleLegueTag == 0 && SingModeManager.Ins.BattleBadgesTag == 0 && SingModeManager.Ins.BattleLevelTag == 0)
            {
                bool _isFailed = false;        //是否失败过

                // Same reverse scan as the normal path. For the record it finds, it also fires the
                // chest guide when the rank is above zero and the clear reward is not yet earned,
                // and the no-chest guide otherwise.
                for (int i = _cacheSigItemNew.Count - 1; i >= 0; i--)
                {
                    if (_cacheSigItemNew[i].CurNuwPlaInfo != null)
                    {
                        BeginnerRecodeInfo beginnerRecode = SingModeManager.Ins.GetBeginReInfoByTag(_cacheSigItemNew[i].CurNuwPlaInfo.BeginnerTag);
                        #region 显示未领取宝箱
                        if (beginnerRecode != null)
                        {
                            _isFailed = true;

                            if (beginnerRecode.CompleteRank > 0 && !beginnerRecode.EardClearReward)
                            {
                                Debug.Log("触发返回单人模式有宝箱领取");
                                GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnComeBackToSingleWithChest);
                            }
                            else
                            {
                                Debug.Log("触发返回单人模式无宝箱领取");
                                GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.KOnComeBackToSingleWithNoChest);
                            }

                            OnSigItemSlt(_cacheSigItemNew[i]);
                            break;
                        }
                        #endregion
                    }

                }
                if (!_isFailed)
                {
                    OnSigItemSlt(_cacheSigItemNew[0]);
                }
            }
            else
            {
                #region 默认选择该关卡
                // Reselects the last battled beginner level and fires the same chest or no-chest
                // guide. The fallback to item 0 fires no guide.
                SigItemNew curSltItem = GetSigItemByTag(SingModeManager.Ins.BattleLevelTag, true);

                if (curSltItem != null)
                {
                    OnSigItemSlt(curSltItem);
                    #region 显示未领取宝箱
                    BeginnerRecodeInfo beginnerRecode = SingModeManager.Ins.GetBeginReInfoByTag(curSltItem.CurNuwPlaInfo.BeginnerTag);
                    if (beginnerRecode != null)
                    {
                        if (beginnerRecode.CompleteRank > 0 && !beginnerRecode.EardClearReward)
                        {
                            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnComeBackToSingleWithChest);
                        }
                        else
                        {
                            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.KOnComeBackToSingleWithNoChest);
                        }
                    }
                    #endregion
                }
                else
                {
                    OnSigItemSlt(_cacheSigItemNew[0]);
                }
                #endregion

                try
                {
                    // For example, after battling beginner level 3, the item with BeginnerTag 4
                    // gets its unlock effect on a queued main-thread call.
                    SigItemNew nextItem = GetSigItemByTag(SingModeManager.Ins.BattleLevelTag + 1, true);
                    if (nextItem != null)
                    {
                        Loom.QueueOnMainThread(() =>
                        {
                            nextItem.CreateUnlockEftGO();
                        });
                    }
                }
                catch (Exception) { }
            }
        }
        SingModeManager.Ins.ResetRecoData();
    }

    private void UpdateMissions(List<int> missions, bool isNew)
    {
        // Sorts the caller's list in place, so the list passed by UpdatePanelNormal is reordered
        // as well.
        missions.Sort((a, b) => { return a - b; });
        int listCount = _cacheSigItemNew.Count;
        int turnCount = missions.Count;

        // Walks max(pool size, level count). With a pool of 5 and 3 levels, items 3 and 4 are
        // hidden; with a pool of 2 and 4 levels, two items are created and added.
        for (int i = 0, count = Mathf.Max(listCount, turnCount); i < count; i++)
        {
            SigItemNew tempItem;
            if (i < listCount)
            {
                tempItem = _cacheSigItemNew[i];
            }
            else
            {
                tempItem = UIManager.Instance.CreateUI<SigItemNew>(SigleItemPref, SigItemLayout);
                _cacheSigItemNew.Add(tempItem);
            }

            if (i < turnCount)
            {
                tempItem.Init(this);
                // Each item receives its tag, its index and the whole sorted list.
                tempItem.UpdateItem(missions[i], isNew, i, missions);
                tempItem.gameObject.SetActive(true);
            }
            else
            {
                tempItem.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Beginner items are described by CurNuwPlaInfo and normal items by CurMissionInfo. The dialog
    /// key is mission_opponent_word_ followed by that tag.
    /// </summary>
    public void OnSigItemSlt(SigItemNew item)
    {
        _cacheSltSigItem = item;
        if (item.IsNewPlayer)
        {
            _curSltNewPlaInfo = item.CurNuwPlaInfo;
            UpdateEnrPokes(item.CurNuwPlaInfo.EnerPokes);
            TextTips.text = GameMsgManager.GetMsg("solo_mission", string.Format("mission_opponent_word_{0}", item.CurNuwPlaInfo.BeginnerTag));
        }
        else
        {
            _curSltMissionInfo = item.CurMissionInfo;
            UpdateEnrPokes(item.CurMissionInfo.BattlePikemonInfo);
            TextTips.text = GameMsgManager.GetMsg("solo_mission", string.Format("mission_opponent_word_{0}", item.CurMissionInfo.LevelTag));
        }

        // Runs after the tag info above is set, with the same mode flag.
        UpdateDesItems(item.IsNewPlayer);

        for (int i = 0; i < _cacheSigItemNew.Count; i++)
        {
            _cacheSigItemNew[i].SetSltGO(_cacheSigItemNew[i] == item);
        }

        if (DiaUIAni != null)
        {
            Loom.QueueOnMainThread(() =>
            {
                DiaUIAni.PlayAnim("PopupShow");
            });
        }

        // The ScrollRect is expected on the level layout's parent object.
        ScrollRect curRect = SigItemLayout.parent.gameObject.GetComponent<ScrollRect>();

        int curIdx = 0;
        int allCount = _cacheSigItemNew.Count;
        for (int i = 0; i < _cacheSigItemNew.Count; i++)
        {
            if (_cacheSigItemNew[i] == item)
            {
                curIdx = i;
                break;
            }
        }

        // Normalized vertical position, where 1 is the top. With 10 items, index 4 gives 0.5,
        // index 0 gives 0.9 and is clamped to 1, and index 8 gives 0.1 and is clamped to 0. An
        // item not found in the pool leaves the index at 0.
        float endPosIndex = 1 - (curIdx + 1f) / allCount;

        if (endPosIndex < 0.3f)
        {
            curRect.verticalNormalizedPosition = 0f;
        }
        else if (endPosIndex > 0.8f)
        {
            curRect.verticalNormalizedPosition = 1f;
        }
        else
        {
            curRect.verticalNormalizedPosition = endPosIndex;
        }

        // The same clamped position is applied again after 0.1 s, so the final position is the
        // computed one even if the content changes size in between.
        Loom.QueueOnMainThreadWithDely(() =>
        {
            if (endPosIndex < 0.3f)
            {
                curRect.verticalNormalizedPosition = 0f;
            }
            else if (endPosIndex > 0.8f)
            {
                curRect.verticalNormalizedPosition = 1f;
            }
            else
            {
                curRect.verticalNormalizedPosition = endPosIndex;
            }
        }, 0.1f);
    }

    /// <summary>
    /// Always fills three slots: missing opponents show as UpdateItem(null) in a still-active slot,
    /// and opponents beyond the third are not shown. For example, two opponents leave the third
    /// slot empty.
    /// </summary>
    private void UpdateEnrPokes(List<PokemonInfo> pokes)
    {
        int listCount = _cacheSigPokeItems.Count;
        int turnCount = pokes.Count;

        for (int i = 0, count = 3; i < count; i++)
        {
            SigPokeItemNew tempItem;
            if (i < listCount)
            {
                tempItem = _cacheSigPokeItems[i];
            }
            else
            {
                tempItem = UIManager.Instance.CreateUI<SigPokeItemNew>(PokeItemPref, PokeLayout);
                _cacheSigPokeItems.Add(tempItem);
            }

            if (i < turnCount)
            {
                tempItem.UpdateItem(pokes[i]);
                tempItem.gameObject.SetActive(true);
            }
            else
            {
                tempItem.UpdateItem(null);
                tempItem.gameObject.SetActive(true);
            }
        }
    }

    private void UpdateDesItems(bool isNewPlayer)
    {
        int listCount = _cacheDesItems.Count;
        // Description indices passed to items start at 1, giving 1 for beginner levels and 1 to 3
        // for normal levels.
        int turnCount = isNewPlayer ? 1 : 3;

        for (int i = 0, count = Mathf.Max(listCount, turnCount); i < count; i++)
        {
            SigDesItem tempItem;
            if (i < listCount)
            {
                tempItem = _cacheDesItems[i];
            }
            else
            {
                tempItem = UIManager.Instance.CreateUI<SigDesItem>(StarDesItemPref, StarDesLayout);
                _cacheDesItems.Add(tempItem);
            }

            if (i < turnCount)
            {
                tempItem.Init(this);
                tempItem.UpdateDesItem(i + 1, isNewPlayer);
                tempItem.gameObject.SetActive(true);
            }
            else
            {
                tempItem.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Linear search over the whole pool, hidden entries included, returning the first item whose
    /// tag matches, or null.
    /// </summary>
    public SigItemNew GetSigItemByTag(int tag, bool isNewPlayer)
    {
        for (int i = 0; i < _cacheSigItemNew.Count; i++)
        {
            if (isNewPlayer)
            {
                if (_cacheSigItemNew[i].CurNuwPlaInfo.BeginnerTag == tag)
                {
                    return _cacheSigItemNew[i];
                }
            }
            else
            {
                if (_cacheSigItemNew[i].CurMissionInfo.LevelTag == tag)
                {
                    return _cacheSigItemNew[i];
                }
            }
        }
        return null;
    }

    #region 事件
    private object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        return null;
    }

    /// <summary>
    /// The beginner path refreshes with auto-selection. The normal path skips auto-selection and
    /// reselects the previously highlighted item instead.
    /// </summary>
    private object OnUpdateWithJump(string msg, params object[] args)
    {
        if (IsNewPlayer)
        {
            UpdatePanelNewPlayer(false);
        }
        else
        {
            UpdatePanelNormal(CacheInfo, true);
            OnSigItemSlt(_cacheSltSigItem);
        }

        return null;
    }

    /// <summary>
    /// Raised after the confirm panel. It sends the selected level's tag with the team from
    /// SiginResetManager, and on success records league, badge and level for the return to this
    /// panel.
    /// </summary>
    private object SingleConfirmPokeSlt(string eventName, object[] args)
    {
        SingModeManager.Ins.RPCMissionStartSoloGame(_curSltMissionInfo.LevelTag, Singleton<SiginResetManager>.Instance.GetAdventureTeamData(),
            (arg) =>
        {
            var result = (arg as SprotoType.c2s.mission_start_solo_game.response);
            if (result.result)
            {
                SingModeManager.Ins.SingleModeActive = true;
                SingModeManager.Ins.BattleLegueTag = ParSigPanel.CurSltLege;
                SingModeManager.Ins.BattleBadgesTag = CacheInfo.BadgeTag;
                SingModeManager.Ins.BattleLevelTag = _curSltMissionInfo.LevelTag;
            }
        });

        return null;
    }
    #endregion

    #region 馆主解开副本池
    /// <summary>
    /// First raises the player-info update event. If a badge unlock is pending, it plays the map
    /// effect; its callback enables the map item and resets the pending tag to 0, so the effect
    /// plays only once.
    /// </summary>
    public void CheckHasBadgeUnlock()
    {
        EventDispatcher.Instance.DispatchEvent((int)NotifyTypes.SingleGymUpdatePlayerInfo);

        if (SingModeManager.Ins.CacheUnlockBadge != 0)
        {
            ParSigPanel.CacheMapObject.CreateBadgeUnlockEft(SingModeManager.Ins.CacheUnlockBadge, () =>
            {
                SigMapObjectItem item = ParSigPanel.CacheMapObject.GetMapObjectItemByTag(SingModeManager.Ins.CacheUnlockBadge);
                if (item != null)
                {
                    item.ActiveObject.SetActive(true);
                    item.DisActiveObject.SetActive(false);
                    item.BtnItem.interactable = true;
                }
                SingModeManager.Ins.CacheUnlockBadge = 0;
            });
        }
    }
    #endregion

    /// <summary>
    /// Returns the first config whose Id matches, or null if none does.
    /// </summary>
    public GuanzhuImageInfo GetImagePrefByID(int id)
    {
        for (int i = 0; i < AllImagePrefInfos.Count; i++)
        {
            if (AllImagePrefInfos[i].Id == id)
            {
                return AllImagePrefInfos[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Portrait placement edited in the inspector; the defaults of zero offset and scale factors of
    /// 1 leave the prefab as it is.
    /// </summary>
    [Serializable]
    public class GuanzhuImageInfo
    {
        public int Id;
        public Vector3 Offset = Vector3.zero;
        public float XScale = 1;
        public float YScale = 1;
        public float ZScale = 1;
    }
}
