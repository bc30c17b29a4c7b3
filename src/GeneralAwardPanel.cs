/*
 * Reward popup that lists received items one after another and credits their totals. Show(true,
 * args) clears the layout and picks lists of SystemItemInfo or ItemInfo out of args. It merges
 * entries that share an ItemTag, sorts them and wraps each in a GenerAwardItemData queued on a
 * BaseQueueLooper. Update drives the looper; each entry's Play calls CreateAwardItem, which builds
 * the visual through ItemManager. Once the queue is empty, EscGO appears after ShowEscGODelay, and
 * its click hides the panel. Show also sums copper (tag 1), gold (tag 2) and experience (tag 201),
 * passes them and the item lists to the player info, and broadcasts kOnUpdatePlayerInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GeneralAwardPanel : BaseUI
{
    /// <summary>
    /// Queue entry wrapping one reward. Each constructor that takes an item sets the matching Is
    /// flag and stores the callback that Play invokes.
    /// </summary>
    public class GenerAwardItemData : IQueueble
    {
        public bool IsCard
        {
            get;
            private set;
        }

        public bool IsSysItem
        {
            get;
            private set;
        }

        public bool IsItem
        {
            get;
            private set;
        }

        private bool _isPlaying;
        private float _playTime;
        private float _duration;
        private System.Action<GenerAwardItemData> _playAction;

        public SystemItemInfo CurSysItemInfo = null;

        public ItemInfo CurItemInfo = null;

        public GenerAwardItemData(float duration)
        {
            _duration = duration;
        }

        public GenerAwardItemData(SystemItemInfo itemInfo, float duration, System.Action<GenerAwardItemData> playAction)
        {
            CurSysItemInfo = itemInfo;
            _duration = duration;
            _playAction = playAction;
            IsSysItem = true;
        }

        public GenerAwardItemData(ItemInfo itemInfo, float duration, System.Action<GenerAwardItemData> playAction)
        {
            CurItemInfo = itemInfo;
            _duration = duration;
            _playAction = playAction;
            IsItem = true;
        }

        public bool IsPlaying()
        {
            return _isPlaying;
        }

        public bool IsDone()
        {
            // Compares elapsed time since Play with _duration. With duration 0, which every entry
            // created here gets, an entry counts as done as soon as Time.time moves past the
            // moment Play ran.
            return Time.time - _playTime > _duration;
        }

        public bool IsBlockQueue()
        {
            // Each entry reports itself as blocking, so the looper can wait for it before the next
            // one.
            return true;
        }

        public void Play()
        {
            _isPlaying = true;
            // Play records the start time before invoking the callback, which is what IsDone
            // measures from.
            _playTime = Time.time;
            if (_playAction != null)
            {
                _playAction(this);
            }
        }

        public void SetBlockQueue(bool value)
        {
        }

        public void OnDequeue()
        {
        }
    }

    [Header("通用奖励预制")]
    public GameObject GeneralAwardSysItemPref;
    public GameObject GeneralAwardCardItemPref;
    public Transform GeneralAwardLayout;

    public GameObject EscGO;

    //显示奖励的时间间隔
    public float ShowRewardItemDelay = 0.4f;
    public float ShowRewardItemSliderDelay = 0.5f;
    //中间领取是否要合并
    private bool isMerge = true;
    public float ShowEscGODelay = 0.5f;
    /// <summary>
    /// Created once per panel and reused across shows; entries from each Show are added to the same
    /// looper.
    /// </summary>
    private BaseQueueLooper _looper = new BaseQueueLooper();
    private bool _escScheduled = false;


    public override void Show(bool show, params object[] args)
    {      
        base.Show(show, args);
        if (show)
        {
            //清空上次的Item
            Util.ClearChild(GeneralAwardLayout);
            EscGO.SetActive(false);
            _escScheduled = false;
            List<SystemItemInfo> sysItemInfoList = new List<SystemItemInfo>();
            List<ItemInfo> itemInfoList = new List<ItemInfo>();
            // Arguments are matched by runtime type, so order does not matter. A later list of the
            // same type replaces an earlier one, and a bool argument sets isMerge.
            if (args.Length > 0)
            {
                for (int argsIndex = 0; argsIndex < args.Length; argsIndex++)
                {
                    //抽出特定的参数-通过是否存在特定类型/还需要合并
                    if (args[argsIndex] is List<SystemItemInfo>)
                    {
                        sysItemInfoList = args[argsIndex] as List<SystemItemInfo>;
                        
                    }
                    else if (args[argsIndex] is List<ItemInfo>)
                    {
                        itemInfoList = args[argsIndex] as List<ItemInfo>;
                    }
                    else if (args[argsIndex] is bool)
                    {
                        isMerge = (bool)args[argsIndex];
                    }
                }

                if (sysItemInfoList != null)
                {
                        // Merging runs before the list is sorted and queued, so each ItemTag shows
                        // up as one entry carrying the summed count.
                        sysItemInfoList = MergeSameSysItemInfo(sysItemInfoList);
                        UpdateAwardPanel(sysItemInfoList);
                }
                if (itemInfoList != null)
                {
                        itemInfoList = MergeSameItemInfo(itemInfoList);
                        UpdateAwardPanel(itemInfoList);
                }
            }

            //更新数据
            int copper = 0;
            int gold = 0;
            int Exp = 0;
            // The totals are read from the merged lists. The experience loop adds one per unit, so
            // tag 201 entries with Num 3 and 2 give Exp 5.
            sysItemInfoList.ForEach(tempInfo =>
            {
                if (tempInfo.ItemTag == 1)
                {
                    copper += tempInfo.Num;
                }
                else if (tempInfo.ItemTag == 2)
                {
                    gold += tempInfo.Num;
                }
                else if (tempInfo.ItemTag == 201)
                {
                    for (int i = 0; i < tempInfo.Num; i++)
                    {
                        Exp++;
                    }
                }
            });

            itemInfoList.ForEach(tempItemInfo =>
            {
                if (tempItemInfo.ItemTag == 1)
                {
                    copper += tempItemInfo.ItemCount;
                }
                else if (tempItemInfo.ItemTag == 2)
                {
                    gold += tempItemInfo.ItemCount;
                }
                else if (tempItemInfo.ItemTag == 201)
                {
                    for (int i = 0; i < tempItemInfo.ItemCount; i++)
                    {
                        Exp++;
                    }
                }
            });

            // Copper, gold and experience go to the player info as single totals, while the full
            // item lists go through SetSysItem.
            InfoManager.Instance.CurPlayerInfo.SetCopper(copper, true);
            InfoManager.Instance.CurPlayerInfo.SetGold(gold, true);
            InfoManager.Instance.CurPlayerInfo.SetExp(Exp);
            InfoManager.Instance.CurPlayerInfo.SetSysItem(sysItemInfoList);
            InfoManager.Instance.CurPlayerInfo.SetSysItem(itemInfoList);

            USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kLibrary);
            //广播更新主界面信息
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        // This listener stays on the same button as OnEscClick, so one click runs the unlock check
        // and also closes the panel.
        EscGO.GetComponentInChildren<Button>().onClick.AddListener(() =>
        {
            InfoManager.Instance.CheckSysUnlockState();
        });
    }

    void Update()
    {
        UpdateLooper();
    }

    void UpdateLooper()
    {
        // Once the queue is empty, the delayed callback is queued once per Show and the click
        // listener is registered only once.
        if (!_looper.HasQueueData)
        {
            if (_escScheduled)
                return;
            _escScheduled = true;
            // The lambda runs after ShowEscGODelay seconds. It shows EscGO and binds OnEscClick,
            // which hides the panel and raises the guide trigger.
            Loom.QueueOnMainThreadWithDely(() =>
            {
                EscGO.SetActive(true);
                Button escButton = EscGO.GetComponentInChildren<Button>();
                escButton.onClick.RemoveListener(OnEscClick);
                escButton.onClick.AddListener(OnEscClick);
            }, ShowEscGODelay);
              
        }
        else
            _looper.UpdateLooper();
    }
    private void OnEscClick()
    {
        this.Show(false);
        GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnCloseGeneralAwardPanel);
    }

    /// <summary>
    /// 根据返回的数据来构造界面上奖励列表
    /// 以ItemTag asec Sort Show
    /// </summary>
    /// <param name="itemInfoList"></param>
    void UpdateAwardPanel(List<SystemItemInfo> itemInfoList)
    {
        if (itemInfoList != null && itemInfoList.Count > 0)
        {
            // Sorting sorts the caller's list in place, ascending by ItemTag.
            itemInfoList.Sort(delegate(SystemItemInfo x, SystemItemInfo y)
            {
                return x.ItemTag.CompareTo(y.ItemTag);
            });
        }

        int itemCount = itemInfoList.Count;
        List<IQueueble> queueInfos = new List<IQueueble>(itemCount);
        itemInfoList.ForEach(itemInfo => 
        {
            IQueueble ite = new GenerAwardItemData(itemInfo, 0, CreateAwardItem);
            queueInfos.Add(ite);
        });
        // After the ascending sort the list is reversed, so Enqueue receives the entries in
        // descending ItemTag order. For example, tags 1, 2 and 201 are handed over as 201, 2, 1.
        queueInfos.Reverse();
        _looper.Enqueue(queueInfos, true);
    }

    void UpdateAwardPanel(List<ItemInfo> itemInfoList)
    {
        if (itemInfoList != null && itemInfoList.Count > 0)
        {
            itemInfoList.Sort(delegate(ItemInfo x, ItemInfo y)
            {
                return x.ItemTag.CompareTo(y.ItemTag);
            });
        }
        int itemCount = itemInfoList.Count;
        List<IQueueble> queueInfos = new List<IQueueble>(itemCount);
        itemInfoList.ForEach(itemInfo =>
        {
            IQueueble ite = new GenerAwardItemData(itemInfo, 0, CreateAwardItem);
            queueInfos.Add(ite);
        });
        queueInfos.Reverse();
        _looper.Enqueue(queueInfos, true);
    }

    /// <summary>
    /// Called from GenerAwardItemData.Play. It picks the ItemManager overload by the entry's flag
    /// and passes ShowRewardItemSliderDelay and the sys-item prefab for both kinds.
    /// </summary>
    void CreateAwardItem(GenerAwardItemData itemData)
    {
        GenerAwardBaseItem awardItem = null;
        if (itemData.IsSysItem)
        {
            awardItem = ItemManager.Instance.CreateAwardItem(ShowRewardItemSliderDelay,itemData.CurSysItemInfo, GeneralAwardSysItemPref, GeneralAwardLayout);
        }
        else if (itemData.IsItem)
        {
            awardItem = ItemManager.Instance.CreateAwardItem(ShowRewardItemSliderDelay, itemData.CurItemInfo, GeneralAwardSysItemPref, GeneralAwardLayout);
        }
        else if (itemData.IsCard)
        {
        }
        // The new item is reset to unit scale at the layout origin before being shown.
        awardItem.transform.localScale = Vector3.one;
        awardItem.transform.localPosition = Vector3.zero;
        awardItem.Show(true);

    }

    /// <summary>
    /// Scratch maps from ItemTag to the first entry with that tag; each merge clears and refills
    /// them.
    /// </summary>
    private Dictionary<int, SystemItemInfo> sysItemDic = new Dictionary<int, SystemItemInfo>();
    private Dictionary<int, ItemInfo> itemDic = new Dictionary<int, ItemInfo>();
    List<ItemInfo> MergeSameItemInfo(List<ItemInfo> itemInfos)
    {
        List<ItemInfo> tempInfos = new List<ItemInfo>();
        itemDic.Clear();
        for (int infoIndex = 0; infoIndex < itemInfos.Count; infoIndex++)
        {
            int itemTag = itemInfos[infoIndex].ItemTag;
            ItemInfo itemInfo;
            //存在,累加
            if (itemDic.TryGetValue(itemTag, out itemInfo))
            {
                itemInfo.ItemCount += itemInfos[infoIndex].ItemCount;
            }
            else
            {
                //增加
                itemInfo = itemInfos[infoIndex];
                itemDic.Add(itemTag, itemInfos[infoIndex]);
            }
            // The first object of a tag is added once; later matches only change its count, so the
            // output keeps first-seen order.
            if (!tempInfos.Contains(itemInfo))
            {
                tempInfos.Add(itemInfo);
            }
        }
        
        return tempInfos;
    }

    List<SystemItemInfo> MergeSameSysItemInfo(List<SystemItemInfo> sysItemInfos)
    {
        List<SystemItemInfo> tempInfos = new List<SystemItemInfo>();
        sysItemDic.Clear();
        for (int infoIndex = 0; infoIndex < sysItemInfos.Count; infoIndex++)
        {
            int itemTag = sysItemInfos[infoIndex].ItemTag;
            SystemItemInfo systemIteminfo;
            //存在,累加
            if (sysItemDic.TryGetValue(itemTag, out systemIteminfo))
            {
                systemIteminfo.Num += sysItemInfos[infoIndex].Num;
            }
            else
            {
                //增加
                systemIteminfo = sysItemInfos[infoIndex];
                sysItemDic.Add(itemTag, sysItemInfos[infoIndex]);
            }
            if (!tempInfos.Contains(systemIteminfo))
            {
                tempInfos.Add(systemIteminfo);
            }
        }

        return tempInfos;
    }

   

}
