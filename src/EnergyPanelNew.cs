/*
 * Drives the battle HUD's energy bar and turn timer. MaxEnergyCount slot items are created at
 * init. UpdateCostPanel compares the player's energy with the last shown value and queues gain
 * animations, queues one cost sequence, or redraws the slots directly. Each slot animation is an
 * EnergyQueue entry that spawns a short effect and sets the slot's check state when the effect's
 * delay ends; a BaseQueueLooper ticked from Update plays them. Update also counts down a turn
 * timer set by idle events and switches between normal, warning and danger displays as it falls.
 */
using UnityEngine;
using UnityEngine.UI;
using static Protocol.s2c;
using Sproto;
using static SprotoType.s2c;
using System.Collections.Generic;
using System;

/// <summary>
/// Queue entry for one slot's gain or cost animation. It marks itself blocking from construction
/// and reports done only once the effect's delayed callback has run; _isplaying becomes true in
/// Play and is not reset here.
/// </summary>
public class EnergyQueue : IQueueble
{
    bool _isDone;
    bool _isplaying;
    bool _isBlockQue;
    EnergyPanelNew parPanel;
    BattleEnergyCostItem CurCostItem;
    bool _isGet;
    public EnergyQueue(BattleEnergyCostItem item, EnergyPanelNew panel, bool isGet)
    {
        _isDone = false;
        _isplaying = false;
        CurCostItem = item;
        parPanel = panel;
        _isGet = isGet;
        SetBlockQueue(true);
    }

    /// <summary>
    /// Gain spawns the get effect on the slot's parent and turns the check object on after 0.3 s;
    /// cost spawns the cost effect and turns it off after 0.17 s. Both paths set done inside the
    /// callback.
    /// </summary>
    public void Play()
    {
        _isplaying = true;
        if (_isGet)
        {

            parPanel.CreateEnerGetEft(CurCostItem.transform.parent.transform, () =>
            {
                CurCostItem.SetCheckGOState(true);
                SetDone(true);
            });

        }
        else
        {
            parPanel.CreateEnerCostEft(CurCostItem.transform.parent.transform, () =>
            {
                CurCostItem.SetCheckGOState(false);
                SetDone(true);
            });
        }

    }
    public bool IsPlaying()
    {
        return _isplaying;
    }

    public bool IsDone()
    {
        return _isDone;
    }

    public bool IsBlockQueue()
    {
        return _isBlockQue;
    }

    public void SetBlockQueue(bool value) { _isBlockQue = value; }

    public void OnDequeue()
    {

    }

    public void SetDone(bool value)
    {
        _isDone = value;
    }

}

