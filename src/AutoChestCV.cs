/*
 * Drives the always-visible auto reward chest. It works out how many chests (0 to 2) can be
 * claimed from the time elapsed since a reference moment, shows the matching chest objects, and
 * counts LeftTime down so more chests appear as time passes. All state lives in the AutoChestModel
 * singleton, which CheckTimeDifference, Update and the claim handler all read and write. Init runs
 * CheckTimeDifference before InitAutoChestStatus so the visuals reflect the freshly computed
 * count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 常驻界面上面的自动产出宝箱
/// </summary>
public class AutoChestCV : BaseChestItem {

    [Header("前方箱子")]
    public GameObject HideChestGOI;

    [Header("后方箱子")]
    public GameObject HideChestGOII;

    [Header("倒计时/领取提示")]
    public GameObject TimeShowGO;
    public GameObject GetShowGO;
    public Text TxtShowLeftTimeHint;

    [Header("显示/获取按钮")]
    public Button BtnPress;

    [Header("领取次数间隔时间")]
    public int GetTwiceDifference;//获取两次的间隔
    public int GetOnceDifference;//获满1次的间隔

    /// <summary>
    /// Carries the leftover frame time between frames, so a countdown second is only taken once a
    /// full second has built up.
    /// </summary>
    private float secondTimer;

    /// <summary>
    /// Server-side start time of the auto reward box, cut to int, or 0 while no player info is
    /// loaded. It serves as the reference time only while IsFirstGetChest is true.
    /// </summary>
    private int lastStartTime
    {
        get
        {
            if (InfoManager.Instance.CurPlayerInfo != null)
                return (int)InfoManager.Instance.CurPlayerInfo.AutoRewardBoxStartTime;
            return 0;
        }
    }

    //初始化
    public override void Init()
    {
        base.Init();
        CheckTimeDifference();
        InitAutoChestStatus();

    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnPress.onClick.AddListener(OnBtnShowOrGetChest);
    }

    /// <summary>
    /// With at least one chest ready, a click claims one. Otherwise it opens the description panel
    /// for chest info ID 1, anchored to this item's RectTransform.
    /// </summary>
    void OnBtnShowOrGetChest()
    {
        //可以领取箱子的时候
        if (Singleton<AutoChestModel>.Instance.CanOpenChestCounts >= 1)
        {
            //发送领取箱子的请求
            InfoManager.Instance.RPCSystemEarnAutoChest((rpcRsp) =>
            {
                var response = rpcRsp as SprotoType.c2s.system_earn_auto_reward_box.response;
                //领取奖励
                DYLogger.Log(response.result);
                if (response.result)
                {
                    // The count drops only after the server confirms, so a failed claim leaves the
                    // model unchanged.
                    Singleton<AutoChestModel>.Instance.CanOpenChestCounts--;
                    DYLogger.Log("领取成功");
                    // keptCounts saves the count after the claim, because the next two calls can
                    // lower it. Trace from 2 chests: the count becomes 1. UpdateAutoChestStatus
                    // hits case 1 with LeftTime 0 and moves CachedLastTime to now.
                    // CheckTimeDifference then measures almost no elapsed time and sets the count
                    // to 0 with a full GetOnceDifference countdown. The check below puts the count
                    // back to 1 but keeps that countdown.
                    var keptCounts = Singleton<AutoChestModel>.Instance.CanOpenChestCounts;
                    UpdateAutoChestStatus();
                    CheckTimeDifference();
                    if (keptCounts > Singleton<AutoChestModel>.Instance.CanOpenChestCounts)
                        Singleton<AutoChestModel>.Instance.CanOpenChestCounts = keptCounts;
                }
                else
                {
                    DYLogger.Log("领取失败");
                    string msg = GameMsgManager.GetMsg("common", "text_chest_open_false");
                    UIManager.Instance.ShowDialogTips(msg);
                }
            });
        }
        else
        {
            ReleasePanelManager.Instance.SetCurReleaseItedDesReward(this);
            GeneralChestShowInfo info = Singleton<AutoChestModel>.Instance.GetChestShowInfoByID(1);
            UIManager.Instance.ShowUI<GeneralChestDescPanel>(true, info, transform as RectTransform);
        }
    }

    /// <summary>
    /// Shows the same visuals as InitAutoChestStatus, but also moves the reference time in case 1.
    /// Counts outside 0 to 2 leave the objects as they are.
    /// </summary>
    private void UpdateAutoChestStatus()
    {
        switch (Singleton<AutoChestModel>.Instance.CanOpenChestCounts)
        {
            case 0:
                HideChestGOI.SetActive(true);
                HideChestGOII.SetActive(true);
                GetShowGO.SetActive(false);
                TimeShowGO.SetActive(true);
                break;
            case 1:
                HideChestGOI.SetActive(false);
                HideChestGOII.SetActive(true);
                GetShowGO.SetActive(true);
                TimeShowGO.SetActive(false);
                // LeftTime is 0 both after a claim from 2 and right after Update raises the count
                // from 0, since Update sets the next countdown only afterwards. In both cases the
                // reference time moves to now, and later measurements use CachedLastTime instead
                // of the server start time.
                if (Singleton<AutoChestModel>.Instance.LeftTime == 0)
                {
                    Singleton<AutoChestModel>.Instance.IsFirstGetChest = false;
                    Singleton<AutoChestModel>.Instance.CachedLastTime = Kernel.Instance.LogicTime;
                }
                break;
            case 2:
                HideChestGOI.SetActive(false);
                HideChestGOII.SetActive(false);
                GetShowGO.SetActive(true);
                TimeShowGO.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 直接初始化宝箱
    /// </summary>
    private void InitAutoChestStatus()
    {
        // Only sets visibility and never touches the reference time, so showing the initial state
        // cannot shift the timing.
        switch (Singleton<AutoChestModel>.Instance.CanOpenChestCounts)
        {
            case 0:
                HideChestGOI.SetActive(true);
                HideChestGOII.SetActive(true);
                GetShowGO.SetActive(false);
                TimeShowGO.SetActive(true);
                break;
            case 1:
                HideChestGOI.SetActive(false);
                HideChestGOII.SetActive(true);
                GetShowGO.SetActive(true);
                TimeShowGO.SetActive(false);
                break;
            case 2:
                HideChestGOI.SetActive(false);
                HideChestGOII.SetActive(false);
                GetShowGO.SetActive(true);
                TimeShowGO.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// LeftTime drops by one each second of elapsed frame time.
    /// </summary>
    private void Update()
    {
        if (Singleton<AutoChestModel>.Instance.LeftTime > 0)
        {
            secondTimer += Time.deltaTime;
            if (secondTimer < 1f)
                return;
            // Subtracting 1 instead of zeroing keeps the overshoot: 1.2 s of built-up time leaves
            // 0.2 s toward the next tick.
            secondTimer -= 1f;
            Singleton<AutoChestModel>.Instance.LeftTime--;
            // The label refreshes only while the countdown is visible, which is the zero-chest
            // state.
            if (TimeShowGO.activeSelf)
            {
                TxtShowLeftTimeHint.text = Util.GetFormatTime(Singleton<AutoChestModel>.Instance.LeftTime);
            }
        }
        else
        {
            // When the timer reaches zero, one chest is added and the timer restarts for the next
            // chest until the count reaches the cap of 2.
            if (Singleton<AutoChestModel>.Instance.CanOpenChestCounts < 2)
            {
                Singleton<AutoChestModel>.Instance.CanOpenChestCounts++;
                UpdateAutoChestStatus();
                // After the first chest, the wait for the second is the gap between the two
                // intervals. For example, intervals of 4 and 8 give 4 × 3600 = 14400 seconds. When
                // the count reaches 2, LeftTime stays at 0 and this branch is idle until a claim.
                if (Singleton<AutoChestModel>.Instance.CanOpenChestCounts < 2)
                    Singleton<AutoChestModel>.Instance.LeftTime = (GetTwiceDifference - GetOnceDifference) * 3600;
            }
        }
    }

    /// <summary>
    /// 检测启动后的时间差(读表)
    /// </summary>
    private void CheckTimeDifference()
    {
        TimeSpan timeSpan;
        // The first measurement is taken from the server start time. Once UpdateAutoChestStatus
        // has cleared IsFirstGetChest, it is taken from CachedLastTime.
        if (Singleton<AutoChestModel>.Instance.IsFirstGetChest)
        {
            timeSpan = Util.GetUnixDateTime(Kernel.Instance.LogicTime) - Util.GetUnixDateTime(lastStartTime);
        }
        else
        {
            timeSpan = Util.GetUnixDateTime(Kernel.Instance.LogicTime) - Util.GetUnixDateTime(Singleton<AutoChestModel>.Instance.CachedLastTime);
        }

        double differenceTime = timeSpan.TotalHours;
        //可以领取2个
        if (differenceTime >= GetTwiceDifference)
        {
            Singleton<AutoChestModel>.Instance.CanOpenChestCounts = 2;
            Singleton<AutoChestModel>.Instance.LeftTime = 0;
        }
        //可以领取1个
        else if (differenceTime < GetTwiceDifference && differenceTime > GetOnceDifference)
        {
            Singleton<AutoChestModel>.Instance.CanOpenChestCounts = 1;
            Singleton<AutoChestModel>.Instance.LeftTime = GetTwiceDifference * 3600 - (int)timeSpan.TotalSeconds;
        }
        else
        {
            Singleton<AutoChestModel>.Instance.CanOpenChestCounts = 0;
            Singleton<AutoChestModel>.Instance.LeftTime = GetOnceDifference * 3600 - (int)timeSpan.TotalSeconds;
        }
    }

}
