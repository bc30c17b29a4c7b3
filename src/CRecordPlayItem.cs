/*
 * Shows one saved battle record as a row: both player names, each side's team, a winner badge, a
 * watch count and how long ago the battle ended. UpdateItem reads the startup and completion
 * actions out of the record and fills two pooled CRecordPokeItem lists through UpdatePokeItems.
 * The watch button starts playback and raises a count kept under the record's FileName. The delete
 * button removes that key and the record file, then asks the owning CRecordPlayPanel, set through
 * Init, to rescan.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using static SprotoType.s2c;

public class CRecordPlayItem : BaseUI
{
    public Text TextMyName;
    public Text TextEneyName;
    public Text TextWatchCount;
    public Text TextRecordTime;

    public GameObject WinGoLeft;
    public GameObject WinGORight;
    public GameObject PoekItemPref;

    public Transform LayoutSelf;
    public Transform LayoutEney;

    public Button BtnWatch;
    public Button BtnDel;

    /// <summary>
    /// 当前的录像数据
    /// </summary>
    public BattleRecordData CurRecoData { get; private set; }

    /// <summary>
    /// One pool per side, grown on demand and never shrunk; surplus entries are hidden, not
    /// destroyed.
    /// </summary>
    List<CRecordPokeItem> _cachePokeItemOne = new List<CRecordPokeItem>();
    List<CRecordPokeItem> _cachePokeItemTwo = new List<CRecordPokeItem>();

    CRecordPlayPanel _parPanel;

    /// <summary>
    /// Must run before DelThisRecord is called with updateParPanel true, since that path calls back
    /// into this panel.
    /// </summary>
    public void Init(CRecordPlayPanel panel)
    {
        _parPanel = panel;
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnWatch.onClick.AddListener(delegate
        {
            // 播放录像 
            BattleRecordMgr.Instance.IsStillInGamePlay = true;
            BattleRecordMgr.Instance.SetBattleRecordAutoPlay(true);
            BattleManager.Instance.SetLocalIsStandBy(false);
            BattleRecordMgr.Instance.StartPlayBattleRecord(CurRecoData);
            //得到当前观看次数 + 1
            int curLookRecdNum = Util.GetInt(CurRecoData.FileName, 0);
            Util.SetInt(CurRecoData.FileName, curLookRecdNum + 1);
            BattleRecordMgr.Instance.RPCSystemNotifyWatchPlayback((arg) => {

            });

        });
        BtnDel.onClick.AddListener(delegate
        {
            // 删除录像 
            DelThisRecord(true);
        });
    }

    public void UpdateItem(BattleRecordData curData)
    {
        CurRecoData = curData;
        string key1 = "gameplay_startup";
        string value1 = "gameplay_game_complete";
        // Both actions must exist in the record with these request types; the as-casts yield null
        // otherwise.
        gameplay_startup.request startInfos = CurRecoData.GetAction(key1).ProtocolData as gameplay_startup.request;
        gameplay_game_complete.request comInfos = CurRecoData.GetAction(value1).ProtocolData as gameplay_game_complete.request;
        BattleInfo battleInfo = new BattleInfo(startInfos);

        BattleGameCompleteInfo gameCompleteInfo = new BattleGameCompleteInfo(comInfos);
        int lookCount = Util.GetInt(curData.FileName, 0);
        // Assumes at least two startup entries, index 0 drawn on the left and index 1 on the
        // right, and a non-empty WinnerList.
        TextMyName.text = battleInfo.CutStartUpAddtionInfo[0].PlayerName;
        UpdatePokeItems(battleInfo.CutStartUpAddtionInfo[0].AddtionPokes, _cachePokeItemOne, LayoutSelf);
        // The badge stays hidden while the watch count is zero, even for the winning side.
        WinGoLeft.SetActive(battleInfo.CutStartUpAddtionInfo[0].playerID == gameCompleteInfo.WinnerList[0] && lookCount > 0);
        TextEneyName.text = battleInfo.CutStartUpAddtionInfo[1].PlayerName;
        UpdatePokeItems(battleInfo.CutStartUpAddtionInfo[1].AddtionPokes, _cachePokeItemTwo, LayoutEney);
        WinGORight.SetActive(battleInfo.CutStartUpAddtionInfo[1].playerID == gameCompleteInfo.WinnerList[0] && lookCount > 0);
        TextWatchCount.text = string.Format("x{0}", Util.GetInt(curData.FileName, 0));
        // Both times are read as seconds on the same scale: nowTime counts from the date
        // Util.GetUnixBaseDateTime returns, and each is truncated to int before subtracting.
        double nowTime = (System.DateTime.Now - Util.GetUnixBaseDateTime()).TotalSeconds;
        double lastTime = curData.EndTime;
        int offSec = (int)nowTime - (int)lastTime;
        // 这里是存储日志时间  与 现在时间计算 
        if (offSec > 3600 && offSec <= 24 * 3600)
        {
            // Covers more than one hour up to one day; offSec 7200 shows 2 hours.
            TextRecordTime.text = string.Format("{0}小时前", offSec / 3600);
        }
        else if (offSec <= 3600 && offSec > 60)
        {
            // offSec 150 gives 150 / 60 = 2 minutes.
            TextRecordTime.text = string.Format("{0}分钟前", (offSec / 60) % 60);
        }
        else if (offSec <= 60)
        {
            // Also reached when offSec is zero or negative, that is when EndTime is at or after
            // the current clock.
            TextRecordTime.text = "刚刚";
        }
        else if (offSec > 24 * 3600)
        {
            // offSec 200000 gives 200000 / 3600 = 55, then 55 / 24 = 2 days.
            TextRecordTime.text = string.Format("{0}天前", offSec / 3600 / 24);
        }
    }

    public void ChangeBtnState(bool showDel)
    {
        BtnDel.gameObject.SetActive(showDel);
        BtnWatch.gameObject.SetActive(!showDel);
    }

    /// <summary>
    /// Passing false lets a caller delete several rows and rescan once; the panel's delete-all
    /// works this way.
    /// </summary>
    public void DelThisRecord(bool updateParPanel)
    {
        PlayerPrefs.DeleteKey(CurRecoData.FileName);
        // 删除本地文件
        if (!string.IsNullOrEmpty(CurRecoData.FilePath))
        {
            System.IO.File.Delete(CurRecoData.FilePath);
        }
        if (updateParPanel)
        {
            _parPanel.UpdatePanel();
        }
    }

    /// <summary>
    /// Reuses items by index: 3 cached items and 2 infos hide index 2; 1 cached item and 4 infos
    /// create 3 new items under ParTrans. A null list returns early and leaves the items as they
    /// were.
    /// </summary>
    void UpdatePokeItems(List<StartUpAddtionInfo.AdittonPokeInfo> pokeInfo, List<CRecordPokeItem> items, Transform ParTrans)
    {
        if (pokeInfo == null)
            return;
        int itemCount = items.Count;
        int infoCount = pokeInfo.Count;
        int max = Mathf.Max(itemCount, infoCount);
        CRecordPokeItem pokeItem;
        for (int i = 0; i < max; i++)
        {
            if (i < itemCount)
            {
                pokeItem = items[i];
            }
            else
            {
                pokeItem = UIManager.Instance.CreateUI<CRecordPokeItem>(PoekItemPref, ParTrans);
                items.Add(pokeItem);
            }
            if (i < infoCount)
            {
                pokeItem.UpdateItem(pokeInfo[i]);
                pokeItem.gameObject.SetActive(true);
            }
            else
            {
                pokeItem.gameObject.SetActive(false);
            }
        }
    }
}
