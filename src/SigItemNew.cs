/*
 * A selectable entry in the level list of SigChildPanelNew, for either a beginner level or a
 * mission level. UpdateItem loads the config entry and the player's record for a tag, fills the
 * name labels, lights stars and the reward-waiting effect, and sets the locked or unlocked look. A
 * click first asks PockmonManager whether the cached tag is unlocked, and only then reports the
 * selection to the parent panel and the guide system. Beginner entries use StarGroup with star
 * backgrounds hidden; mission entries use StarSingGroup with backgrounds shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SigItemNew : BaseUI
{
    public GameObject[] StarBGGroup;
    public GameObject[] StarGroup;
    public GameObject[] StarSingGroup;
    public Text TextName;
    public Text TextName1;
    public Text TextName2;

    [Header("Item状态~")]
    public GameObject SltGO;
    public GameObject ActiveGO;
    public GameObject DisActiveGO;
    public Button BtnSlt;

    [Header("特效")]
    public GameObject EftUnlockPref;
    public Transform EftUnlockContainer;
    public GameObject EftHasRewardLayout;

    /// <summary>
    /// Set only by the mission branch of UpdateItem. After a beginner update it keeps its earlier
    /// value.
    /// </summary>
    public SigMissionInfo CurMissionInfo { get; private set; }
    /// <summary>
    /// Set only by the beginner branch of UpdateItem.
    /// </summary>
    public SigNewPlayerInfo CurNuwPlaInfo { get; private set; }

    private SigChildPanelNew _parPanel;
    public bool IsNewPlayer;

    /// <summary>
    /// The tag from the last UpdateItem. The click handler checks unlock state with it.
    /// </summary>
    private int _cacheTag;

    public void Init(SigChildPanelNew pal)
    {
        _parPanel = pal;
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnSlt.onClick.AddListener(() =>
        {
            // A locked entry ignores the click entirely, so neither the parent panel nor the guide
            // system is told.
            bool canClick = false;
            if (IsNewPlayer)
            {
                canClick = PockmonManager.Ins.GetNewPlayerHasUnlock(_cacheTag);
            }
            else
            {
                canClick = PockmonManager.Ins.GetBadgeLvHasUnlock(_cacheTag);
            }

            if (!canClick)
                return;

            _parPanel.OnSigItemSlt(this);
            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnClickASingleLevel);
        });
    }

    /// <summary>
    /// Config and record are looked up with missionTag, but the unlock look is read from
    /// infos[index]. For this reason index has to be a valid position in infos.
    /// </summary>
    public void UpdateItem(int missionTag, bool isNewPlayer, int index, List<int> infos)
    {
        _cacheTag = missionTag;
        IsNewPlayer = isNewPlayer;

        // Reset first. Without a record it stays hidden.
        EftHasRewardLayout.gameObject.SetActive(false);

        if (isNewPlayer)
        {
            CurNuwPlaInfo = SigNewPlaConfig.Ins.GetSigNewPlayerInfoByTag(missionTag);

            string title = string.Format("singlemode_beginner_level_{0}", CurNuwPlaInfo.BeginnerTag);

            TextName.text = GameMsgManager.GetMsg("SingleMode", title);

            if (TextName1 != null)
            {
                TextName1.text = GameMsgManager.GetMsg("SingleMode", title);
            }

            if (TextName2 != null)
            {
                TextName2.text = GameMsgManager.GetMsg("SingleMode", title);
            }

            BeginnerRecodeInfo recordInfo = SingModeManager.Ins.GetBeginReInfoByTag(missionTag);
            if (recordInfo != null)
            {
                UpdateStarState(recordInfo.CompleteRank, true);

                // A beginner level waits for a reward when its single clear reward is unclaimed
                // and at least one star has been earned.
                bool showScan = !recordInfo.EardClearReward && recordInfo.CompleteRank > 0;

                EftHasRewardLayout.gameObject.SetActive(showScan);

            }
            else
            {
                HideAllStar();
            }

            bool isUnlock = PockmonManager.Ins.GetNewPlayerHasUnlock(infos[index]);

            if (ActiveGO != null)
            {
                ActiveGO.SetActive(isUnlock);
            }

            if (DisActiveGO != null)
            {
                DisActiveGO.SetActive(!isUnlock);
            }

            HideOrShowStarBGs(false);

        }
        else
        {
            CurMissionInfo = SigMMissionConfig.Ins.GetSigMissionInfobyTag(missionTag);
            MissionRecodeInfo recordInfo = SingModeManager.Ins.GetMissReInfoByTag(CurMissionInfo.LevelTag);

            TextName.text = GameMsgManager.GetMsg("solo_mission", CurMissionInfo.MisionName);
            if (TextName1 != null)
            {
                TextName1.text = GameMsgManager.GetMsg("solo_mission", CurMissionInfo.MisionName);
            }

            if (TextName2 != null)
            {
                TextName2.text = GameMsgManager.GetMsg("solo_mission", CurMissionInfo.MisionName);
            }
            if (recordInfo != null)
            {
                UpdateStarState(recordInfo.CompleteRank, false);

                // A mission level counts as waiting when any of its three rewards is unclaimed.
                // Example: CompleteRank 1 with only the clear reward claimed still shows the
                // effect, because the normal and perfect flags are false.
                bool showScan = !recordInfo.EarnClearReward || !recordInfo.EarnNormalReward || !recordInfo.EarnPerfectReward;

                EftHasRewardLayout.gameObject.SetActive(showScan && recordInfo.CompleteRank > 0);
            }
            else
            {
                HideAllStar();
            }

            bool isUnlock = PockmonManager.Ins.GetBadgeLvHasUnlock(infos[index]);

            if (ActiveGO != null)
            {
                ActiveGO.SetActive(isUnlock);
            }

            if (DisActiveGO != null)
            {
                DisActiveGO.SetActive(!isUnlock);
            }

            HideOrShowStarBGs(true);
        }

       
    }

    /// <summary>
    /// 更新Star相关信息
    /// </summary>
    public void UpdateStarState(int completeRank,bool isNewPlayer)
    {
        // Both groups are cleared, then the first completeRank stars of the chosen group are lit.
        // With completeRank 2, indices 0 and 1 turn on; values at or above the group length light
        // every star.
        HideAllStar();

        if (isNewPlayer)
        {
            for (int i = 0;i < StarGroup.Length;i++)
            {
                StarGroup[i].SetActive(i < completeRank);
            }

        }
        else
        {
            for (int i = 0; i < StarSingGroup.Length; i++)
            {
                StarSingGroup[i].SetActive(i < completeRank);
            }
        }
    }

    public void HideAllStar()
    {
        for (int i = 0; i < StarGroup.Length; i++)
        {
            StarGroup[i].SetActive(false);
        }

        for (int i = 0; i < StarSingGroup.Length; i++)
        {
            StarSingGroup[i].SetActive(false);
        }
    }


    /// <summary>
    /// 当这个物体被点击则高亮
    /// </summary>
    public void SetSltGO(bool show)
    {
        if (SltGO != null)
        {
            SltGO.SetActive(show);
        }
    }

    /// <summary>
    /// Star backgrounds are shown for mission entries and hidden for beginner entries, as
    /// UpdateItem passes.
    /// </summary>
    public void HideOrShowStarBGs(bool show)
    {
        for (int i = 0;i < StarBGGroup.Length;i++)
        {
            StarBGGroup[i].SetActive(show);
        }
    }


    /// <summary>
    /// Each call instantiates a new effect under EftUnlockContainer and starts it at once. Turning
    /// it on and off is left to the effect item's auto flags.
    /// </summary>
    public void CreateUnlockEftGO()
    {
        GameObject go = Util.Instantiate(EftUnlockPref, EftUnlockContainer);

        UIEffectItem eftItem = Util.GetComponent<UIEffectItem>(go, true);
        eftItem.AutoActive = true;
        eftItem.AutoUnActive = true;

        //启动特效
        eftItem.ShowEffect();
    }
}
