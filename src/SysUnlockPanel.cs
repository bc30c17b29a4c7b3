/*
 * Given an old and a new level, queues one UnLockSysQuble for every LockSysData whose UnlockLv
 * lies in that inclusive range and whose saved cur_unlock_sys flag is still false. Update ticks
 * the BaseQueueLooper each frame so the queued entries play. Each entry builds its item through
 * CreateItem and flies it to the button returned by GetSysEndTransByType. If nothing is queued,
 * the client exp is restored and the panel is not shown. Otherwise other UI is hidden and one
 * timed callback closes the panel. Init must supply the MainSceneController before any entry
 * plays.
 */
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SysUnlockPanel : BaseUI
{
    [Serializable]
    public class LockSysData
    {
        public int UnlockLv;

        public string DesStr;

        public Sprite SysSprite;

        public SysType CurSysType;

        /// <summary>
        /// The queue entry applies these two values to the item's ScaleTrans and TextTrans.
        /// </summary>
        public Vector3 LocalScale = Vector3.one;

        public Vector3 LocalTextPosition = new Vector3(0, -25, 0);
    }
    [Header("解锁数据")]
    public LockSysData[] AllSysDatas;

    [Space(10)]
    public GameObject SysObjPref;

    public Transform SysObjLayout;

    /// <summary>
    /// These per-item timings are read by UnLockSysQuble and also set the total close delay below.
    /// </summary>
    [Header("子项滞留时间")]
    public float ItemStayTime = 0.5f;

    [Header("子项动画时间")]
    public float ItemMoveTime = 0.8f;

    [Header("子项动画完成后滞留时间")]
    public float ItemMoveEndStayTime = 0.2f;

    [Header("黑幕延迟时间")]
    public float PanelCloseTime = 0.4f;

    int OldLv;   //玩家原等级

    int NewLv;   //玩家现等级

    MainSceneController _mainCtr;

    BaseQueueLooper _looper = new BaseQueueLooper();

    public void Init(MainSceneController ctr)
    {
        _mainCtr = ctr;
    }

    public override void Show(bool show, params object[] args)
    {
        if (show)
        {
            // Both args must be boxed ints, or the casts throw.
            OldLv = (int)args[0];
            NewLv = (int)args[1];

            int totalShowAnimNum = 0;

            // Both ends are included, so levels 3 to 5 check 3, 4 and 5. If OldLv is greater than
            // NewLv, nothing is queued.
            for (int j = OldLv; j <= NewLv; j++)
            {
                for (int i = 0; i < AllSysDatas.Length; i++)
                {
                    if (AllSysDatas[i].UnlockLv == j)
                    {
                        //读取此系统解锁的缓存  判断是否解锁 以此判断是否继续添加到播放中
                        bool stat = Util.GetBool(string.Format("cur_unlock_sys_{0}", (int)(AllSysDatas[i].CurSysType)));

                        if (!stat)
                        {
                            UnLockSysQuble curQ = new UnLockSysQuble(this, AllSysDatas[i]);

                            totalShowAnimNum++;

                            _looper.Enqueue(curQ, false);
                        }
                    }
                }
            }

            if (totalShowAnimNum == 0)
            {
                InfoManager.Instance.CurPlayerInfo.SetClientExp();
                // Returns before base.Show, so the panel is never shown when there is nothing to
                // play.
                return;
            }
            else
            {
                UIManager.Instance.HideAllRegiestUIPanel();

                EventDispatcher.Instance.DispatchEvent(GameEventConst.kDisableMainsceneOtherLayoutGO);
                EventDispatcher.Instance.DispatchEvent(GameEventConst.kDisableSiglePanelLauyotGO);
                EventDispatcher.Instance.DispatchEvent(EventEnum.OnMallClose);
                EventDispatcher.Instance.DispatchEvent(EventEnum.OnMallClose);


                // The close delay is a fixed estimate rather than a wait on the queue. It is the
                // count times the per-item time, plus PanelCloseTime. With the defaults, 2 items
                // give 2 × (0.5 + 0.8 + 0.2) + 0.4 = 3.4 seconds.
                float allTime = ItemStayTime + ItemMoveTime + ItemMoveEndStayTime;

                Loom.QueueOnMainThreadWithDely(() =>
                       {
                           // 恢复玩家客户端经验
                           InfoManager.Instance.CurPlayerInfo.SetClientExp();

                           Show(false);
                           //从新打开新手指引
                           UIManager.Instance.GlobalCanvas.GlobalGuideUI.gameObject.SetActive(true);

                           // 触发解锁特定玩法引导事件
                           GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnTriggerSysUnLock);

                           USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kDailyMission);
                       }, totalShowAnimNum * allTime + PanelCloseTime);
            }
        }

        base.Show(show, args);

    }

    public SysUnlockItem CreateItem(LockSysData data)
    {
        SysUnlockItem curItem = UIManager.Instance.CreateUI<SysUnlockItem>(SysObjPref, SysObjLayout);
        curItem.UpdateItem(data);
        return curItem;
    }

    /// <summary>
    /// SysType values without a case return null. The caller reads .position and GetComponent from
    /// the result.
    /// </summary>
    public Transform GetSysEndTransByType(LockSysData data)
    {
        Transform curTrans = null;

        switch (data.CurSysType)
        {
            case SysType.kMall:
                curTrans = _mainCtr.MainScenePanel.BtnShop.transform;
                break;
            case SysType.kFriend:
                curTrans = _mainCtr.MainScenePanel.BtnFriend.transform;
                break;
            case SysType.kSociaty:
                curTrans = _mainCtr.MainScenePanel.BtnTradeUnion.transform;
                break;
            case SysType.kDaily:
                curTrans = _mainCtr.MainScenePanel.BtnTask.transform;
                break;
            case SysType.kAchienement:
                curTrans = _mainCtr.MainScenePanel.BtnAchievement.transform;
                break;
            case SysType.kPoekSys:
                curTrans = _mainCtr.MainScenePanel.BtnPokemon.transform;
                break;
            case SysType.kTrain:
                curTrans = _mainCtr.MainScenePanel.BtnTrain.transform;
                break;
            case SysType.kRank:
                curTrans = _mainCtr.MainScenePanel.BtnBeginNormalMatch.transform;
                break;
            case SysType.kAnnounce:
                curTrans = _mainCtr.MainScenePanel.BtnEntrusBoard.transform;
                break;
            case SysType.kMoni:
                curTrans = _mainCtr.MainScenePanel.BtnPractice.transform;
                break;

            case SysType.kSigin:
                curTrans = _mainCtr.MainScenePanel.BtnSigin.transform;
                break;

        }
        return curTrans;
    }

    /// <summary>
    /// The looper advances only while this component's Update runs.
    /// </summary>
    void Update()
    {
        UpdateLooper();
    }

    void UpdateLooper()
    {
        _looper.UpdateLooper();
    }
}