public class EnergyPanelNew : BaseUI
{
    [Header("能量上限")]
    public int MaxEnergyCount = 10;
    public GameObject EftCardCost;
    public GameObject EftEnerGet;
    public GameObject EftEnerCost;
    public GameObject EftCardCostEnery;
    public GameObject EftCardGetEnery;
    [Space(5)]
    public GameObject EnergyCostItemPrefab;
    public Transform[] EnergyItemTrans;
    public Text EnergyRemainText;
    [Space(5)]
    public GameObject RoundObjectSelf;
    public GameObject RoundObjectEmeny;
    [Header("移动动画")]
    public DOTweenPosition TweenPos;
    [Header("倒计时")]
    public Image NormalTimerFill;
    public Image WarnningTimerFill;
    public Image DangerTimerFill;
    [Space(10)]
    public Text TextRoundRemind;
    public GameObject RoundRemindEftGO;
    [Space(10)]
    public GameObject FlagOriange;
    public GameObject FlagRed;
    public Text TextCountDown;
    public Text TextCountDown2;
    public int TotalCountDownTime = 60;
    /// <summary>
    /// Whole-second thresholds for UpdateCountTime: above FirstTipsCountDownTime shows normal, down
    /// to just above SecRemindCountDownTime shows warning, from there to 0 shows danger.
    /// </summary>
    public int FirstTipsCountDownTime = 30;
    public int SecRemindCountDownTime = 15;
    /// <summary>
    /// Seconds left on the turn timer; a negative value stops the countdown, and UpdateRoundObject
    /// sets it to -1.
    /// </summary>
    private float _targetDuration;
    private int prevBattleEnergy;
    /// <summary>
    /// Energy count the slots last displayed; UpdateCostPanel diffs against it to pick an
    /// animation, and UpdateDragCostPanel previews from it.
    /// </summary>
    private int lastEneryNum;
    List<BattleEnergyCostItem> energyCostLists = new List<BattleEnergyCostItem>();
    /// <summary>
    /// Advanced once per frame from Update.
    /// </summary>
    BaseQueueLooper _queueLooper = new BaseQueueLooper();//能量动画播放队列
    protected override void InitUI()
    {
        base.InitUI();
        InitAllConstItems();
    }
    protected override void InitEvent()
    {
        base.InitEvent();
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_log_startround>(OnStartRound);
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_enter_idle>(OnEnterIdle);
        EventDispatcher.Instance.RegistEvent(EventDefine.BattlePassEvent, OnQuitRound);
    }
    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_log_startround>(OnStartRound);
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_enter_idle>(OnEnterIdle);
        EventDispatcher.Instance.RemoveEvent(EventDefine.BattlePassEvent, OnQuitRound);
    }
    /// <summary>
    /// Creates one slot per index under the matching EnergyItemTrans transform and stores the
    /// index, which GetCostItemByIndex searches by.
    /// </summary>
    void InitAllConstItems()
    {
        for (int innerIndex = 0; innerIndex < MaxEnergyCount; innerIndex++)
        {

            var eneryItem = ItemManager.Instance.CreateEnergyCostItem(EnergyCostItemPrefab, EnergyItemTrans[innerIndex]);
            eneryItem.Index = innerIndex;
            energyCostLists.Add(eneryItem);
        }
    }

    //PVP
    public void UpdateRoundObject(bool isSelfRound)
    {
        // Shows the self or enemy round marker, resets the timer display to normal and stops the
        // countdown until OnEnterIdle sets a new duration.
        RoundObjectSelf.SetActive(isSelfRound);
        RoundObjectEmeny.SetActive(!isSelfRound);

        NormalTimerFill.transform.parent.gameObject.SetActive(true);
        WarnningTimerFill.transform.parent.gameObject.SetActive(false);
        DangerTimerFill.transform.parent.gameObject.SetActive(false);
        FlagOriange.gameObject.SetActive(false);
        FlagRed.gameObject.SetActive(false);
        _targetDuration = -1;
    }

    //更新能量框
    public void UpdateCostPanel()
    {
        //獲取資訊
        int currEnergy = 0;//目前剩餘
        int currMaxEnergy = 0;//當前上限
        int actionIndex = 0;
        currEnergy = BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.Energy;
        currMaxEnergy = BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.MaxEnergy;
        actionIndex = (currMaxEnergy + (9 - BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.MaxResetEnergy));
        EnergyRemainText.text = currEnergy.ToString() + "/" + currMaxEnergy.ToString();
        // Example: last 2, now 5 gives StartGetAni(2, 4), filling slots 2 to 4; last 5, now 2
        // gives StartCostAni(4, 2), emptying slots 2 to 4; equal values just redraw.
        if (lastEneryNum < currEnergy)//增加表演
        {
            StartGetAni(lastEneryNum, currEnergy - 1);
            lastEneryNum = currEnergy;
        }
        else if (lastEneryNum > currEnergy)
        {
            StartCostAni(lastEneryNum - 1, currEnergy);
            lastEneryNum = currEnergy;
        }
        else
        {
            lastEneryNum = currEnergy;
            DirecShow();
        }
    }

    /// <summary>
    /// Previews a card's cost while dragging, from the top filled slot downward. With 6 energy and
    /// cost 2, slots 4 and 5 get the remind effect and lose the check mark when show is true; false
    /// restores the check marks over the same range.
    /// </summary>
    public void UpdateDragCostPanel(int cardCost, bool show)
    {
        int startIndex = lastEneryNum - 1;
        int endIndex = lastEneryNum - cardCost;
        StartOrHideRemindAni(startIndex, endIndex, show);
    }

    //开启获得能量动画然后将状态传进去
    public void StartGetAni(int startIndex, int endIndex)
    {
        if (startIndex < 0)
            startIndex = 0;
        if (endIndex > MaxEnergyCount - 1)
            endIndex = MaxEnergyCount - 1;
        //插入队列
        for (int innerIndex = endIndex; innerIndex >= startIndex; innerIndex--)
        {
            var eneryItem = GetCostItemByIndex(innerIndex);
            EnergyQueue energyItem = new EnergyQueue(eneryItem, this, true);
            _queueLooper.Enqueue(energyItem, false);
        }
    }

    //开启失去能量动画然后将状态传进去
    public void StartCostAni(int startIndex, int endIndex)
    {
        // ResetAllAni redraws from lastEneryNum, which UpdateCostPanel updates only after this
        // call, so the bar first shows the old, higher count and the cost entries then empty the
        // spent slots.
        ResetAllAni();
        if (startIndex < 0)
            startIndex = 0;
        if (endIndex > MaxEnergyCount - 1)
            endIndex = MaxEnergyCount - 1;
        //插入队列
        ActionSequeue actionSequeue = new ActionSequeue();
        for (int innerIndex = endIndex; innerIndex <= startIndex; innerIndex++)
        {
            var eneryItem = GetCostItemByIndex(innerIndex);
            EnergyQueue energyItem = new EnergyQueue(eneryItem, this, false);
            actionSequeue.AddSequeue(energyItem);
        }
        _queueLooper.Enqueue(actionSequeue, false);
    }

    //直接将能量栏显示
    public void DirecShow()
    {
        // Turns slots below lastEneryNum on and slots at or above it off.
        for (int i = 0; i < energyCostLists.Count; i++)
        {
            var item = energyCostLists[i];
            item.SetCheckGOState(item.Index < lastEneryNum);
        }
        //隐藏提示框
        for (int i = 0; i < energyCostLists.Count; i++)
        {
            energyCostLists[i].SetRemindEftState(false);
        }
    }

    /// <summary>
    /// Returns at once when startIndex is negative, i.e. no energy left. endIndex is clamped to
    /// 0..MaxEnergyCount-1, so a cost larger than current energy marks every slot from 0 up to
    /// startIndex.
    /// </summary>
    public void StartOrHideRemindAni(int startIndex, int endIndex, bool showRemind)
    {
        if (startIndex < 0)
            return;
        if (endIndex < 0)
            endIndex = 0;
        if (endIndex > MaxEnergyCount - 1)
            endIndex = MaxEnergyCount - 1;
        for (int innerIndex = endIndex; innerIndex <= startIndex; innerIndex++)
        {
            var eneryItem = GetCostItemByIndex(innerIndex);
            eneryItem.SetRemindEftState(showRemind);
            eneryItem.SetCheckGOState(!showRemind);
        }

    }

    /// <summary>
    /// Resets the looper, then redraws all slots from lastEneryNum and hides the reminders.
    /// </summary>
    public void ResetAllAni()
    {
        _queueLooper.ResetLooper();
        DirecShow();
    }
    /// <summary>
    /// Linear search on each slot's stored Index; returns null when no slot has that index.
    /// </summary>
    public BattleEnergyCostItem GetCostItemByIndex(int index)
    {
        for (int innerIndex = 0; innerIndex < energyCostLists.Count; innerIndex++)
        {
            if (energyCostLists[innerIndex].Index == index)
            {
                return energyCostLists[innerIndex];
            }
        }
        return null;
    }

    /// <summary>
    /// The effect is instantiated under the container, destroyed 0.3 s later on the main thread,
    /// and only then is the handler called.
    /// </summary>
    public void CreateEnerGetEft(Transform container, System.Action handler)
    {
        GameObject eftGo = Util.Instantiate(EftEnerGet, container);
        Loom.QueueOnMainThreadWithDely(() =>
        {
            Destroy(eftGo);
            if (handler != null)
                handler();
        }, 0.3f);
    }

    /// <summary>
    /// Same flow as the gain effect but with a 0.17 s delay.
    /// </summary>
    public void CreateEnerCostEft(Transform container, System.Action handler)
    {
        GameObject eftGo = Util.Instantiate(EftEnerCost, container);
        Loom.QueueOnMainThreadWithDely(() =>
        {
            Destroy(eftGo);
            if (handler != null)
                handler();
        }, 0.17f);
    }

    /// <summary>
    /// Pulses the MyTurn animator bool for 0.15 s; nothing happens when the round object has no
    /// Animator.
    /// </summary>
    public void PlayMyTurnAni()
    {
        var curAni = RoundObjectSelf.GetComponent<Animator>();
        if (curAni != null)
        {

            curAni.SetBool("MyTurn", true);
            Loom.QueueOnMainThreadWithDely(() =>
            {
                curAni.SetBool("MyTurn", false);
            }, 0.15f);
        }
    }

    //倒计时方法
    void UpdateCountTime()
    {
        if (_targetDuration < 0)//小于0的认为是时间静止了
            return;
        // The int cast truncates, so 30.9 s counts as 30 and the warning state starts once fewer
        // than 31 s remain with a threshold of 30. At -0.5 s the cast still gives 0 (danger); at
        // -1.2 s it gives -1, no branch matches and the display stays as it was.
        _targetDuration -= Time.deltaTime;
        int currCount = (int)_targetDuration;
        if (currCount > FirstTipsCountDownTime)
        {
            NormalTimerFill.transform.parent.gameObject.SetActive(true);
            WarnningTimerFill.transform.parent.gameObject.SetActive(false);
            DangerTimerFill.transform.parent.gameObject.SetActive(false);
            FlagOriange.gameObject.SetActive(false);
            FlagRed.gameObject.SetActive(false);
        }
        else if (currCount <= FirstTipsCountDownTime && currCount > SecRemindCountDownTime)
        {
            NormalTimerFill.transform.parent.gameObject.SetActive(false);
            WarnningTimerFill.transform.parent.gameObject.SetActive(true);
            DangerTimerFill.transform.parent.gameObject.SetActive(false);
            FlagOriange.gameObject.SetActive(true);
            FlagRed.gameObject.SetActive(false);
        }
        else if (currCount >= 0 && currCount <= SecRemindCountDownTime)
        {
            NormalTimerFill.transform.parent.gameObject.SetActive(false);
            WarnningTimerFill.transform.parent.gameObject.SetActive(false);
            DangerTimerFill.transform.parent.gameObject.SetActive(true);
            FlagOriange.gameObject.SetActive(false);
            FlagRed.gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Pads single digits: 7 gives "00:07", 42 gives "00:42", and a negative value gives "00:00";
    /// 100 or more prints all digits after "00:".
    /// </summary>
    string FormatCountTime(int val)//格式化时间
    {
        if (val >= 10)
        {
            return string.Format("00:{0}", val);
        }
        else if (val >= 0 && val < 10)
        {
            return string.Format("00:0{0}", val);
        }
        return "00:00";
    }

    /// <summary>
    /// The timer is updated first, then the looper advances the queued energy animations once per
    /// frame.
    /// </summary>
    void Update()
    {
        UpdateCountTime();
        //更新播放
        _queueLooper.UpdateLooper();
    }

    object OnStartRound(string eventName, params object[] args)
    {
        bool isMyTurn = BattleManager.Instance.CurBattleInfo.CurRoundPlayerID == BattleManager.Instance.BattlePlayer;

        return null;
    }

    /// <summary>
    /// Starts the countdown from the server timeout only when the idle player is the local battle
    /// player; other players' idle events leave the timer alone.
    /// </summary>
    object OnEnterIdle(string eventName, params object[] args)
    {
        var request = args[0] as SprotoType.s2c.gameplay_enter_idle.request;
        int playerId = (int)request.player_id;
        int timeout = (int)request.timeout;

        if (playerId == BattleManager.Instance.BattlePlayer)
        {
            _targetDuration = timeout * 1f;
        }

        return null;
    }

    /// <summary>
    /// args[0] must be a bool; when true the panel switches to the enemy round marker and stops the
    /// timer.
    /// </summary>
    object OnQuitRound(string eventName, params object[] args)
    {
        bool quitMyRound = (bool)args[0];
        if (quitMyRound)
        {
            UpdateRoundObject(false);
        }
        return null;
    }

}
