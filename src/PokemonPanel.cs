/*
 * Runs the pet library screen: a grid of PokemonObject cards filtered by type toggles and sorted
 * into owned, unlockable and locked groups. Show(true) rebuilds the grid from the client-limited
 * pet list, switches the music and pushes the scroll area's world bounds into every card material.
 * The close button and card clicks hand control back to MainSceneController, so Init must run
 * before either is used. Each rebuild also replaces PockmonManager's SortPokes with the final
 * display order. Card objects are pooled and only grow, and surplus ones are hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

/// <summary> 宠物库主界面 </summary>
public class PokemonPanel : BaseUI
{
    public Text TextTi;                 //文字 标题
    public GameObject PokemobObejctPrf; //宠物图标对象
    public Button BtnClose;             //按钮 关闭界面
    //分类标签按钮
    public Toggle TglAll;               //阵营-宠物-开关-全部
    public Toggle TglTank;              //Tank系宠物开关按钮
    public Toggle TglSupport;           //支援系宠物开关按钮
    public Toggle TglDamage;            //输出系宠物开关按钮
    public Toggle TglLegend;            //神宠系宠物开关按钮
    public Transform PokeLayout;        //宠物放置容器

    /// <summary>
    /// Pool of cards; after each rebuild, card i displays the i-th pet in sorted order.
    /// </summary>
    private List<PokemonObject> cacheObjs = new List<PokemonObject>();
    private MainSceneController _ctr;
    public DYAudioItem LibraryBGM;


    private float minX;
    private float minY;
    private float maxX;
    private float maxY;

    private Vector3[] corners = new Vector3[4]; //矩形UI的四个角
    public void Init(MainSceneController ctr)
    {
        this._ctr = ctr;
    }
    protected override void InitEvent()
    {
        base.InitEvent();
        // The steps after hiding undo the main-scene changes made on entry. _ctr must already be
        // set by Init, or the camera line throws NullReferenceException.
        BtnClose.onClick.AddListener(() =>
        {
            Show(false);
            InfoManager.Instance.SetMSPrimaryGO(true);
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kDisableMainsceneOtherLayoutGO);
            EventDispatcher.Instance.DispatchEvent(15003);
            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnComeBackToMainScene);
            _ctr.PockSysCamera.gameObject.SetActive(false);
            this._ctr.SwitchMainSceneBGM();

        });
        // Each handler acts only when its toggle turns on, so turning a toggle off triggers no
        // rebuild.
        TglAll.onValueChanged.AddListener((bool val) => {
            if (val)
            {
                this.UpdatePanel(PockmonManager.Ins.GetAllPokeInfosLimtByClient()); 
            }
        });
        TglTank.onValueChanged.AddListener((bool val) => {
           if (val) 
           {
               SortPokemon(GameConst.PokeType.kTank);
           }
        });
        TglSupport.onValueChanged.AddListener((bool val) => {
            if (val) 
            {
                SortPokemon(GameConst.PokeType.kSupport);
            }
        });
        TglDamage.onValueChanged.AddListener((bool val) =>
        {
           if (val) 
           {
               SortPokemon(GameConst.PokeType.kDamage);
           }
        });
        TglLegend.onValueChanged.AddListener((bool val) =>
        {
            if (val)
            {
                SortPokemon(GameConst.PokeType.kLegend);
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
        if (show)
        {
            UpdatePanel(PockmonManager.Ins.GetAllPokeInfosLimtByClient());
            _ctr.RederPokLibRaw();//刷新
            AudioManager.Instance.SwitchBGM(LibraryBGM, true);
            // Bounds are written after UpdatePanel so that cards created during this show also
            // receive them.
            ChangeMater();
        }
    }


    private void ChangeMater()
    {
        var t = (RectTransform)PokeLayout.parent.transform;  //必须先转为矩形 否则返回的是整个窗口的四个角
        t.GetWorldCorners(corners); //求出UI矩形的四个角的世界坐标， 左下角->左上角->右上角-》右下角
        minX = corners[0].x;
        minY = corners[0].y;
        // An axis-aligned rectangle needs only the two diagonal corners to give its minimum and
        // maximum.
        maxX = corners[2].x;
        maxY = corners[2].y;

        

        // Writes to every pooled card, hidden ones included. The Material objects are changed
        // directly, so cards that reference the same material share these values.
        for (int i = 0; i < cacheObjs.Count; i++)
        {
            for (int j = 0; j < cacheObjs[i].AllMater.Length; j++)
            {
                Material mt = cacheObjs[i].AllMater[j];
                mt.SetFloat("_MinX", minX);
                mt.SetFloat("_MinY", minY);

                mt.SetFloat("_MaxX", maxX);
                mt.SetFloat("_MaxY", maxY);
            }


        }
       
    }

    public void UpdatePanel(List<PokemonInfo> infos)
    {
        this.UpdatePanel(this.cacheObjs, infos, this.PokemobObejctPrf, this.PokeLayout);
    }

    private void UpdatePanel(List<PokemonObject> cacheObjs, List<PokemonInfo> infos, GameObject prefab, Transform parent)
    {
        this.UpdatePlayerInfo();
        #region 界面列表排序

        if (cacheObjs == null)
        {
            cacheObjs = new List<PokemonObject>();
        }

        List<PokemonInfo> sortInfos = new List<PokemonInfo>();
        
        List<PokemonInfo> usedList = new List<PokemonInfo>();
        List<PokemonInfo> canUnLockList = new List<PokemonInfo>();
        List<PokemonInfo> lockedList = new List<PokemonInfo>();

        PokemonInfo pInfoTemp = null;
        for (int i = 0; i < infos.Count; i++)
        {
            pInfoTemp = infos[i];
            // A negative level means locked in this grouping, and level 0 or above goes to the
            // owned group.
            if (pInfoTemp.PokeLevel < 0)
            {
                ItemInfo lockItemInfo = PokemonUnlockCostConfig.Ins.GetPokeUnlockItemInfo(pInfoTemp.PokemonTag);
                PlayerItemInfo playerItemInfo = null;

                if (lockItemInfo != null)
                {
                    playerItemInfo = InfoManager.Instance.GetPlayerItemByTag(lockItemInfo.ItemTag);
                }

                // A pet is unlockable when the held amount reaches the cost: holding 5 against a
                // cost of 5 qualifies, while 4 does not. With no cost config there is no item
                // lookup, so the pet stays locked.
                bool canUnLock = (playerItemInfo == null) ? false : playerItemInfo.ItemNum >= lockItemInfo.ItemCount;

                if (canUnLock)
                {
                    canUnLockList.Add(pInfoTemp);
                }
                else
                {
                    lockedList.Add(pInfoTemp);
                }
            }
            else
            {
                usedList.Add(pInfoTemp);
            }
        }
        // Each group is sorted by client PokeIndex before the groups are joined, so group order
        // comes before index. For example, an unlockable pet with index 1 still follows an owned
        // pet with index 9.
        usedList.Sort(SortPokemonSec);
        sortInfos.AddRange(usedList);

        canUnLockList.Sort(SortPokemonSec);//未解锁排序
        sortInfos.AddRange(canUnLockList);

        lockedList.Sort(SortPokemonSec);
        sortInfos.AddRange(lockedList);

        // A new list is assigned on each rebuild, so anything holding the previous SortPokes keeps
        // the old order.
        PockmonManager.Ins.SortPokes = new List<PokemonInfo>();
        PockmonManager.Ins.SortPokes.AddRange(sortInfos);
        #endregion
        //刷新
        int cacheLen = cacheObjs.Count;
        int dataLen = sortInfos.Count;
        int cur = Mathf.Max(cacheLen, dataLen);
        PokemonObject tempObj = null;
        for (int i = 0; i < cur; i++)
        {
            //从预设创建
            if (i < cacheLen)
            {
                tempObj = cacheObjs[i];
            }
            else
            {
                tempObj = UIManager.Instance.CreateUI<PokemonObject>(prefab, parent);
                cacheObjs.Add(tempObj);
            }

            //界面刷新
            if (i < dataLen)
            {
                // Init runs again for reused cards so that every active card points at this panel.
                tempObj.Init(this);
                tempObj.UpdateData(sortInfos[i]);
                tempObj.gameObject.SetActive(true);
            }
            else
            {
                tempObj.gameObject.SetActive(false);
            }
        }
    }

    /// <summary> 按宠物分类排序 按阵营</summary>
    public void SortPokemon(GameConst.PokeType type)
    {
        this.UpdatePanel(this.GetSortPokes(type));
    }

    /// <summary>
    /// Comparison for List.Sort that orders pets ascending by client PokeIndex. Both pets must have
    /// client config, since the result is read from it directly.
    /// </summary>
    public int SortPokemonSec(PokemonInfo info1,PokemonInfo info2)
    {
        ClientPokeConfigData dataTemp = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info1.PokemonTag);
        ClientPokeConfigData dataTemp2 = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info2.PokemonTag);

        return dataTemp.PokeIndex.CompareTo(dataTemp2.PokeIndex);
    }
    /// <summary> 排序 </summary>
    private List<PokemonInfo> GetSortPokes(GameConst.PokeType type)
    {
        // Keeps the client-limited list order and filters it by client type. UpdatePanel then
        // regroups and sorts the result, and each pet needs client config.
        List<PokemonInfo> sortPokes = new List<PokemonInfo>();
        List<PokemonInfo> tempPokes = PockmonManager.Ins.GetAllPokeInfosLimtByClient();
        for (int i = 0; i < tempPokes.Count; i++)
        {
            ClientPokeConfigData clientDataTemp = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(tempPokes[i].PokemonTag);
            if (clientDataTemp.CurPoekType == type)
            {
                sortPokes.Add(tempPokes[i]);
            }
        }
        return sortPokes;
    }



    /// <summary>
    /// Opens the upgrade view for the card's pet first, then hides the library and the primary
    /// main-scene objects.
    /// </summary>
    public void OnPokemonObjSlt(PokemonObject obj)
    {     
        this._ctr.ShowPokemonUpgreatePanel(obj.CurInfo);
        this.Show(false);
        InfoManager.Instance.SetMSPrimaryGO(false);
    }


    private void UpdatePlayerInfo()
    {
        PlayerInfo playerInfo = InfoManager.Instance.CurPlayerInfo;
        if (playerInfo != null)
        {
        }
    }

    private object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        return null;
    }
}
