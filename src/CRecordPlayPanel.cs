/*
 * Lists the current player's saved battle records, newest first, as pooled CRecordPlayItem rows.
 * UpdatePanel rescans the cache directory for .rd files, decompresses and decodes each into a
 * BattleRecordData, and keeps those whose RecordPlayerID matches the current player. It then sorts
 * them and binds them in UpdateListItems. A manage toggle switches every row to its delete button
 * and shows a delete-all control, which removes each visible row's record and then rescans once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class CRecordPlayPanel : BaseUI
{
    public GameObject RecoItemPref;
    public Transform ItemLayout;
    public Button BtnReturn;
    public Button BtnMag;
    public Button BtnMagCancel;
    public Button BtnDelAllReco;
    public GameObject DelAllRecoGO;

    /// <summary>
    /// Rows are reused across refreshes; rows past the current record count stay in the list but
    /// inactive.
    /// </summary>
    List<CRecordPlayItem> _cacheCRecdItems = new List<CRecordPlayItem>();

    public List<CRecordPlayItem> CacheCRecdItems
    {
        get { return _cacheCRecdItems; }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnReturn.onClick.AddListener(delegate
        {
            Show(false);
            InfoManager.Instance.SetMSPrimaryGO(true);
        });
        BtnMag.onClick.AddListener(delegate
        {
            BtnMag.gameObject.SetActive(false);
            BtnMagCancel.gameObject.SetActive(true);
            // Applies to every cached row, hidden ones included; rows created by a later refresh
            // are not switched.
            ChangeBtnState(true);
        });
        BtnMagCancel.onClick.AddListener(delegate
        {
            BtnMag.gameObject.SetActive(true);
            BtnMagCancel.gameObject.SetActive(false);
            ChangeBtnState(false);
        });
        BtnDelAllReco.onClick.AddListener(delegate
        {
            // Rows hidden after a previous refresh still hold their old data, so this loop
            // deletes only the files of visible rows.
            for (int i = 0; i < _cacheCRecdItems.Count; i++)
            {
                if (_cacheCRecdItems[i].gameObject.activeSelf)
                {
                    _cacheCRecdItems[i].DelThisRecord(false);
                }
            }
            // A single rescan after all deletions, since each DelThisRecord call above was told
            // not to refresh.
            UpdatePanel();
            BtnMag.gameObject.SetActive(true);
            BtnMagCancel.gameObject.SetActive(false);
            DelAllRecoGO.SetActive(false);
        });
    }

    public override void Show(bool show)
    {
        if (show)
        {
            // Refreshes before base.Show so the list is current when it appears.
            UpdatePanel();
        }
        base.Show(show);

    }

    public void UpdatePanel()
    {

        string fileDir = BattleRecordMgr.Instance.AssetCachesDir;
        if (!Directory.Exists(fileDir))
        {
            // Creates the folder so the GetFiles scan below finds an empty directory instead of
            // throwing.
            Util.CreateDir(fileDir, true);
        }
        DirectoryInfo TheFolder = new DirectoryInfo(fileDir);

        FileInfo[] allReco = TheFolder.GetFiles("*" + ".rd");
        List<string> fileNames = new List<string>();
        foreach (FileInfo NextFile in allReco)  //遍历文件
        {
            fileNames.Add(NextFile.Name);
        }

        List<BattleRecordData> allDatas = new List<BattleRecordData>();
        BattleRecordData data = null;


        for (int i = 0; i < fileNames.Count; i++)
        {
            // The path is built by plain concatenation, so AssetCachesDir must end with a
            // separator.
            string fileS = fileDir + fileNames[i];
            // Skips a file removed between the listing and the read.
            if (!File.Exists(fileS))
            {
                continue;
            }
            byte[] fileBytes = File.ReadAllBytes(fileS);
            // Records are stored compressed and are turned into text with Encoding.Default before
            // parsing.
            fileBytes = Util.DecompressData(fileBytes, 0, fileBytes.Length);
            string stringFile = Encoding.Default.GetString(fileBytes);

            data = new BattleRecordData(stringFile);
            // Records of other player IDs in the same folder are left out of the list but not
            // deleted.
            if (data.RecordPlayerID == InfoManager.Instance.CurPlayerInfo.PlayerID)
            {
                data.SetFilePath(fileS);
                data.SetFileName(fileNames[i]);
                allDatas.Add(data);
            }
        }

        allDatas.Sort(SortRecoData);
        UpdateListItems(allDatas);
    }

    void UpdateListItems(List<BattleRecordData> allDatas)
    {
        int itemCount = _cacheCRecdItems.Count;
        int dataCount = allDatas.Count;
        int max = Mathf.Max(itemCount, dataCount);
        CRecordPlayItem recoItem;
        for (int i = 0; i < max; i++)
        {
            if (i < itemCount)
            {
                recoItem = _cacheCRecdItems[i];
            }
            else
            {
                recoItem = UIManager.Instance.CreateUI<CRecordPlayItem>(RecoItemPref, ItemLayout);
                _cacheCRecdItems.Add(recoItem);
            }
            if (i < dataCount)
            {
                // Runs on every bind so each row holds this panel for its delete callback.
                recoItem.Init(this);
                recoItem.UpdateItem(allDatas[i]);
                recoItem.gameObject.SetActive(true);
            }
            else
            {
                recoItem.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Descending by EndTime: a record with EndTime 200 sorts before one with 100.
    /// </summary>
    public int SortRecoData(BattleRecordData data1, BattleRecordData data2)
    {
        return data2.EndTime.CompareTo(data1.EndTime);
    }

    void ChangeBtnState(bool showDel)
    {
        for (int i = 0; i < _cacheCRecdItems.Count; i++)
        {
            _cacheCRecdItems[i].ChangeBtnState(showDel);
        }
        if (DelAllRecoGO != null)
        {
            DelAllRecoGO.SetActive(showDel);
        }
    }
}
