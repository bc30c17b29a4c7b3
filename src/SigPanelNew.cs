/*
 * Shows one map for the tag currently picked, starting at 101, along with a selectable list of
 * buttons, one for each configured entry. UpdatePanel clears MapTrans and instantiates the prefab
 * whose SigMapObject.LegueTag matches the tag. It then fills in the star and name texts and
 * refreshes the pooled buttons. BtnSltLeg opens the list and plays any pending unlock effects. A
 * button calls back OnLegBtnSlt, which switches the tag and closes the list. Show always hides
 * CurSigChildPanel first, then reopens it later or checks badge unlocks. Event 13038 re-runs
 * UpdatePanel for the current tag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SigPanelNew : BaseUI
{
    public GameObject BtnLegPref;

    [Header("预设 Trans")]
    public Transform LegBtnTrans;

    public Transform MapTrans;

    public Text TextLegName;

    public Text TextLegTitleName;

    public Text TextStarNum;

    public Button BtnReturn;

    public Button BtnSltLeg;

    public GameObject LegSelectOpen;

    public GameObject LegSelectClose;

    public SigChildPanelNew CurSigChildPanel;

    public SingleChestScanPanel SigChestScanPanel;

    [Header("特效")]
    public GameObject BadgeEftPref;

    [Header("地图预设~")]
    public List<GameObject> MapObjecs = new List<GameObject>();

    /// <summary>
    /// Tag used by Show until a button selection changes it.
    /// </summary>
    private int _curSltLege = 101;

    private SigMapObject _cacheMapObject;

    private List<SigLegBtnItem> _cacheBtnItems = new List<SigLegBtnItem>();

    public DYAudioItem CurAudioItem;

    public int CurSltLege { get { return _curSltLege; } }

    public SigMapObject CacheMapObject { get { return _cacheMapObject; } }
 
    protected override void InitUI()
    {
        base.InitUI();
        CurSigChildPanel.Init(this);

        // Registers this instance on ReleasePanelManager so code outside this class can reach the
        // panel.
        ReleasePanelManager.Instance._cacheSigPanelNew = this;

        AudioManager.Instance.SwitchBGM(CurAudioItem, true);
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        // Return closes the panel and shows the main scene's primary objects again. It fires the
        // come-back guide event, and also the chest guide event when any poke ball opens. It
        // requests the season-finish reward when the player's flag is set, then switches back to
        // the main scene BGM.
        BtnReturn.onClick.AddListener(() =>
            {
                Show(false);

                InfoManager.Instance.SetMSPrimaryGO(true);

				GuideManager.Instance.DispatchGuideTriggerEvent (GuideTriggerEventType.kOnComeBackToMainScene);

				// 触发返回主界面之后开启宝箱的引导事件
				if (TimeChestManager.Ins.HasAnyPokeBallOpens())
				{
					GuideManager.Instance.DispatchGuideTriggerEvent (GuideTriggerEventType.KOnComeBackToGetResChest);
				}

                if (InfoManager.Instance.CurPlayerInfo.RankLastSeasonRewardStat)
                {
                    RankingManager.Instance.RankingSeasonFinishRequest();
                }

                InfoManager.Instance.CurMainScCtr.SwitchMainSceneBGM();
            });

        BtnSltLeg.onClick.AddListener(() =>
            {
                ReleasePanelManager.Instance.SigPopDownSta = true;
                ReleasePanelManager.Instance.SigClicKCount = 1;
                LegBtnTrans.gameObject.SetActive(true);
                LegSelectOpen.SetActive(true);
                LegSelectClose.SetActive(false);

                // Runs after the list is shown, so unlock effects are created on buttons that are
                // already active.
                CheckLegUnlockEft();
            });

        EventDispatcher.Instance.RegistEvent(13038, OnUpdatePalyerInfo);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(13038, OnUpdatePalyerInfo);
    }

    public override void Show(bool show)
    {
        // The child panel is hidden before every show or hide, so each opening starts with it
        // closed.
        CurSigChildPanel.Show(false);
        base.Show(show);
        if (show)
        {
            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnPlaySingleModeEntry);

            UpdatePanel(_curSltLege);

           
            if (SingModeManager.Ins.SingleModeActive)
            {
                // Queued on the main thread, so the child panel opens after this Show call has
                // finished. It opens with the stored battle tags from SingModeManager.
                Loom.QueueOnMainThread(() =>
                    {
						CurSigChildPanel.IsInAutoOpen = true;
                        CurSigChildPanel.Show(true, SingModeManager.Ins.BattleLegueTag, SingModeManager.Ins.BattleBadgesTag);
                    });
            }
            else
            {
                CurSigChildPanel.IsInAutoOpen = false;
                CurSigChildPanel.CheckHasBadgeUnlock();
            }
        }
    }

    public void UpdatePanel(int legTag)
    {
        _curSltLege = legTag;
        // Clearing first keeps at most one map under MapTrans. If no prefab matches, MapTrans
        // stays empty and _cacheMapObject keeps its earlier reference.
        Util.ClearChild(MapTrans);

        GameObject curGo = GetMapBtLegTag(legTag);

        if (curGo != null)
        {
            GameObject insGO = Util.Instantiate(curGo, MapTrans);

            SigMapObject smapObj = insGO.GetComponent<SigMapObject>();

            _cacheMapObject = smapObj;

            smapObj.Init(this);

            smapObj.UpdateAllMapObjets();
        }

        List<int> legBadges = SingModeManager.Ins.GetLegStarCounts(legTag);
        // The list needs at least two entries. For example, [5, 30] is shown as "5/30".
        TextStarNum.text = string.Format("{0}/{1}", legBadges[0], legBadges[1]);

        SigLegueInfo curLInfo = SigMLegueConfig.Ins.GetSigLegueInfoByTag(legTag);

        // Both texts show the same message. curLInfo must not be null for the tag.
        TextLegName.text = GameMsgManager.GetMsg("solo_mission", curLInfo.LegueName);
        TextLegTitleName.text = GameMsgManager.GetMsg("solo_mission", curLInfo.LegueName);

        UpdateBtnLegItems();
    }

    public GameObject GetMapBtLegTag(int legTag)
    {
        // The first prefab with a matching LegueTag wins. Every prefab in MapObjecs must carry a
        // SigMapObject.
        for (int i = 0; i < MapObjecs.Count; i++)
        {
            SigMapObject smapObj = MapObjecs[i].GetComponent<SigMapObject>();
            if (smapObj.LegueTag == legTag)
            {
                return MapObjecs[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Reuses the cached buttons and only creates the missing ones; items are never destroyed. With
    /// 3 cached and 5 infos, 2 are created and all 5 are filled. With 5 cached and 3 infos, the
    /// last 2 are hidden.
    /// </summary>
    public void UpdateBtnLegItems()
    {
        var allLegInfo = SigMLegueConfig.Ins.GetAllLegInfos();
        int curLen = _cacheBtnItems.Count;
        int allLen = allLegInfo.Count;

        int maxLen = Mathf.Max(curLen, allLen);

        for (int i = 0; i < maxLen; i++)
        {
            SigLegBtnItem curItem;
            if (i < curLen)
            {
                curItem = _cacheBtnItems[i];
            }
            else
            {
                curItem = UIManager.Instance.CreateUI<SigLegBtnItem>(BtnLegPref, LegBtnTrans);
                _cacheBtnItems.Add(curItem);
            }

            if (i < allLen)
            {
                curItem.Init(this);
                curItem.UpdateItem(allLegInfo[i]);
                curItem.gameObject.SetActive(true);
            }
            else
            {
                curItem.gameObject.SetActive(false);
            }
        }
    }

    private object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        UpdatePanel(_curSltLege);
        return null;
    }

    /// <summary>
    /// Switching the tag rebuilds the map and texts, then collapses the selection list.
    /// </summary>
    public void OnLegBtnSlt(SigLegBtnItem item)
    {
        UpdatePanel(item.CacheInfo.LegueTag);
        LegBtnTrans.gameObject.SetActive(false);
        LegSelectOpen.SetActive(false);
        LegSelectClose.SetActive(true);
        ReleasePanelManager.Instance.SigDoSltSta = true;
    }

    /// <summary>
    /// An effect plays for a button only when four things hold: its UnLockBadgeNum is non-zero, the
    /// total stars reach that number, the saved flag for its tag is still false, and its config
    /// exists. For example, UnLockBadgeNum 20, 25 stars and no flag plays the effect. The flag is
    /// then saved, so each tag plays its effect once.
    /// </summary>
    private void CheckLegUnlockEft()
    {
        int allStarNum = SingModeManager.Ins.GetAllStarNum();

        for (int i = 0; i < _cacheBtnItems.Count; i++)
        {
            SigLegueInfo curInfo = SigMLegueConfig.Ins.GetSigLegueInfoByTag(_cacheBtnItems[i].CacheInfo.LegueTag);
            bool legState = Util.GetBool(string.Format("sing_leg_unlock_state_{0}", _cacheBtnItems[i].CacheInfo.LegueTag));

            if (curInfo != null && curInfo.UnLockBadgeNum != 0 && allStarNum >= curInfo.UnLockBadgeNum && !legState)
            {
                GameObject eftGO = Util.Instantiate(_cacheBtnItems[i].UnlockEftGO, _cacheBtnItems[i].UnlockEftContainer);
                UIEffectItem effectItem = Util.GetComponent<UIEffectItem>(eftGO, true);
                effectItem.AutoActive = true;
                effectItem.AutoUnActive = true;
                effectItem.ShowEffect();
                Util.SetBool(string.Format("sing_leg_unlock_state_{0}", _cacheBtnItems[i].CacheInfo.LegueTag), true);
            }
        }
    }
}
