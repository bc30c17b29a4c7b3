using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One seven-day task in SevenDayMissionPanel: its day, icon and progress, and its state (not yet
/// open, in progress, reward to claim, claimed). The reward is claimed from the row; the row's
/// preview button opens the panel's shared SevenDayPreviewPanel.
/// </summary>
public class SevenDayMissionItem : BaseUI
{
    public Text TextDay;
    public Image TaskIcon;
    public Text TextProgress;
    public Slider SliderProgress;
    public Button BtnPreview;
    public Button BtnGetReward;
    /// <summary> 未到开放天数</summary>
    public GameObject LockGO;
    /// <summary> 可领取</summary>
    public GameObject CanGetGO;
    /// <summary> 已领取</summary>
    public GameObject AlredayGetGO;

    private SevenDayTaskInfo _taskInfo;
    private SevenDayPreviewPanel _previewPanel;

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnPreview.onClick.AddListener(() =>
        {
            if (null != _previewPanel && null != _taskInfo)
            {
                _previewPanel.Show(true, _taskInfo);
            }
        });
        BtnGetReward.onClick.AddListener(OnGetTaskReward);
    }

    public void InitSubPanel(SevenDayPreviewPanel panel)
    {
        _previewPanel = panel;
    }

    public void UpdateItem(SevenDayTaskInfo info)
    {
        _taskInfo = info;
        TextDay.text = info.AvailableDay.ToString();
        TaskIcon.sprite = GenericResourceManager.Instance.GetNewHandTaskSprite(info.TaskTag);
        // Progress past the goal shows as the goal, e.g. 7 of 5 shows "5/5".
        int curProgress = Mathf.Min(info.CurProgress, info.GoalProgress);
        TextProgress.text = string.Format("{0}/{1}", curProgress, info.GoalProgress);
        SliderProgress.value = info.GoalProgress > 0 ? (float)curProgress / info.GoalProgress : 0;

        bool isAvailable = IsAvailable(info);
        bool canGet = isAvailable && !info.IsComplete && info.CurProgress >= info.GoalProgress;
        LockGO.SetActive(!isAvailable);
        CanGetGO.SetActive(canGet);
        AlredayGetGO.SetActive(info.IsComplete);
        BtnGetReward.gameObject.SetActive(canGet);
    }

    /// <summary>
    /// Day 1 is the day the account was made, so a task of day 3 opens once two whole calendar days
    /// have passed since then (the rule of the seven-day red point).
    /// </summary>
    private bool IsAvailable(SevenDayTaskInfo info)
    {
        DateTime nowServerTime = Util.GetUnixDateTime(Kernel.Instance.LogicTime);
        DateTime nowServerDay = new DateTime(nowServerTime.Year, nowServerTime.Month, nowServerTime.Day);
        DateTime createTime = Util.GetUnixDateTime(InfoManager.Instance.CurPlayerInfo.AccountCreateTime);
        DateTime createDay = new DateTime(createTime.Year, createTime.Month, createTime.Day);
        return (nowServerDay - createDay).TotalDays >= info.AvailableDay - 1;
    }

    private void OnGetTaskReward()
    {
        SevenDayTaskInfo info = _taskInfo;
        if (null == info)
        {
            return;
        }
        SprotoType.c2s.task_earn_active_task_reward.request req = new SprotoType.c2s.task_earn_active_task_reward.request();
        req.active_task_id = info.TaskTag;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.task_earn_active_task_reward>(req, new RpcRspHandler((rpcRsp) =>
        {
            var rsp = rpcRsp as SprotoType.c2s.task_earn_active_task_reward.response;
            if (rsp.result)
            {
                info.IsComplete = true;
                UIManager.Instance.ShowUI<GeneralAwardPanel>(true, info.TaskRewardInfos);
                // The panel rebuilds its rows when the seven-day info changes.
                EventDispatcher.Instance.DispatchEvent(GameEventID.UPDATE_SEVENDAY_INFO);
            }
            else
            {
                Util.ShowDialogTips("common", "common_get_false");
            }
        }));
    }
}
