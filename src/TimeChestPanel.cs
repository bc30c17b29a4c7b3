/*
 * Shows one research slot's poke ball chest and lets the player start its research, collect it
 * when finished, or finish it early with key fragments or gold. Show(true, info, rank) stores the
 * slot data and the rank, looks up the chest config by tag, and UpdatePanel then fills the status
 * area, the drop ranges and the list of pokemon the chest can hold. UpdatePokeBallStatus picks a
 * button state from three checks: whether another ball is researching, whether this slot has a
 * finish time, and whether the reward is ready. It runs again on every player info update event.
 * The button handlers send RPCs through TimeChestManager and, when the result is true, show
 * rewards, close the panel and adjust local player counters, while Update reprices the early
 * finish about once a second.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
using SprotoType;
using Sproto;

public class TimeChestPanel : BasePopupPanel
{
    public GameObject PokeItemPref;
    public GameObject ChestItemPref;
    public Transform PokeLayout;

    public Button BtnUnlockQue;
    public GameObject CheckMarkGO;

    public Text TextGold;
    public Text TextCard;
    public Text TextFleg;
    public GameObject DiamondBG;
    public GameObject FragmentBG;

    [Space(5)]
    public Text TextRemindDes;
    public Text TextReminTime;
    public Text TextUpCount, TextUpImCount;
    public Text TextUpImDisCount;
    public Text TextKeyFragment;
    public Button BtnUp, BtnDirectDone, BtnCanGet, BtnStartUnLock;
    public Color ChestKeyFull = Color.green;
    public Color ChestKeyEmpty = Color.red;
    public Button BtnClose;
    /// <summary>
    /// Row item attached through SetTimeChesetItem; when it reports IsInUnlockQueue, the status
    /// description is replaced by a queue message.
    /// </summary>
    private TimeChestItem CurTimeChestItem = null;
    [NonSerialized]
    private List<TimeChestItem> _cacheTimeChestItems = new List<TimeChestItem>();
    [NonSerialized]
    private List<PokeScanItem> _cachePokeScanItems = new List<PokeScanItem>();
    /// <summary>
    /// Slot data passed as args[0] to Show; its SoltIndex goes into every RPC, and its tag and rank
    /// drive every config lookup.
    /// </summary>
    public ResearchSoltInfo CacheInfo
    {
        get;
        private set;
    }
    /// <summary>
    /// Re-fetched by tag on each status refresh and may be null, in which case the status update
    /// returns early and Update skips its repricing.
    /// </summary>
    public TimeChestConfigData ConfigData
    {
        get;
        private set;
    }
    /// <summary>
    /// Rank passed as args[1] to Show and forwarded unchanged to GeneralChestOpenPanel whenever
    /// rewards are displayed.
    /// </summary>
    private int originPokeBallRank = 1;

    /// <summary>
    /// True only when the manager reports some ball researching and this slot has no finish time,
    /// meaning a different slot holds the research. Example: this slot's finish time is 0 and
    /// another slot is busy, so the result is true; if this slot is the one researching, its finish
    /// time is above 0 and the result is false.
    /// </summary>
    private bool isAnyBallResearching
    {
        get
        {
            return TimeChestManager.Ins.IsAnyPokeBallResearching() &&
            !(CacheInfo.ResearchFinishTime > 0);
        }
    }
    /// <summary>
    /// Expects args[0] to be a ResearchSoltInfo and args[1] a boxed int; the int cast throws if
    /// args[1] is missing or of another type. ConfigData must be looked up before UpdatePanel
    /// because the state methods read it.
    /// </summary>
    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if (show)
        {
            CacheInfo = args[0] as ResearchSoltInfo;
            originPokeBallRank = (int)args[1];
            ConfigData = TimeChestConfig.Ins.GetTimeChestConfigData(CacheInfo.PokeBallTag);
            UpdatePanel();
            CheckQueEnable();
        }
    }
	
    /// <summary>
    /// Hiding through this overload also restores the main scene's primary object via InfoManager.
    /// </summary>
    public override void Show (bool show)
    {
        base.Show (show);
        if (!show) {
            InfoManager.Instance.SetMSPrimaryGO (true);
        }
    }
    /// <summary>
    /// Refreshes the status right away so the queue message from CurTimeChestItem takes effect
    /// without waiting for an event.
    /// </summary>
    public void SetTimeChesetItem(TimeChestItem item)
    {
        CurTimeChestItem = item;
        UpdatePokeBallStatus();
    }
    /// <summary>
    /// Entry point for TimeChestUpScanPanel's confirm button; sends this slot's index to the
    /// server's rank-improve RPC and reads only the result flag.
    /// </summary>
    public void OnUpgrateConfirm()
    {
        TimeChestManager.Ins.RPCGenImprovePokeBallRank(CacheInfo.SoltIndex, new RpcRspHandler((SprotoTypeBase arg) =>
        {
            bool result = (arg as SprotoType.c2s.general_improve_poke_ball_rank.response).result;
            if (result)
            {

            }
        }));
    }
    protected override void InitEvent()
    {
        base.InitEvent();
        // originEnable is captured before sending, so the callback applies the inverse of the
        // value seen at click time. CheckQueEnable below is called right after the RPC is sent,
        // without waiting for the callback.
        BtnUnlockQue.onClick.AddListener(() => {
            bool originEnable = InfoManager.Instance.CurPlayerInfo.EnableResearchQueue;
            TimeChestManager.Ins.RPCSetUpResearchQueue (!originEnable , new RpcRspHandler ((SprotoTypeBase arg) => {
                bool result = (arg as SprotoType.c2s.general_setup_research_queue.response).result;
                if (result) {
                    InfoManager.Instance.CurPlayerInfo.UseResearchQueue (!originEnable);
                }
            }));
            CheckQueEnable ();

        });

        // Key fragments take priority: if the player holds at least the fragment cost for this
        // rank, a confirm dialog spends fragments; otherwise a gold price is computed and charged.
        BtnDirectDone.onClick.AddListener(() =>
        {
            //prior key
            int needKey = ConfigData.GetDirectEarnFragCost(CacheInfo.PokeBallRank).ItemCount;

			if (InfoManager.Instance.CurPlayerInfo.ResearchBallFrag >= needKey)
            {
                string content = GameMsgManager.GetMsg("common", "reserch_confirm_key");
                Util.ShowDialogConfirmable(content, () =>
                {
                    TimeChestManager.Ins.RPCGenDirectEarnPokeballReward(CacheInfo.SoltIndex, new RpcRspHandler((SprotoTypeBase arg) =>
                    {
						bool result = (arg as SprotoType.c2s.general_direct_earn_poke_ball_reward.response).result;
                        if (result)
                        {
                            // Each reward entry is wrapped in a ResearchRewardInfo and its items
                            // are flattened into one list for the chest opening panel.
                            var rewards = (arg as SprotoType.c2s.general_direct_earn_poke_ball_reward.response).reward;

                            FBLogEHelper.Ins.OpenAChestInResearch();
                            {
                                List<ItemInfo> rewardItems = new List<ItemInfo>();

                                for (int i = 0; i < rewards.Count; i++)
                                {
                                    var rankReward = new ResearchRewardInfo(rewards[i]);
                                    rewardItems.AddRange(rankReward.RewardItem);
                                }

                                UIManager.Instance.ShowUI<GeneralChestOpenPanel>(true, rewardItems, originPokeBallRank);

                            }

                            // The panel closes first, then the local counters change; incrementing
                            // ResearchDirectEarnCount moves the next discount lookup to the next
                            // purchase index.
                            Show(false);

                            InfoManager.Instance.CurPlayerInfo.ResearchDirectEarnCount++;
                            InfoManager.Instance.CurPlayerInfo.SetPokeBallFragment(needKey, false, true);
                            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnDirectUnlockResChest);

                        }
                    }));
                });
            }
            else
            {
                //prior treasure
                int needFee = 0;
                // The gold price scales with the share of research time still left, capped by Min
                // at the full time so the share never exceeds 1. Example: full time 3600, left
                // 900, discount 0.8, full cost 100 gives rate 900/3600*0.8 = 0.2 and needFee 20.
                // The int cast truncates, so 7.5 becomes 7.
                if (!isAnyBallResearching)
                {
                    int left = TimeChestManager.Ins.GetCurLeftTime(CacheInfo);
                    int researchNeedTime = ConfigData.GetResearchTimeByRank(CacheInfo.PokeBallRank);

                    researchNeedTime = Mathf.Min(left, researchNeedTime);//研究完成剩余时间
                    //discount
                    float directRate = PokeballDiscountConfig.Ins.GetDiscount(InfoManager.Instance.CurPlayerInfo.ResearchDirectEarnCount + 1);
                    float rate = ((float)researchNeedTime) / (ConfigData.GetResearchTimeByRank(CacheInfo.PokeBallRank)) * directRate;
                    needFee = (int)(ConfigData.GetDirecEarnCost(CacheInfo.PokeBallRank).ItemCount * rate);
                }
                else
                {
                    // While another slot is researching, this ball has no elapsed time, so the
                    // full cost times the discount is charged.
                    float directRate = PokeballDiscountConfig.Ins.GetDiscount(InfoManager.Instance.CurPlayerInfo.ResearchDirectEarnCount + 1);
                    needFee = (int)(ConfigData.GetDirecEarnCost(CacheInfo.PokeBallRank).ItemCount * directRate);
                }


                int treasureLeft = InfoManager.Instance.CurPlayerInfo.Gold;
                // Without enough gold, the confirm dialog leads to MallManager.BuyGold instead of
                // sending the RPC.
                if (needFee <= treasureLeft)
                {
                    string content = GameMsgManager.GetMsg("common", "reserch_confirm_diamond");
                    Util.ShowDialogConfirmable(content, () =>
                        {
                            TimeChestManager.Ins.RPCGenDirectEarnPokeballReward(CacheInfo.SoltIndex, new RpcRspHandler((SprotoTypeBase arg) =>
                                {
									bool result = (arg as SprotoType.c2s.general_direct_earn_poke_ball_reward.response).result;
                                    if (result)
                                    {
                                        var rewards = (arg as SprotoType.c2s.general_direct_earn_poke_ball_reward.response).reward;

                                        FBLogEHelper.Ins.OpenAChestInResearch();
                                        // Logs the gold amount spent, as computed before the
                                        // dialog opened.
                                        FBLogEHelper.Ins.LogDiaBuyReserChestSpeed(needFee);
                                        {
                                            List<ItemInfo> rewardItems = new List<ItemInfo>();

                                            for (int i = 0; i < rewards.Count; i++)
                                            {
                                                var rankReward = new ResearchRewardInfo(rewards[i]);
                                                rewardItems.AddRange(rankReward.RewardItem);
                                            }

                                            UIManager.Instance.ShowUI<GeneralChestOpenPanel>(true, rewardItems, originPokeBallRank);

                                        }

                                        Show(false);

                                        InfoManager.Instance.CurPlayerInfo.ResearchDirectEarnCount++;
                                        InfoManager.Instance.CurPlayerInfo.SetGold(needFee, false, true);
                                        GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnDirectUnlockResChest);
                                    }
                                }));
                        });

                }
                else
                {
                    string content = GameMsgManager.GetMsg("common", "purchus_fail_desc_gold");
                    Util.ShowDialogConfirmable(content, () =>
                    {
                        MallManager.Instance.BuyGold();
                    });
                }
            }
        });

        // Finds the upgrade subpanel among the children, including inactive ones. The parent must
        // be set before Show because the subpanel's UpdatePanel reads this panel's ConfigData and
        // CacheInfo.
        BtnUp.onClick.AddListener(() =>
        {
            TimeChestUpScanPanel upScanPanel = GetComponentInChildren<TimeChestUpScanPanel>(true);
            upScanPanel.SetParPanel(this);
            upScanPanel.Show(true);
        });

        // Collects a finished chest; the reward list is built the same way as for early finish,
        // but no counters are changed locally.
        BtnCanGet.onClick.AddListener(() =>
        {
            TimeChestManager.Ins.RPCGenNormalEarnPokeballReward(CacheInfo.SoltIndex, new RpcRspHandler((SprotoTypeBase arg) =>
            {
				bool result = (arg as SprotoType.c2s.general_normal_earn_poke_ball_reward.response).result;
                if (result)
                {
                    var rewards = (arg as SprotoType.c2s.general_normal_earn_poke_ball_reward.response).reward;

                    FBLogEHelper.Ins.OpenAChestInResearch();

                    List<ItemInfo> rewardItems = new List<ItemInfo>();

                    for (int i = 0; i < rewards.Count; i++)
                    {
                        var rankReward = new ResearchRewardInfo(rewards[i]);
                        Debug.Log("数目:" + rankReward.RewardItem.Count);
                        for (int j = 0; j < rankReward.RewardItem.Count; j++)
                        {
                            rewardItems.Add(rankReward.RewardItem[j]);
                        }
                    }

                    UIManager.Instance.ShowUI<GeneralChestOpenPanel>(true, rewardItems, originPokeBallRank);

                    Show(false);

                    GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnGetResearchChest);
                }
            }));
        });

        // Starts research on this slot; on success only a guide event is sent, and the display
        // changes only when UpdatePokeBallStatus runs again.
        BtnStartUnLock.onClick.AddListener(() =>
        {
            TimeChestManager.Ins.RPCGenStartPokeBallResearch(CacheInfo.SoltIndex, new RpcRspHandler((SprotoTypeBase arg) =>
            {
				bool result = (arg as SprotoType.c2s.general_start_pokemon_ball_research.response).result;
                if (result)
                {
                    GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnStartResearch);
                }
            }));
        });

        // Unlike Show(false) alone, closing through this button also restores the main scene
        // object and tells the guide system the player returned.
        BtnClose.onClick.AddListener(()=>{
            Show(false);
            InfoManager.Instance.SetMSPrimaryGO(true);
            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnComeBackToMainScene);
        });

        // The subscription is removed in RemoveEvent, so the handler fires only between InitEvent
        // and RemoveEvent.
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnUpdatePlayerInfo, OnUpdatePlayerInfo);
    }
    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnUpdatePlayerInfo, OnUpdatePlayerInfo);

    }
    /// <summary>
    /// The status is updated first; the drop ranges and pokemon list depend only on CacheInfo's tag
    /// and rank.
    /// </summary>
    public void UpdatePanel()
    {
        UpdatePokeBallStatus();
        UpdateMayDrop();
        UpdateProPoke();
    }
    #region private methods
    /// <summary>
    /// 更新上方状态
    /// </summary>
    private void UpdatePokeBallStatus()
    {
        if(CacheInfo == null)
        {
            return;
        }
        // Re-fetched so that a changed CacheInfo tag takes effect; a missing config stops the
        // update before any text or button is touched.
        ConfigData = TimeChestConfig.Ins.GetTimeChestConfigData(CacheInfo.PokeBallTag);
        if (ConfigData == null)
        {
            return;
        }

        TextKeyFragment.text = InfoManager.Instance.CurPlayerInfo.ResearchBallFrag.ToString();

        UICountDownCV countDownCV = TextReminTime.GetComponent<UICountDownCV>();
        // The countdown is disabled up front so that only the still-researching branch below runs
        // it.
        countDownCV.enabled = false;
        //if at least one chest is arsing
        if (isAnyBallResearching)
        {
            // Another slot is busy, so this chest can only be finished early, priced without any
            // elapsed time.
            EnterDirectDoneStateNoReserach(ConfigData);
        }
        else
        {
            // A finish time of 0 or less means research never started, so the start button and the
            // full research time are shown.
            if (CacheInfo.ResearchFinishTime <= 0)//未开始研究（不为零表示该宝箱已在研究中）
            {
                EnterCanUnLockState(ConfigData);
            }
            else
            {
                bool canAward = TimeChestManager.Ins.CanGetChestReward(CacheInfo);
                if (canAward)
                {
                    EnterCanGetState();
                }
                else
                {
                    TextRemindDes.text = GameMsgManager.GetMsg("common", "text_chestscan_time_desc1");
                    int countDown = TimeChestManager.Ins.GetCurLeftTime(CacheInfo);
                    countDownCV.enabled = true;
                    // When the countdown ends, the panel switches to the collect state by itself;
                    // until then the early finish state below stays active.
                    countDownCV.StartCountDown(countDown,()=>{
							EnterCanGetState();
						});
                    EnterDirecDoneState(ConfigData);
                }
            }
        }

        // Runs after the state branch so the queue message overrides whatever description that
        // branch set.
        if(CurTimeChestItem != null && CurTimeChestItem.IsInUnlockQueue)
        {
            TextRemindDes.text = "其他研究正在进行中....";
        }

    }
    /// <summary>
    /// Each range shows as "min~max", or as the max alone when min &gt;= max. Example: CopperMin 5
    /// and CopperMax 20 give "5~20"; 10 and 10 give "10". Without a config entry the texts keep
    /// their previous values.
    /// </summary>
    private void UpdateMayDrop()
    {
        MallBallRandomWeightConfigData randomWCfg = MallBallRandomWeightConfig.Ins.GetRandomWConfigData(
                                                        CacheInfo.PokeBallTag, CacheInfo.PokeBallRank);
        if (randomWCfg != null)
        {
            if (randomWCfg.CopperMin >= randomWCfg.CopperMax)
            {
                TextGold.text = string.Format("{0}", randomWCfg.CopperMax);
            }
            else
            {
                TextGold.text = string.Format("{0}~{1}", randomWCfg.CopperMin, randomWCfg.CopperMax);
            }

            if (randomWCfg.CardMin >= randomWCfg.CardMax)
            {
                TextCard.text = string.Format("{0}", randomWCfg.CardMax);
            }
            else
            {
                TextCard.text = string.Format("{0}~{1}", randomWCfg.CardMin, randomWCfg.CardMax);
            }

            if (randomWCfg.PieceMin >= randomWCfg.PieceMax)
            {
                TextFleg.text = string.Format("{0}", randomWCfg.PieceMax);
            }
            else
            {
                TextFleg.text = string.Format("{0}~{1}", randomWCfg.PieceMin, randomWCfg.PieceMax);
            }
        }

    }
    private void UpdateProPoke()
    {
        List<PokemonInfo> infos = new List<PokemonInfo>();
        MallBallRandomWeightConfigData randomWCfg = MallBallRandomWeightConfig.Ins.GetRandomWConfigData(
                                                    CacheInfo.PokeBallTag, CacheInfo.PokeBallRank);
        if (randomWCfg != null)
        {
            for (int i = 0; i < randomWCfg.PokemonTags.Count; i++)
            {
                // Looks up the player's own PokemonInfo for each tag the chest can yield; Find
                // returns the first match in the player's collection.
                PokemonInfo firstInfo = InfoManager.Instance.CurPlayerInfo.CurPokemonInfo.Find(
                    info => info.PokemonTag == randomWCfg.PokemonTags[i]);
                infos.Add(firstInfo);
            }
        }

        // Sorted by the client config's PokeIndex before the list items are bound.
        infos.Sort(OnSortByPokemonIndex);
        UpPokes(infos);
    }
    /// <summary>
    /// Dispatches the finish-research guide event every time this state is entered, which includes
    /// each status refresh of a ready chest.
    /// </summary>
    private void EnterCanGetState()
    {
        TextRemindDes.text = GameMsgManager.GetMsg("common", "text_chestscan_time_desc2");
        TextReminTime.text = "00:00:00";
        BtnDirectDone.gameObject.SetActive(false);
        BtnCanGet.gameObject.SetActive(true);
        BtnStartUnLock.gameObject.SetActive(false);

        GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnFinishResearch);
    }
    /// <summary>
    /// Shows the full research time for the current rank and leaves only the start button visible.
    /// </summary>
    private void EnterCanUnLockState(TimeChestConfigData configData)
    {
        TextRemindDes.text = GameMsgManager.GetMsg("common", "text_chestscan_time_desc2");
        TextReminTime.text = Util.GetFormatTime(configData.GetResearchTimeByRank(CacheInfo.PokeBallRank));
        BtnDirectDone.gameObject.SetActive(false);
        BtnCanGet.gameObject.SetActive(false);
        BtnStartUnLock.gameObject.SetActive(true);
    }
    private void EnterDirecDoneState(TimeChestConfigData configData)
    {
        BtnDirectDone.gameObject.SetActive(true);
        int researchNeedTime = configData.GetResearchTimeByRank(CacheInfo.PokeBallRank);
        int left = TimeChestManager.Ins.GetCurLeftTime(CacheInfo);

        researchNeedTime = Mathf.Min(left, researchNeedTime);//研究完成剩余时间
        //discount
        float directRate = PokeballDiscountConfig.Ins.GetDiscount(InfoManager.Instance.CurPlayerInfo.ResearchDirectEarnCount + 1);
        // Same remaining-share pricing as the click handler: the price is the full cost times
        // (left / full time) times the discount.
        float rate = ((float)researchNeedTime) / (configData.GetResearchTimeByRank(CacheInfo.PokeBallRank)) * directRate;

        Debug.LogWarning(" direct rate: " + directRate);

        // The price is truncated here; Update later recomputes it with Mathf.Ceil, so the shown
        // gold price can rise by one after the first repricing.
        int priceFee = (int)(configData.GetDirecEarnCost(CacheInfo.PokeBallRank).ItemCount * rate);
        int prinFrag = configData.GetDirectEarnFragCost(CacheInfo.PokeBallRank).ItemCount;
        Debug.Log("花费钥匙碎片：" + prinFrag);
        // The fragment cost is never discounted, so the discount badge is hidden whenever
        // fragments cover it; on the gold path it is hidden only when the discount is 1 or more.
        if (InfoManager.Instance.CurPlayerInfo.ResearchBallFrag >= prinFrag)
        {
            DiamondBG.SetActive(false);
            FragmentBG.SetActive(true);

            TextUpImCount.text = string.Format("{0}/{1}", InfoManager.Instance.CurPlayerInfo.ResearchBallFrag, prinFrag);
            TextUpImCount.color = ChestKeyFull;

            TextUpImDisCount.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            DiamondBG.SetActive(true);
            TextUpImDisCount.transform.parent.gameObject.SetActive(true);
            FragmentBG.SetActive(false);

            TextUpImCount.text = string.Format("{0}/{1}", InfoManager.Instance.CurPlayerInfo.Gold, priceFee);
            TextUpImCount.color = InfoManager.Instance.CurPlayerInfo.Gold >= priceFee ? ChestKeyFull : ChestKeyEmpty;

            if (directRate >= 1f)
            {
                TextUpImDisCount.transform.parent.gameObject.SetActive(false);
            }
        }

        // Example: directRate 0.8 gives "-20%". The text is set even when its badge is hidden.
        TextUpImDisCount.text = string.Format("-{0}%", (1 - directRate) * 100);

        BtnCanGet.gameObject.SetActive(false);
        BtnStartUnLock.gameObject.SetActive(false);
    }
    /// <summary>
    /// Used when another slot is researching: there is no remaining-time share, only the full cost
    /// times the discount, truncated to int.
    /// </summary>
    private void EnterDirectDoneStateNoReserach(TimeChestConfigData configData)
    {
        //discount
        float directRate = PokeballDiscountConfig.Ins.GetDiscount(InfoManager.Instance.CurPlayerInfo.ResearchDirectEarnCount + 1);
        int priceFee = (int)(configData.GetDirecEarnCost(CacheInfo.PokeBallRank).ItemCount * directRate);
        int prinFrag = configData.GetDirectEarnFragCost(CacheInfo.PokeBallRank).ItemCount;
        Debug.Log("花费钥匙碎片：" + prinFrag);
        if (InfoManager.Instance.CurPlayerInfo.ResearchBallFrag >= prinFrag)
        {
            DiamondBG.SetActive(false);
            FragmentBG.SetActive(true);

            TextUpImCount.text = string.Format("{0}/{1}", InfoManager.Instance.CurPlayerInfo.ResearchBallFrag, prinFrag);
            TextUpImCount.color = ChestKeyFull;
        }
        else
        {
            DiamondBG.SetActive(true);
            FragmentBG.SetActive(false);
            TextUpImCount.text = string.Format("{0}/{1}", InfoManager.Instance.CurPlayerInfo.Gold, priceFee);

            TextUpImCount.color = InfoManager.Instance.CurPlayerInfo.Gold >= priceFee ? ChestKeyFull : ChestKeyEmpty;
        }

        TextUpImDisCount.text = string.Format("-{0}%", (1 - directRate) * 100);
        BtnDirectDone.gameObject.SetActive(true);
        BtnCanGet.gameObject.SetActive(false);
        BtnStartUnLock.gameObject.SetActive(false);

        // The badge is hidden when there is no discount or when fragments will be spent instead of
        // gold.
        if (directRate >= 1f || InfoManager.Instance.CurPlayerInfo.ResearchBallFrag >= prinFrag)
        {
            TextUpImDisCount.transform.parent.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Reuses pooled items and creates more only as needed. Example: 5 cached and 3 infos means
    /// items 3 and 4 are hidden; 2 cached and 4 infos means two new items are created and cached.
    /// </summary>
    private void UpPokes(List<PokemonInfo> infos)
    {
        int itemCachedCount = _cachePokeScanItems.Count;
        int awardCount = infos.Count;
        int maxCount = Mathf.Max(itemCachedCount, awardCount);
        for (int i = 0; i < maxCount; i++)
        {
            PokeScanItem item;
            if (i < itemCachedCount)
            {
                item = _cachePokeScanItems[i];
            }
            else
            {
                item = UIManager.Instance.CreateUI<PokeScanItem>(PokeItemPref, PokeLayout);
                _cachePokeScanItems.Add(item);
            }

            if (i < awardCount)
            {
                item.UpdateItem(infos[i]);
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }
    #endregion

    private void CheckQueEnable()
    {
        bool queEnable = InfoManager.Instance.CurPlayerInfo.EnableResearchQueue;
        CheckMarkGO.SetActive (queEnable);
    }

    /// <summary>
    /// Entries without client config data compare as equal, so their place in the sort is left to
    /// List.Sort.
    /// </summary>
    private int OnSortByPokemonIndex(PokemonInfo x, PokemonInfo y)
    {
        ClientPokeConfigData pokeXData = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(x.PokemonTag);
        ClientPokeConfigData pokeYData = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(y.PokemonTag);
        if (pokeXData != null && pokeYData != null)
        {
            return pokeXData.PokeIndex.CompareTo(pokeYData.PokeIndex);
        }
        return 0;
    }
    /// <summary>
    /// Realtime timestamp of Update's last repricing; it is set only when a repricing runs.
    /// </summary>
    private float lastCheckTime = 0;
    private object OnUpdatePlayerInfo(string msg, params object[] args)
    {
        UpdatePokeBallStatus();
        CheckQueEnable();

        return null;
    }
    /// <summary>
    /// Reprices at most about once a second while the early finish button is visible and no other
    /// slot blocks research. The fragment path scales the fragment cost by the remaining share and
    /// rounds up; the gold path scales the gold cost by the share times the discount and rounds up.
    /// Example: cost 100 and fee 0.205 give 20.5, rounded up to 21.
    /// </summary>
    void Update() {
        if (BtnDirectDone.gameObject.activeInHierarchy) {
            if (Time.realtimeSinceStartup - lastCheckTime > 1f) {
                if (!isAnyBallResearching && ConfigData != null) {
                    int researchNeedTime = ConfigData.GetResearchTimeByRank(CacheInfo.PokeBallRank);
                    int left = TimeChestManager.Ins.GetCurLeftTime(CacheInfo);

                    researchNeedTime = Mathf.Min(left, researchNeedTime);//研究完成剩余时间
                    float rate = ((float)researchNeedTime) / (ConfigData.GetResearchTimeByRank(CacheInfo.PokeBallRank));
                    float fee = rate * PokeballDiscountConfig.Ins.GetDiscount(InfoManager.Instance.CurPlayerInfo.ResearchDirectEarnCount + 1);

                    // Whether fragments are enough is checked against the full fragment cost,
                    // although the number shown is the scaled one.
                    if (InfoManager.Instance.CurPlayerInfo.ResearchBallFrag >=
                        ConfigData.GetDirectEarnFragCost(CacheInfo.PokeBallRank).ItemCount) {
                        DiamondBG.SetActive(false);
                        FragmentBG.SetActive(true);

                        int priceFrag = (int)Mathf.Ceil(ConfigData.GetDirectEarnFragCost(CacheInfo.PokeBallRank).ItemCount * rate);
                        int frag = InfoManager.Instance.CurPlayerInfo.ResearchBallFrag;
                        TextUpImCount.text = string.Format("{0}/{1}", frag, priceFrag);
                        TextUpImCount.color = ChestKeyFull;
                    } else {
                        DiamondBG.SetActive(true);
                        FragmentBG.SetActive(false);

                        int priceFee = (int)Mathf.Ceil(ConfigData.GetDirecEarnCost(CacheInfo.PokeBallRank).ItemCount * fee);
                        int gold = InfoManager.Instance.CurPlayerInfo.Gold;
                        TextUpImCount.text = string.Format("{0}/{1}", gold, priceFee);
                        TextUpImCount.color = gold >= priceFee ? ChestKeyFull : ChestKeyEmpty;
                    }

                    lastCheckTime = Time.realtimeSinceStartup;
                }
            }
        }
    }
}
