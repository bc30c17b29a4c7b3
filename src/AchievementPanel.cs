/*
 * Lists the player's achievements of one category, chosen by three toggles, using a pool of
 * AchiItem cells. Each tab switch, each opening of the panel and each player-info event rebuilds
 * the list from the player's achievement records, filtered by config category. The player-info
 * handler is registered in InitEvent and removed in RemoveEvent.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AchievementPanel : BaseUI
{
    public GameObject AchiItemPref;
    public Transform ItemLayout;
    public Toggle TglPokeAchi;
    public Toggle TglBattleAchi;
    public Toggle AdvanAchi;
    public Button BtnClose;
    public SingleChestScanPanel ScanPanel;

    private List<AchiItem> _cacheItem = new List<AchiItem>();
    private AchiType _curType = AchiType.kTrain;

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnClose.onClick.AddListener(() =>
        {
            Show(false);
            // Closing hides the panel and then dispatches an event for other listeners.
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kDisableSiglePanelLauyotGO);
        });

        TglPokeAchi.onValueChanged.AddListener((val) =>
        {
            // Only turning a toggle on changes the category; turning one off is ignored.
            if (val)
            {
                _curType = AchiType.kTrain;
                UpdatePanel(_curType);
            }
        });

        TglBattleAchi.onValueChanged.AddListener((val) =>
        {
            if (val)
            {
                _curType = AchiType.kBattle;
                UpdatePanel(_curType);
            }
        });

        AdvanAchi.onValueChanged.AddListener((val) =>
        {
            if (val)
            {
                _curType = AchiType.kAdven;
                UpdatePanel(_curType);
            }
        });

        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnUpdatePlayerInfo, OnUpdatePalyerInfo);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnUpdatePlayerInfo, OnUpdatePalyerInfo);
    }


    public override void Show(bool show)
    {
        base.Show(show);
        if(show)
        {
            _curType = AchiType.kTrain;
            // If this toggle was off, setting it on also fires its listener, which refreshes the
            // list as well.
            TglPokeAchi.isOn = true;
            UpdatePanel(_curType);
        }
    }


    public void UpdatePanel(AchiType type)
    {
        var showOri = new List<AchievementInfo>();
        var oriList = InfoManager.Instance.CurPlayerInfo.TaskAchiList;
        for (int i = 0; i < oriList.Count; i++)
        {
            var cd = AchiConfig.Ins.GetAchiConfigDataByTag(oriList[i].AchiTag);
            // Records with no config, or of another category, are left out.
            if(cd != null && cd.AchiType == (int)type)
            {
                showOri.Add(oriList[i]);
            }
            else
            {
                continue;
            }
            
        }
        
        UpdateItems(showOri);
    }

    /// <summary>
    /// Cells are never destroyed: existing ones are reused, missing ones are created and added to
    /// the pool, and cells past the new count are hidden.
    /// </summary>
    private void UpdateItems(List<AchievementInfo> infos)
    {
        int oriLen = _cacheItem.Count;
        int newLen = infos.Count;
        var maxLen = Mathf.Max(oriLen, newLen);
        AchiItem item;
        for (int i = maxLen - 1; i >= 0 ; i--)
        {
            if (i < oriLen)
            {
                item = _cacheItem[i];
            }
            else
            {
                item = UIManager.Instance.CreateUI<AchiItem>(AchiItemPref, ItemLayout);

                _cacheItem.Add(item);
            }
            if (i < newLen)
            {
                // Init is repeated on every refresh, so reused and new cells both point at this
                // panel.
                item.Init(this);
                item.UpdateItem(infos[i]);
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }



    private object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        UpdatePanel(_curType);
        return null;
    }

}
