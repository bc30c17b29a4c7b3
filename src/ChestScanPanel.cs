/*
 * Shows a popup with the level rewards and the unlocked system for a level entry picked from the
 * player's current level. Show reads the clicked value from args[0] and calls UpdatePanel.
 * UpdatePanel turns that value into a config entry and passes its rewards and its single unlock id
 * to the two row builders. Both builders keep their rows in cache lists, reuse them by index and
 * hide rows that are not needed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChestScanPanel : BasePopupPanel
{
    public GameObject ScanRewardItemPref;
    public GameObject UnlockItemPref;
    public Transform ScanRewardItemTrans;
    public Transform UnlockItemTrans;
    public Text TextLv;
    public Button BtnClose;

    /// <summary>
    /// Only 90, which gives the entry near the current level, and 100, which gives the next one,
    /// select a config; any other value leaves the panel as it was.
    /// </summary>
    private int CurClickLv;

    /// <summary>
    /// Rows in both caches are only ever added and hidden, never destroyed, so each list holds as
    /// many rows as the largest list shown so far.
    /// </summary>
    private List<ScanRewardItem> _cacheScardRWItems = new List<ScanRewardItem>();
    private List<UnlockSysItem> _cacheUnlockSysItems = new List<UnlockSysItem>();

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if (show)
        {
            // args[0] must hold a boxed int; unboxing any other type throws InvalidCastException.
            CurClickLv = (int)args[0];
            UpdatePanel();
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnClose.onClick.AddListener(() =>
        {
            Show(false);
        });
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    public void UpdatePanel()
    {
        PerInfoConfigData config = null;
        if (CurClickLv == 90)
        {
            config = PersonalInfoConfig.Instance.GetNearConfigInfo(InfoManager.Instance.CurPlayerInfo.GetPlayerLv());
        }
        else if (CurClickLv == 100)
        {
            config = PersonalInfoConfig.Instance.GetNextNearConfigInfo(InfoManager.Instance.CurPlayerInfo.GetPlayerLv());
        }
        // With no matching config, the level text and rows keep whatever the previous show put
        // there.
        if (config != null)
        {
            TextLv.text = GameMsgManager.GetMsg("playerinfo", "player_level_reward", config.CurLv);
            UpdateRewardItems(config.LeveReward);

            // The unlock list always has exactly one entry, so only the row at index 0 is shown
            // and any other cached rows are hidden.
            List<int> infos = new List<int>();
            infos.Add(config.UnlockSys);

            UpdateUnlockSysItems(infos);
        }
    }

    void UpdateRewardItems(List<SystemItemInfo> itemInfos)
    {
        int a = _cacheScardRWItems.Count;
        int b = itemInfos.Count;
        // Example: with 5 cached rows and 3 rewards, rows 0 to 2 are refilled and shown and rows 3
        // and 4 are hidden; with 2 cached rows and 4 rewards, two new rows are created for indices
        // 2 and 3.
        int maxC = Mathf.Max(a, b);
        // Goes from the lowest index up, so new rows are appended in order with their index above
        // the cached count.
        for (int i = 0; i < maxC; i++)
        {
            ScanRewardItem item;
            if (i < a)
            {
                item = _cacheScardRWItems[i];
            }
            else
            {
                item = (ScanRewardItem)UIManager.Instance.CreateUI<ScanRewardItem>(ScanRewardItemPref, ScanRewardItemTrans);
                _cacheScardRWItems.Add(item);
            }

            if (i < b)
            {
                item.UpdateItem(itemInfos[i]);
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    void UpdateUnlockSysItems(List<int> infos)
    {
        int a = _cacheUnlockSysItems.Count;
        int b = infos.Count;
        int maxC = Mathf.Max(a, b);
        // Walks from the highest index down; with the one-entry list from UpdatePanel it creates
        // at most one row, and only when the cache is empty.
        for (int i = maxC - 1; i >= 0; i--)
        {
            UnlockSysItem item;
            if (i < a)
            {
                item = _cacheUnlockSysItems[i];
            }
            else
            {
                item = (UnlockSysItem)UIManager.Instance.CreateUI<UnlockSysItem>(UnlockItemPref, UnlockItemTrans);
                _cacheUnlockSysItems.Add(item);
            }

            if (i < b)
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

}
