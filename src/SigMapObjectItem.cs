/*
 * A gym marker on a league map, either the beginner gym or a normal badge gym. SigMapObject calls
 * Init and then UpdateItem. A normal gym shows its name, earned and total stars, an all-done
 * marker and an unlocked or locked look; it counts as unlocked when any of its missions has a
 * player record. The beginner gym is always active and sums the ranks of all beginner levels. A
 * click opens the parent's child panel for the current league, passing the badge tag, or -1 for
 * the beginner gym.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 挂载此脚本的物体必须是道馆层的，是否能开启道馆挑战、几星、都要从这里获取信息
/// </summary>
[DisallowMultipleComponent]
public class SigMapObjectItem : BaseUI
{
    [Header("是否是新手")]
    public bool IsNewPlayerLv = false;
    [Header("当前道馆 Tag(必填~)")]
    public int CurBadgeTag;   
    public GameObject ActiveObject;
    public GameObject DisActiveObject;
    public Text TextName;
    public Text TextNameDisAble;
    public Text TextStarNum;
    public Button BtnItem;

    [Header("全部打完提示物体")]
    public GameObject HasDoneRemind;

    private SigMapObject _curParObj;
    /// <summary>
    /// Filled by UpdateNormal. Until then, or when the league has no such badge, clicks on a normal
    /// gym do nothing.
    /// </summary>
    private SigLegueInfo.BadgeInfo _badgeInfo;

    public void Init(SigMapObject obj)
    {
        _curParObj = obj;
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnItem.onClick.AddListener(() => 
        {
            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnClickAnyGym);

            if (IsNewPlayerLv)
            {
                _curParObj._parSigPanel.CurSigChildPanel.Show(true, _curParObj._parSigPanel.CurSltLege, -1);

            }
            else if (_badgeInfo != null)
            {
                // The same unlock test as in UpdateNormal, done again at click time.
                bool unlock = false;

                for (int i = 0; i < _badgeInfo.Missions.Count; i++)
                {
                    if (SingModeManager.Ins.GetMissReInfoByTag(_badgeInfo.Missions[i]) != null)
                    {
                        unlock = true;
                        break;
                    }
                }

                if (unlock == false)
                    return;

                _curParObj._parSigPanel.CurSigChildPanel.Show(true, _curParObj._parSigPanel.CurSltLege, _badgeInfo.BadgeTag);
            }
        });
    }

    public void UpdateItem()
    {
        if (IsNewPlayerLv)
        {
            UpdateNewPlayer();
        }
        else
        {
            UpdateNormal();
        }
    }

    private void UpdateNormal()
    {
        // An unknown league returns early, so every text, object and button keeps its earlier
        // state.
        var TarLegInfo = SigMLegueConfig.Ins.GetSigLegueInfoByTag(_curParObj.LegueTag);

        if (TarLegInfo == null)
            return;

        _badgeInfo = TarLegInfo.GetBdgeInfoByBadgeTag(CurBadgeTag);

        // A badge missing from the league config gets placeholder names, "0/0" stars and a
        // disabled button. The active and inactive objects are left as they were.
        if (_badgeInfo == null)
        {
            TextName.text = GameMsgManager.GetMsg("common", "gym_data_lost");
            TextNameDisAble.text = GameMsgManager.GetMsg("common", "gym_data_lost");
            TextStarNum.text = "0/0";
            BtnItem.interactable = false;
            return;
        }

        TextName.text = GameMsgManager.GetMsg("solo_mission", _badgeInfo.BadgeName);
        TextNameDisAble.text = GameMsgManager.GetMsg("solo_mission", _badgeInfo.BadgeName);

        // The call with true gives the number shown as the total, and the call without it gives
        // the earned number shown before the slash.
        int totalNum = SingModeManager.Ins.GetBadgeStarNum(_curParObj.LegueTag, CurBadgeTag,true);
        int completeNum = SingModeManager.Ins.GetBadgeStarNum(_curParObj.LegueTag, CurBadgeTag);

        TextStarNum.text = string.Format("{0}/{1}", completeNum,totalNum);

        if (HasDoneRemind != null)
        {
            // The nonzero check keeps a badge with a total of 0 from counting as all done.
            HasDoneRemind.SetActive(totalNum != 0 && completeNum == totalNum);
        }

        bool unlock = false;

        for (int i = 0;i < _badgeInfo.Missions.Count;i++)
        {
            if (SingModeManager.Ins.GetMissReInfoByTag(_badgeInfo.Missions[i]) != null)
            {
                unlock = true;
                break;
            }
        }

        // When CacheUnlockBadge is 0, every gym follows its own unlock test. When it equals this
        // badge's tag, this gym is drawn locked and disabled whatever its records say.
        if (SingModeManager.Ins.CacheUnlockBadge == 0)
        {
            ActiveObject.SetActive(unlock);
            DisActiveObject.SetActive(!unlock);
            BtnItem.interactable = unlock;
        }
        else
        {
            if (SingModeManager.Ins.CacheUnlockBadge != CurBadgeTag)
            {
                ActiveObject.SetActive(unlock);
                DisActiveObject.SetActive(!unlock);
                BtnItem.interactable = unlock;
            }
            else
            {
                ActiveObject.SetActive(false);
                DisActiveObject.SetActive(true);
                BtnItem.interactable = false;
            }
        }




    }
    private void UpdateNewPlayer()
    {
        TextName.text = GameMsgManager.GetMsg("SingleMode", "singlemode_beginner_gym");

        // Example: three beginner levels with ranks 1, 1 and 0 give "2/3". A level without a
        // record adds nothing.
        var allInfos = SigNewPlaConfig.Ins.GetAllSigNewPlayerInfos();
        int total = allInfos.Count;
        int complete = 0;

        for (int i = 0;i < allInfos.Count;i++)
        {
            BeginnerRecodeInfo tarRecInfo = SingModeManager.Ins.GetBeginReInfoByTag(allInfos[i].BeginnerTag);

            if (tarRecInfo != null)
            {
                complete += tarRecInfo.CompleteRank;
            }

        }

        TextStarNum.text = string.Format("{0}/{1}",complete, total);

        if (HasDoneRemind != null)
        {
            HasDoneRemind.SetActive(total != 0 && complete == total);
        }

        // The beginner gym is always drawn active. BtnItem.interactable is not changed here.
        ActiveObject.SetActive(true);
        DisActiveObject.SetActive(false);
    }
}
