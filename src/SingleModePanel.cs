/*
 * Drives the single-mode screen through three nested selections: league tabs, badge items inside a
 * league, and level items inside a badge. InitUI registers the panel on SingModeManager so child
 * items can route clicks back here. UpdatePanel rebuilds the lists from player info and config,
 * then restores the current selection or the league, badge and level tags stored on
 * SingModeManager. The right side shows one of two layouts: badge progress with its reward, or a
 * level's enemies, recommendations and clear/perfect rewards. Reward claims and league unlocks go
 * through RPCs, and a player-info update event triggers a full refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sproto;

public class SingleModePanel : BaseUI
{

    // 动态生成的UI
    [Header("预制")]
    public GameObject NameObjPref;
    public GameObject SingleItemPref;
    public GameObject LockNextLegue;
    public GameObject ChestScanPanelGO;


    [Space(5)]
    public Transform NamObjLayout;
    public Transform SingleItemLayout;

    public Button BtnClose;

    //--------------------------解锁新的联盟-------------------
    [Header("解锁")]

    public GameObject UnlockLegueGO;
    public Button BntUnlockLegue;

    //--------------------------右面布局-----------------------
    [Header("RihtLayout1")]
    public GameObject RightLayout1;

    public Image ImageXunZhang;
    public Image ImageArrow;

    public GameObject ChestEftGO;

    public Button BtnShowReward;
    public Button BtnShowEarnedReward;
    public Button BtnGetReward;
    public Text TextIntroShow;
    public Text TextRemind;

    [Header("RihtLayout2")]
    public GameObject RightLayout2;
    public Image[] EnermyArray;
    public Image[] RecomArray;
    public GameObject EftGoogGO;
    public GameObject EftPerGO;
    public Button BtnShowGoodReward;
    public Button BtnGetGoodReward;
    public Button BtnShowEarnGoodReward;

    public Button BtnShowPerReward;
    public Button BtnShowEarnPerReward;
    public Button BtnGetPerReward;

    public Button BtnFight;

    /// <summary>
    /// The three selections form a chain; level selection reads CurSltBadge.CacheLvItems, so a
    /// badge must be selected before any level is.
    /// </summary>
    public SingleNameObj CurSltLeguge { get; private set; }

    public SingleItem CurSltBadge { get; private set; }

    public SingleLvItem CurSltItem { get; private set; }

    /// <summary>
    /// Pooled views reused on every refresh; surplus entries are hidden rather than destroyed, so
    /// this list can hold inactive items.
    /// </summary>
    private List<SingleItem> _cacheSingItems = new List<SingleItem>();

    private List<SingleNameObj> _cacheNameObjs = new List<SingleNameObj>();

    private SingleChestScanPanel _chestScanPanel;

    protected override void InitUI()
    {
        base.InitUI();
        // Child items reach the panel through this reference, so their click handlers need InitUI
        // to have run first.
        SingModeManager.Ins.SingPanel = this;
        _chestScanPanel = ChestScanPanelGO.GetComponent<SingleChestScanPanel>();
    }


    public override void Show(bool show)
    {
        base.Show(show);
        if(show)
        {
            
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
       
        // Clearing before adding keeps a single handler per button should InitEvent run again.
        BtnClose.onClick.RemoveAllListeners();
        BtnClose.onClick.AddListener(()=>
        {
            Show(false);
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kDisableSiglePanelLauyotGO);
        });

        BtnShowReward.onClick.RemoveAllListeners();
        BtnShowReward.onClick.AddListener(()=>
        {
            // Both badge reward buttons open the same list; UpdateRightLayout1 decides which one
            // is visible.
            ShowRewardScanPanel(CurSltBadge.BadgeInfo.BadgeReward);
        });

        BtnShowEarnedReward.onClick.RemoveAllListeners();
        BtnShowEarnedReward.onClick.AddListener(() =>
        {
            ShowRewardScanPanel(CurSltBadge.BadgeInfo.BadgeReward);
        });

        BtnGetReward.onClick.RemoveAllListeners();

        BtnShowGoodReward.onClick.RemoveAllListeners();
        BtnShowGoodReward.onClick.AddListener(() =>
        {
            ShowRewardScanPanel(CurSltItem.SigMissInfo.LevelClearReward);
        });

        BtnShowEarnGoodReward.onClick.RemoveAllListeners();
        BtnShowEarnGoodReward.onClick.AddListener(() =>
        {
            ShowRewardScanPanel(CurSltItem.SigMissInfo.LevelClearReward);
        });

        BtnGetGoodReward.onClick.RemoveAllListeners();
        BtnGetGoodReward.onClick.AddListener(() =>
        {
            // On success the award panel opens and the local record is marked claimed. Layout 2 is
            // then redrawn, so the claim button gives way to the earned-view button.
            SingModeManager.Ins.RPCEardMissonClearReward(CurSltItem.SigMissInfo.LevelTag, new RpcRspHandler((SprotoTypeBase arg) =>
            {
                var rsp = arg as SprotoType.c2s.mission_earn_mission_clear_reward.response;
                if (rsp.result)
                {
                    UIManager.Instance.ShowUI<GeneralAwardPanel>(true, CurSltItem.SigMissInfo.LevelClearReward);
                    CurSltItem.MissRecoInfo.EarnClearReward = true;
                    UpdateRightLayout2(CurSltItem);
                }
                else {
                    //领取失败
                }
            }));
        });

        BtnShowPerReward.onClick.RemoveAllListeners();
        BtnShowPerReward.onClick.AddListener(() =>
        {
            ShowRewardScanPanel(CurSltItem.SigMissInfo.LevelPerfectReward);
        });

        BtnShowEarnPerReward.onClick.RemoveAllListeners();
        BtnShowEarnPerReward.onClick.AddListener(() =>
        {
            ShowRewardScanPanel(CurSltItem.SigMissInfo.LevelPerfectReward);
        });

        BtnGetPerReward.onClick.RemoveAllListeners();
        BtnGetPerReward.onClick.AddListener(() =>
        {
            SingModeManager.Ins.RPCEardMissionPrefectReward(CurSltItem.SigMissInfo.LevelTag, new RpcRspHandler((SprotoTypeBase arg) =>
            {
                var rsp = arg as SprotoType.c2s.mission_earn_mission_prefect_reward.response;
                if (rsp.result)
                {
                    UIManager.Instance.ShowUI<GeneralAwardPanel>(true, CurSltItem.SigMissInfo.LevelPerfectReward);
                    // Must be set before the redraw, since UpdateRightLayout2 reads
                    // EarnPerfectReward to pick the visible buttons.
                    CurSltItem.MissRecoInfo.EarnPerfectReward = true;
                    UpdateRightLayout2(CurSltItem);
                }
                else
                {
                    //领取失败
                }
            }));
        });

        BtnFight.onClick.RemoveAllListeners();
        BtnFight.onClick.AddListener(()=> {
            // Set before the confirm panel is shown, so it is tagged with this panel as its
            // source.
            ExploreManager.Instance.CurConfirmType = ConfirmSltPanelType.kSinglePanel;
            UIManager.Instance.ShowUI<ExploreConfirmPanel>(true);
        });

        BntUnlockLegue.onClick.RemoveAllListeners();
        BntUnlockLegue.onClick.AddListener(()=> {
            var nextLegue = SigMLegueConfig.Ins.GetNextLegutInfo();
            if (nextLegue != null)
            {
                SingModeManager.Ins.RPCUnlockMissionLegue(nextLegue.LegueTag, new RpcRspHandler((SprotoTypeBase arg) =>
                 {
                     var rsp = arg as SprotoType.c2s.mission_unlock_mission_legue.response;
                     if (rsp.result)
                     {
                         // Only the local player info is updated here; the panel itself is not
                         // redrawn by this callback.
                         InfoManager.Instance.CurPlayerInfo.UnlockLegue(nextLegue.LegueTag);
                         //解锁成功
                     }
                     else
                     {
                         //解锁失败               
                     }
                 }));
            }
            else {
                //没有下一个联盟
            }
        });

        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnUpdatePlayerInfo, OnUpdatePalyerInfo);
        // Registered and removed in pairs with the handler below.
        EventDispatcher.Instance.RegistEvent((int)NotifyTypes.SingleGymUpdatePlayerConfirmSlt, SingleConfirmPokeSlt);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnUpdatePlayerInfo, OnUpdatePalyerInfo);
        EventDispatcher.Instance.RemoveEvent((int)NotifyTypes.SingleGymUpdatePlayerConfirmSlt, SingleConfirmPokeSlt);
    }

    //界面打开时更新
    public void UpdatePanel()
    {
        // Order matters: the league tabs must exist before one is chosen, and OnLegueSlt rebuilds
        // the badge items before a badge is picked. Falling back to index 0 needs at least one
        // league tab and one badge item.
        UpdateNextLegueShow();
        UpdateNameObjs(InfoManager.Instance.CurPlayerInfo.MissionLegueInfo);
        // This first badge list comes from the max-index league and is rebuilt by OnLegueSlt just
        // below.
        UpdateSingleBadges(SigMLegueConfig.Ins.GetMaxIndexLegueInfo());
        var targetLegue = CurSltLeguge;
        if (targetLegue == null)
        {
            targetLegue = _cacheNameObjs[0];
            foreach (var item in _cacheNameObjs)
            {
                if (item.LegueTag == SingModeManager.Ins.BattleLegueTag)
                {
                    targetLegue = item;
                    break;
                }
            }
        }

        OnLegueSlt(targetLegue);

        var targetItem = CurSltBadge;
        if (targetItem == null)
        {
            targetItem = _cacheSingItems[0];
            foreach (var item in _cacheSingItems)
            {
                if (item.BadgeInfo.BadgeTag == SingModeManager.Ins.BattleBadgesTag)
                {
                    targetItem = item;
                    break;
                }
            }
        }
        OnLegueItemSlt(targetItem);
        SingleLvItem targetLvItem = CurSltItem;
        // Levels have no fallback: if no record matches BattleLevelTag, no level is selected and
        // layout 1 from the badge selection stays shown.
        if (targetLvItem == null)
        {
            foreach (var item in CurSltBadge.CacheLvItems)
            {
                if (item.MissRecoInfo != null && item.MissRecoInfo.LevelTag == SingModeManager.Ins.BattleLevelTag)
                {
                    targetLvItem = item;
                    break;
                }
            }
        }
        if (targetLvItem != null)
            OnLefueLvItemSlt(targetLvItem);
        // The stored battle tags steer only the first refresh after they were set; clearing them
        // leaves later refreshes to the current selections.
        SingModeManager.Ins.BattleBadgesTag = 0;
        SingModeManager.Ins.BattleLevelTag = 0;
        SingModeManager.Ins.BattleLegueTag = 0;
    }

    public void UpdateNextLegueShow()
    {
        UnlockLegueGO.gameObject.SetActive(false);
        // With no next league, the lock area is hidden and the unlock button stays off from the
        // line above.
        var nextLegueInfo = SigMLegueConfig.Ins.GetNextLegutInfo();
        if (nextLegueInfo == null)
        {
            LockNextLegue.gameObject.SetActive(false);
            return;
        }

        LockNextLegue.gameObject.SetActive(true);

        int num = InfoManager.Instance.CurPlayerInfo.MissionLegueBadge.Count;
        // The unlock button appears once the earned badge count reaches the requirement;
        // otherwise the remaining count is shown, e.g. needing 5 with 3 earned shows 2.
        bool show = num >= nextLegueInfo.UnLockBadgeNum;
        var text = LockNextLegue.GetComponentInChildren<Text>();
        if (show)
        {
            text.text = GameMsgManager.GetMsg("solo_mission", "legue_unlock_label");
            UnlockLegueGO.gameObject.SetActive(true);
        }
        else
        {
            text.text = string.Format(GameMsgManager.GetMsg("solo_mission", "legue_unlock_remain_lable"), nextLegueInfo.UnLockBadgeNum - num);
        }
    }

    /// <summary>
    /// Grow-only pool: missing views are created, extra ones hidden. With 2 cached and 3 leagues,
    /// one view is created and all 3 shown; with 4 cached and 3 leagues, one is hidden.
    /// </summary>
    public void UpdateNameObjs(List<int> infos)
    {
        int lenCache = _cacheNameObjs.Count;
        int lenReal = infos.Count;

        int len = Mathf.Max(lenCache, lenReal);
        // 从尾部开始编辑原来的UI
        for (int i = len - 1; i >= 0; i--)
        {
            SingleNameObj item = null;
            if (i < lenCache)
            {
                item = _cacheNameObjs[i];
            }
            else
            {
                item = UIManager.Instance.CreateUI<SingleNameObj>(NameObjPref, NamObjLayout);
                _cacheNameObjs.Add(item);
            }

            if (i < lenReal)
            {
                item.UpdateItem(infos[i]);
                item.gameObject.SetActive(true);
            }
            else
            {
                // 关掉缓存的UI
                item.gameObject.SetActive(false);
            }
        }
    }

    public void UpdateSingleBadges(SigLegueInfo info)
    {
        if (info == null)
        {
            return;
        }
        UpdateSingleItems(info.BadgeList);
    }

    /// <summary>
    /// Same pooling as UpdateNameObjs, walked front to back.
    /// </summary>
    private void UpdateSingleItems(List<SigLegueInfo.BadgeInfo> infos)
    {
        int lenCache = _cacheSingItems.Count;
        int lenReal = infos.Count;
        int len = Mathf.Max(lenCache, lenReal);

        for (int i = 0; i < len; i++)
        {
            SingleItem item = null;
            if (i < lenCache)
            {
                item = _cacheSingItems[i];
            }
            else
            {
                item = UIManager.Instance.CreateUI<SingleItem>(SingleItemPref, SingleItemLayout);
                _cacheSingItems.Add(item);
            }

            if (i < lenReal)
            {
                item.UpdateSingleItem(infos[i]);
                item.gameObject.SetActive(true);
            }
            else
            {
                // 关掉缓存的UI
                item.gameObject.SetActive(false);
            }
        }
    }

    private int SortItem(SigLegueInfo.BadgeInfo a, SigLegueInfo.BadgeInfo b)
    {
        return a.BadgeTag.CompareTo(b.BadgeTag);
    }

    /// <summary>
    /// Progress is completeRank / BadgePrefectNum, so 2 of 3 fills both images to about 0.67.
    /// Buttons follow these states: not done and not earned shows the preview button, done and
    /// unearned shows the claim button with the chest effect, done and earned shows the earned
    /// view. Earned but not done shows none.
    /// </summary>
    public void UpdateRightLayout1(SigLegueInfo.BadgeInfo info)
    {
        RigLayoutStat(true);
        TextIntroShow.text = GameMsgManager.GetMsg("solo_mission", info.BadgeDescLabel);
        int completeRank = SingModeManager.Ins.GetSingleCompleteRank(info, 3);//3表示三颗星
        int prafect = info.BadgePrefectNum;
        TextRemind.text = string.Format(GameMsgManager.GetMsg("solo_mission", "bagge_remain_num_lable"), completeRank, prafect);
        ImageXunZhang.fillAmount = 1.0f * completeRank / prafect;
        ImageArrow.fillAmount = 1.0f * completeRank / prafect;
        bool succ = completeRank >= prafect;   //完成了单人徽章所有要求
        bool hadEarned = InfoManager.Instance.CurPlayerInfo.MissionLegueBadge.Contains(info.BadgeTag);
        ChestEftGO.gameObject.SetActive(succ && !hadEarned);
        BtnGetReward.gameObject.SetActive(succ && !hadEarned);
        BtnShowReward.gameObject.SetActive(!succ && !hadEarned);
        BtnShowEarnedReward.gameObject.SetActive(succ && hadEarned);
    }

    public void UpdateRightLayout2(SingleLvItem item)
    {
        RigLayoutStat(false);
        for (int i = 0; i < item.SigMissInfo.BattlePikemonInfo.Count; i++)
        {
            // The icon key packs tag and rank as tag * 10 + rank, so tag 25 rank 3 gives "253".
            // EnermyArray and RecomArray need at least as many slots as these lists have entries.
            int pokeTag = item.SigMissInfo.BattlePikemonInfo[i].PokemonTag * 10 + item.SigMissInfo.BattlePikemonInfo[i].PokemonRank;
            EnermyArray[i].sprite = GenericResourceManager.Instance.GetIcon(pokeTag.ToString());
        }

        for (int i = 0; i < item.SigMissInfo.BattleRecoPokemonInfo.Count; i++)
        {
            int pokeTag = item.SigMissInfo.BattleRecoPokemonInfo[i].PokemonTag * 10 + item.SigMissInfo.BattleRecoPokemonInfo[i].PokemonRank;
            RecomArray[i].sprite = GenericResourceManager.Instance.GetIcon(pokeTag.ToString());
        }


        // Clear reward needs rank 1 or more, perfect reward rank 3 or more. A level never played
        // has no mission record yet and counts as rank 0 with nothing claimed.
        MissionRecodeInfo missRecoInfo = item.MissRecoInfo ?? new MissionRecodeInfo(item.MissionTag, 0, false, false);
        bool hadCompGoodReward = !missRecoInfo.EarnClearReward && missRecoInfo.CompleteRank >= 1;//完成了良好的要求并且未领取ClearReward
        bool hadCompPerReward = !missRecoInfo.EarnPerfectReward && missRecoInfo.CompleteRank >= 3;//完成了完美的要求并且未领取PerFReward
        EftGoogGO.SetActive(hadCompGoodReward);
        EftPerGO.SetActive(hadCompPerReward);
       
        // For each reward, exactly one button shows: claim when reached and unclaimed, earned-view
        // when claimed, preview otherwise. Rank 2 with nothing claimed gives claim-good and
        // preview-perfect.
        BtnShowGoodReward.gameObject.SetActive(!missRecoInfo.EarnClearReward && !hadCompGoodReward);
        BtnShowEarnGoodReward.gameObject.SetActive(missRecoInfo.EarnClearReward && !hadCompGoodReward);
        BtnGetGoodReward.gameObject.SetActive(hadCompGoodReward);

        BtnShowPerReward.gameObject.SetActive(!hadCompPerReward && !missRecoInfo.EarnPerfectReward) ;
        BtnShowEarnPerReward.gameObject.SetActive(missRecoInfo.EarnPerfectReward && !hadCompPerReward);
        BtnGetPerReward.gameObject.SetActive(hadCompPerReward);
    }

    /// <summary>
    /// Exactly one of the two right layouts is active at a time.
    /// </summary>
    private void RigLayoutStat(bool lay1)
    {
        RightLayout1.gameObject.SetActive(lay1);
        RightLayout2.gameObject.SetActive(!lay1);
    }

    public void ShowRewardScanPanel(List<SystemItemInfo> infos)
    {
        // Fetched again here in case this runs before InitUI has cached the component.
        if (_chestScanPanel == null)
        {
            _chestScanPanel = ChestScanPanelGO.GetComponent<SingleChestScanPanel>();
        }
        _chestScanPanel.Show(true, infos);
    }

    /// <summary>
    /// Only the badge list is rebuilt; CurSltBadge is kept and may point at a reused view now
    /// showing a different badge.
    /// </summary>
    public void OnLegueSlt(SingleNameObj obj)
    {
        CurSltLeguge = obj;
        var legueInfo = SigMLegueConfig.Ins.GetSigLegueInfoByTag(CurSltLeguge.LegueTag);
        UpdateSingleBadges(legueInfo);

        for (int i = 0; i < _cacheNameObjs.Count; i++)
        {
            _cacheNameObjs[i].SetSltStat(obj == _cacheNameObjs[i]);
        }
    }

    /// <summary>
    /// Every cached badge view is updated, hidden ones included, so only the chosen one keeps both
    /// selected states.
    /// </summary>
    public void OnLegueItemSlt(SingleItem item)
    {
        CurSltBadge = item;
        UpdateRightLayout1(item.BadgeInfo);
        for (int i = 0; i < _cacheSingItems.Count; i++)
        {
            _cacheSingItems[i].SetLevParStat(_cacheSingItems[i] == item);
            _cacheSingItems[i].SetSltGO(_cacheSingItems[i] == item);
        }
    }

    /// <summary>
    /// Needs CurSltBadge to be set, since only that badge's level items are re-highlighted.
    /// </summary>
    public void OnLefueLvItemSlt(SingleLvItem item)
    {
        CurSltItem = item;
        UpdateRightLayout2(item);
        for (int i = 0; i < CurSltBadge.CacheLvItems.Count; i++)
        {
            CurSltBadge.CacheLvItems[i].SetSltGO(CurSltBadge.CacheLvItems[i] == item);
        }
    }

    private object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        // Any player-info change reruns the whole refresh; existing CurSlt selections are kept
        // because they are non-null.
        UpdatePanel();
        return null;
    }

    private object SingleConfirmPokeSlt(string eventName, object[] args)
    {
        return null;
    }
}
