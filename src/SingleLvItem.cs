/*
 * Shows one mission level as a list entry. UpdateSingleItem looks up the level's mission config
 * and the player's record by tag. It sets the name and the two rank marks, then decides from
 * badge-unlock state whether the entry is open, locked or hidden. A click goes through
 * SingModeManager.Ins.SingPanel to the panel's level selection, so the panel must have registered
 * itself there first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SingleLvItem:BaseUI
{

    public Text TextName;

    public GameObject GoodJudgeGO;
    public GameObject PerJudgeGO;
    public Button BtnItem;

    public GameObject LockGO;

    public GameObject SltGO;

    public int MissionTag { get; private set; }

    public SigMissionInfo SigMissInfo { get; private set; }

    public MissionRecodeInfo MissRecoInfo { get; private set; }

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnItem.onClick.AddListener(() =>
        {
            SingModeManager.Ins.SingPanel.OnLefueLvItemSlt(this);
        });
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    /// <summary>
    /// infos is read at index and index - 1, so index must lie inside infos. The first entry is
    /// always shown and enabled. Later entries depend on unlock state: for tags A, B, C with only A
    /// unlocked, B is shown locked and C is hidden.
    /// </summary>
    public void UpdateSingleItem(int missTag,int index,List<int> infos)
    {
        MissionTag = missTag;
        SigMissInfo = SigMMissionConfig.Ins.GetSigMissionInfobyTag(missTag);
        MissRecoInfo = SingModeManager.Ins.GetMissReInfoByTag(missTag);
        TextName.text = GameMsgManager.GetMsg("solo_mission", SigMissInfo.MisionName);
        // With no record both marks are cleared.
        if (MissRecoInfo != null)
        {
            // Rank 1 lights only the good mark and rank 2 only the perfect mark; any other rank
            // value leaves both off.
            GoodJudgeGO.SetActive(MissRecoInfo.CompleteRank == 1);
            PerJudgeGO.SetActive(MissRecoInfo.CompleteRank == 2);
        }
        else
        {
            GoodJudgeGO.SetActive(false);
            PerJudgeGO.SetActive(false);
        }

        if(index == 0)
        {
            BtnItem.interactable = true;
            SetLockGO(false);
            Show(true);
        }
        else
        {
            // lastUnlock only matters when this entry is still locked, so just the first locked
            // entry after an unlocked one stays visible, as a locked teaser.
            bool lastUnlock = PockmonManager.Ins.GetBadgeLvHasUnlock(infos[index - 1]);
            bool curUnlock = PockmonManager.Ins.GetBadgeLvHasUnlock(infos[index]);
            if (curUnlock)
            {
                BtnItem.interactable = true;
                SetLockGO(false);
                Show(true);
            }
            else if(lastUnlock)
            {
                BtnItem.interactable = false;
                SetLockGO(true);
                Show(true);
            }
            else
            {
                Show(false);
            }
           
        }
    }

    public void SetLockGO(bool show)
    {
        LockGO.SetActive(show);
    }

    /// <summary>
    /// The panel calls this on every level entry of the selected badge, so only the clicked one
    /// shows its highlight.
    /// </summary>
    public void SetSltGO(bool show)
    {
        SltGO.SetActive(show);
    }
}
