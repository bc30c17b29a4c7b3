/*
 * One badge row in a single-player mission list. It shows the badge name and unlock label, and
 * enables its expand button only when the player's level reaches the badge's lock level. It keeps
 * one pooled SingleLvItem per mission id under LevelItemLayout. Tapping the button reports this
 * row to SingModeManager.Ins.SingPanel, which uses SetLevParStat and SetSltGO to show or hide the
 * level list and the selection highlight.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SprotoType;

public class SingleItem : BaseUI
{
    [Header("关卡预设")]
    public GameObject SingleLvItemPref;

    public Image ImageObj;

    public Text TextNme;

    public Text TextLvLock;

    public Button BtnShowChild;

    public Transform LevelItemLayout;

    public GameObject SltGO;

    List<SingleLvItem> _cacheLvItems = new List<SingleLvItem>();

    /// <summary>
    /// The badge last passed to UpdateSingleItem.
    /// </summary>
    public SigLegueInfo.BadgeInfo BadgeInfo { get; private set; }

    public List<SingleLvItem> CacheLvItems { get { return _cacheLvItems; } }

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnShowChild.onClick.AddListener(() =>
        {
            
            SingModeManager.Ins.SingPanel.OnLegueItemSlt(this);
        });

    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    public void UpdateSingleItem(SigLegueInfo.BadgeInfo info)
    {
        BadgeInfo = info;
        TextNme.text = GameMsgManager.GetMsg("solo_mission", info.BadgeName);

        int currPlayerLv = InfoManager.Instance.CurPlayerInfo.GetPlayerLv();
        int lockLv = info.BadgeLockLv;
        // Unlocked means the player's level is at or above BadgeLockLv. For example, level 10 with
        // lock level 10 counts as unlocked. The formatted label appears only for unlocked badges,
        // and locked badges show empty text.
        bool show = currPlayerLv >= lockLv;
        TextLvLock.text = show? string.Format(GameMsgManager.GetMsg("solo_mission", "badge_unlock_lable"), info.BadgeLockLv) : string.Empty;
        BtnShowChild.interactable = show;

        UpdateLvItems(info.Missions);
    }

    void UpdateLvItems(List<int> infos)
    {
        int cacheCount = _cacheLvItems.Count;
        int upCount = infos.Count;

        int maxCount = Mathf.Max(cacheCount, upCount);

        // Pools rows in the same way as SingleChestScanPanel. Rows within the mission count
        // receive the mission id, their index and the full list. Rows beyond it are hidden.
        for (int i = 0; i < maxCount; i++)
        {
            SingleLvItem lvItem;
            if (i < cacheCount)
            {
                lvItem = _cacheLvItems[i];
            }
            else
            {
                lvItem = UIManager.Instance.CreateUI<SingleLvItem>(SingleLvItemPref, LevelItemLayout);
                _cacheLvItems.Add(lvItem);
            }

            if (i < upCount)
            {
                lvItem.UpdateSingleItem(infos[i], i, infos);
            }
            else
            {
                lvItem.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows or hides the whole level list, and clears the highlight on every cached level row,
    /// including hidden ones.
    /// </summary>
    public void SetLevParStat(bool show)
    {
        LevelItemLayout.gameObject.SetActive(show);

        foreach (var item in _cacheLvItems)
        {
            item.SetSltGO(false);
        }
    }

    public void SetSltGO(bool show)
    {
        SltGO.SetActive(show);
    }
}
