/*
 * Shows one star-rank reward row (rank 1 to 3) for the level selected in the owning
 * SigChildPanelNew, and lets the player claim or preview that rank's reward. UpdateDesItem stores
 * the rank and beginner flag, picks the sprites and text for the rank, and uses the player's
 * record to choose which of the claim, preview and claimed buttons is visible. The click handlers
 * set up in InitEvent read those stored fields back, so UpdateDesItem has to run before a click
 * for the right reward to be used. A successful claim sets the matching flag on the local record
 * and raises two refresh events.
 */
using Sproto;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SigDesItem : BaseUI
{
    public Text TextDes;
    public GameObject DoneGO;
    public GameObject StarActive;
    public GameObject StarDisActive;
    public Button BtnGet;
    public Button BtnScan;
    public Button BtnFinish;
    [Header("特效")]
    public GameObject EftGetLayout;

    /// <summary>
    /// Entries are matched to a rank by GetDesSprite through their Tag. The first match wins. A
    /// rank with no entry leaves the button sprites as they were.
    /// </summary>
    public List<DesSprite> AllSprites = new List<DesSprite>();
    /// <summary>
    /// The rank this row stands for. Only 1, 2 and 3 are handled by the claim and preview switches;
    /// any other value makes both do nothing.
    /// </summary>
    public int CacheCompleteTarRank = 0;   
    /// <summary>
    /// Selects the beginner record path (clear reward only) instead of the mission path (one reward
    /// per rank).
    /// </summary>
    public bool IsNewPlayer;

    [System.Serializable]
    public class DesSprite
    {
        public int Tag;
        public Sprite TarSpriteGet;
        public Sprite TarSpriteScan;
        public Sprite TarSpriteFinish;
    }

    private SigChildPanelNew _parPanel;

    /// <summary>
    /// Has to be called before UpdateDesItem or any click, because every path reads the selected
    /// level from _parPanel.
    /// </summary>
    public void Init(SigChildPanelNew pal)
    {
        _parPanel = pal;
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnGet.onClick.AddListener(()=> 
        {
            // The beginner path always claims the clear reward, whatever rank this row has.
            if (IsNewPlayer)
            {
                BeginnerRecodeInfo begRecInfo = SingModeManager.Ins.GetBeginReInfoByTag(_parPanel._curSltNewPlaInfo.BeginnerTag);

                // The selected info is captured before the async call. The callback then shows the
                // reward of the level that was selected at click time, even if the panel's
                // selection field changes before the response arrives.
                SigNewPlayerInfo cacheNewInfo = _parPanel._curSltNewPlaInfo;

                SingModeManager.Ins.RPCBeginnerEardClearReward(begRecInfo.BeginnerTag, (result) =>
                {

                    SprotoType.c2s.beginner_earn_clear_reward.response res = result as SprotoType.c2s.beginner_earn_clear_reward.response;

                    // On a failed response nothing changes locally and no panel opens.
                    if (res.result == true)
                    {
                        //更新本地信息
                        begRecInfo.EardClearReward = true;

                        //弹出获取物品面板
                        UIManager.Instance.ShowUI<GeneralAwardPanel>(true,cacheNewInfo.LevelClearReward);

                        // Only the beginner claim reports this guide trigger.
                        GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnGetSingleChestReward);

                        // Raised after the local flag is set, so listeners that redraw the level
                        // list and these rows read the claimed state.
                        EventDispatcher.Instance.DispatchEvent((int)Events.UIEvent.kRefreshSingleModeLvList);
                        EventDispatcher.Instance.DispatchEvent((int)Events.UIEvent.kRefreshSingleLvDesItems);
                    }

                });

            }
            else
            {
                // The record object is fetched at click time, and the callback writes the claimed
                // flag into this same object.
                MissionRecodeInfo recInfo = SingModeManager.Ins.GetMissReInfoByTag(_parPanel._curSltMissionInfo.LevelTag);

                SigMissionInfo cacheMissinfo = _parPanel._curSltMissionInfo;

                // Rank 1 claims the clear reward, rank 2 the normal reward and rank 3 the perfect
                // reward. Each one has its own RPC and its own record flag.
                switch (CacheCompleteTarRank)
                {
                    case 1:
                        {
                            SingModeManager.Ins.RPCEardMissonClearReward(_parPanel._curSltMissionInfo.LevelTag, (result) =>
                            {

                                SprotoType.c2s.mission_earn_mission_clear_reward.response res = result as SprotoType.c2s.mission_earn_mission_clear_reward.response;

                                if (res.result == true)
                                {
                                    //更新本地信息
                                    recInfo.EarnClearReward = true;

                                    //弹出获取物品面板
                                    UIManager.Instance.ShowUI<GeneralAwardPanel>(true, cacheMissinfo.LevelClearReward);


                                    EventDispatcher.Instance.DispatchEvent((int)Events.UIEvent.kRefreshSingleModeLvList);
                                    EventDispatcher.Instance.DispatchEvent((int)Events.UIEvent.kRefreshSingleLvDesItems);
                                }
                            });

                            break;
                        }

                    case 2:
                        {
                            SingModeManager.Ins.RPCEardMissionNormalReward(_parPanel._curSltMissionInfo.LevelTag, (result) =>
                            {

                                SprotoType.c2s.mission_earn_mission_normal_reward.response res = result as SprotoType.c2s.mission_earn_mission_normal_reward.response;

                                if (res.result == true)
                                {
                                    //更新本地信息
                                    recInfo.EarnNormalReward = true;

                                    //弹出获取物品面板
                                    UIManager.Instance.ShowUI<GeneralAwardPanel>(true, cacheMissinfo.LevelNormalReward);

                                    EventDispatcher.Instance.DispatchEvent((int)Events.UIEvent.kRefreshSingleModeLvList);
                                    EventDispatcher.Instance.DispatchEvent((int)Events.UIEvent.kRefreshSingleLvDesItems);
                                }
                            });

                            break;
                        }
                    case 3:
                        {
                            SingModeManager.Ins.RPCEardMissionPrefectReward(_parPanel._curSltMissionInfo.LevelTag, (result) =>
                            {

                                SprotoType.c2s.mission_earn_mission_prefect_reward.response res = result as SprotoType.c2s.mission_earn_mission_prefect_reward.response;

                                if (res.result == true)
                                {
                                    //更新本地信息
                                    recInfo.EarnPerfectReward = true;

                                    //弹出获取物品面板
                                    UIManager.Instance.ShowUI<GeneralAwardPanel>(true, cacheMissinfo.LevelPerfectReward);

                                    EventDispatcher.Instance.DispatchEvent((int)Events.UIEvent.kRefreshSingleModeLvList);
                                    EventDispatcher.Instance.DispatchEvent((int)Events.UIEvent.kRefreshSingleLvDesItems);
                                }
                            });

                            break;
                        }
                }

            }


        });

        // The preview and claimed buttons both open the same reward preview.
        BtnScan.onClick.AddListener(ScanRewards);
        BtnFinish.onClick.AddListener(ScanRewards);
    }
    
    /// <summary>
    /// Refreshes this row for one rank. With cacheRank 2 on a mission level, it shows the two-star
    /// text, lights the star if CompleteRank is at least 2, and offers claiming only when
    /// EarnNormalReward is false.
    /// </summary>
    public void UpdateDesItem(int cacheRank,bool isNewPlayer)
    {
        CacheCompleteTarRank = cacheRank;
        IsNewPlayer = isNewPlayer;

        Image btnGetImge = BtnGet.gameObject.GetComponent<Image>();
        DesSprite desSpr = GetDesSprite(cacheRank);
        // A sprite is replaced only when both the Image and a sprite entry for this rank exist.
        if (btnGetImge != null && desSpr != null)
        {
            btnGetImge.sprite = desSpr.TarSpriteGet;
        }

        Image btnScanImg = BtnScan.gameObject.GetComponent<Image>();
        if (btnScanImg != null && desSpr != null)
        {
            btnScanImg.sprite = desSpr.TarSpriteScan;
        }

        Image btnFinishImg = BtnFinish.gameObject.GetComponent<Image>();
        if (btnFinishImg != null && desSpr != null)
        {
            btnFinishImg.sprite = desSpr.TarSpriteFinish;
        }

        // Hidden first. It is turned back on only when a reward can be claimed. If the record is
        // null, the effect stays hidden and the three buttons and stars keep their previous state.
        EftGetLayout.gameObject.SetActive(false);

        // Ranks outside 1 to 3 leave the previous description text in place.
        switch (cacheRank)
        {
            case 1:
                {
                    TextDes.text = GameMsgManager.GetMsg("SingleMode", "singlemode_one_star_text");
                }
                break;
            case 2:
                {
                    TextDes.text = GameMsgManager.GetMsg("SingleMode", "singlemode_two_star_text");
                }
                break;
            case 3:
                {
                    TextDes.text = GameMsgManager.GetMsg("SingleMode", "singlemode_three_star_text");
                }
                break;
            default:
                break;
        }

        if (isNewPlayer)
        {
            BeginnerRecodeInfo recInfo = SingModeManager.Ins.GetBeginReInfoByTag(_parPanel._curSltNewPlaInfo.BeginnerTag);
            if (recInfo != null)
            {
                // Beginner levels have only a clear reward, so every rank row checks the same
                // flag. Any completion rank of 1 or higher earns it, as in the mission test
                // below.
                bool show = !recInfo.EardClearReward && recInfo.CompleteRank >= 1;

                // Exactly one button shows. An unclaimed reward with rank 0 shows the preview
                // button, an unclaimed reward with rank 1 or more shows the claim button, and a
                // claimed reward shows the finished button.
                BtnScan.gameObject.SetActive(!recInfo.EardClearReward && !show);
                BtnFinish.gameObject.SetActive(recInfo.EardClearReward && !show);
                BtnGet.gameObject.SetActive(show);

                EftGetLayout.gameObject.SetActive(show);

                // Example: CompleteRank 2 lights the stars of the rank 1 and rank 2 rows and greys
                // the rank 3 row.
                bool rankLight = recInfo.CompleteRank >= cacheRank;

                StarActive.gameObject.SetActive(rankLight);
                StarDisActive.gameObject.SetActive(!rankLight);

            }
        }
        else
        {
            MissionRecodeInfo recInfo = SingModeManager.Ins.GetMissReInfoByTag(_parPanel._curSltMissionInfo.LevelTag);
            if (recInfo != null)
            {
                // Each rank checks its own reward flag against a threshold equal to the rank.
                // Example: CompleteRank 2 with EarnNormalReward false gives the claim button on
                // row 2 and the preview button on row 3.
                switch (cacheRank)
                {
                    case 1:
                        {
                            bool show = !recInfo.EarnClearReward && recInfo.CompleteRank >= 1;

                            BtnScan.gameObject.SetActive(!recInfo.EarnClearReward && !show);
                            BtnFinish.gameObject.SetActive(recInfo.EarnClearReward && !show);
                            BtnGet.gameObject.SetActive(show);

                            EftGetLayout.gameObject.SetActive(show);

                            break;
                        }

                    case 2:
                        {
                            bool show = !recInfo.EarnNormalReward && recInfo.CompleteRank >= 2;

                            BtnScan.gameObject.SetActive(!recInfo.EarnNormalReward && !show);
                            BtnFinish.gameObject.SetActive(recInfo.EarnNormalReward && !show);
                            BtnGet.gameObject.SetActive(show);

                            EftGetLayout.gameObject.SetActive(show);

                            break;
                        }
                    case 3:
                        {
                            bool show = !recInfo.EarnPerfectReward && recInfo.CompleteRank >= 3;


                            BtnScan.gameObject.SetActive(!recInfo.EarnPerfectReward && !show);
                            BtnFinish.gameObject.SetActive(recInfo.EarnPerfectReward && !show);
                            BtnGet.gameObject.SetActive(show);

                            EftGetLayout.gameObject.SetActive(show);

                            break;
                        }
                }

                // The star test runs for every rank, including ranks that the switch above skips.
                bool rankLight = recInfo.CompleteRank >= cacheRank;

                StarActive.gameObject.SetActive(rankLight);
                StarDisActive.gameObject.SetActive(!rankLight);

            }
        }

      

    }

    /// <summary>
    /// Opens the chest preview with the reward list that this row would grant. Beginner rows always
    /// preview the clear reward.
    /// </summary>
    private void ScanRewards()
    {
        if (IsNewPlayer)
        {
            _parPanel.ParSigPanel.SigChestScanPanel.Show(true, _parPanel._curSltNewPlaInfo.LevelClearReward);
        }
        else
        {
            switch (CacheCompleteTarRank)
            {
                case 1:
                    _parPanel.ParSigPanel.SigChestScanPanel.Show(true, _parPanel._curSltMissionInfo.LevelClearReward);
                    break;
                case 2:
                    _parPanel.ParSigPanel.SigChestScanPanel.Show(true, _parPanel._curSltMissionInfo.LevelNormalReward);
                    break;
                case 3:
                    _parPanel.ParSigPanel.SigChestScanPanel.Show(true, _parPanel._curSltMissionInfo.LevelPerfectReward);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// A linear search over AllSprites that returns the first entry whose Tag equals index, or null
    /// when none matches.
    /// </summary>
    public DesSprite GetDesSprite(int index)
    {
        for (int i = 0;i < AllSprites.Count;i++)
        {
            if (AllSprites[i].Tag == index)
            {
                return AllSprites[i];
            }
        }

        return null;
    }
}
