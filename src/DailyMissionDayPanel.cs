/*
 * Builds the daily tab of the mission popup: a row of activity chests with a progress bar on top
 * and a sorted list of daily tasks below. Both parts come from shared model data and reuse pooled
 * item objects by index, creating new ones only when the data list outgrows the pool. The panel
 * refreshes whenever it is shown and whenever the UpdateCurDailyActive event fires, for example
 * after a task reward is claimed. Event registration and removal pair up through the BaseUI
 * InitEvent and RemoveEvent hooks.
 */
using System;
using System.Collections.Generic;
using Sproto;
using UnityEngine;

public class DailyMissionDayPanel : BaseUI
{
    /// <summary> 每日任务宝箱预设</summary>
    public UnityEngine.GameObject DailyTaskChestGO;

    /// <summary> 每日任务宝箱容器</summary>
    public UnityEngine.Transform DailyTaskChestContainer;

    /// <summary> 每日任务积分数目</summary>
    public UnityEngine.UI.Text CurDailyActivePoint;
    /// <summary> 进度条</summary>
    public UnityEngine.UI.Slider DailyTaskProgress;

    /// <summary> 每日任务日常任务条目</summary>
    public UnityEngine.GameObject DailyTaskListGO;
    /// <summary> 每日任务日常任务条目容器</summary>
    public UnityEngine.Transform DailyTaskListContainer;

    /// <summary> 每日任务宝箱条目</summary>
    private List<DailyMissionChestItem> DayChestItems = new List<DailyMissionChestItem>();

    /// <summary> 日常任务条目</summary>
    private List<DailyMissionListItem> DayMissionItems = new List<DailyMissionListItem>();

    /// <summary>
    /// The data is refreshed before base.Show so the panel appears with current content.
    /// </summary>
    public override void Show(bool show)
    {
        if (show) UpdateDailyMissionPanel();
        base.Show(show);
    }

    #region 初始化
    protected override void InitEvent()
    {
        // A list item dispatches this event after a successful reward claim, which triggers a full
        // redraw here.
        EventDispatcher.Instance.RegistEvent((int)GameEventID.DailyMissionEvent.UpdateCurDailyActive
            , new EventDispatcherDelegate(OnUpdateDailyStatus));
        base.InitEvent();
    }
    protected override void RemoveEvent()
    {
        EventDispatcher.Instance.RemoveEvent((int)GameEventID.DailyMissionEvent.UpdateCurDailyActive
            , new EventDispatcherDelegate(OnUpdateDailyStatus));
        base.RemoveEvent();
    }
    #endregion

    #region 初始化活动日常
    /// <summary>
    /// 初始化活动日常
    /// </summary>
    void UpdateDailyMissionPanel()
    {
        // The chest row is drawn before the task list.
        UpdateTopPart();
        UpdateMiddlePart();
    }

    /// <summary>
    /// 刷新宝箱栏信息
    /// </summary>
    void UpdateTopPart()
    {
        #region 更新宝箱栏
        List<DailyActiveRewardInfo> dailyActiveInfo = Singleton<DailyMissionModel>.Instance.CurDailyActRewardList;
        // Chest items are pooled: index i reuses DayChestItems[i] when it exists and creates a new
        // prefab only when the list is longer than the pool.
        for (int i = 0; i < dailyActiveInfo.Count; i++)
        {
            DailyMissionChestItem item;

            if (i >= DayChestItems.Count)
            {
                item = UIManager.Instance.CreateUIPrefab<DailyMissionChestItem>(DailyTaskChestGO, DailyTaskChestContainer);
                DayChestItems.Add(item);
            }
            else
            {
                item = DayChestItems[i];
            }

            item.UpdateItem(dailyActiveInfo[i]);
        }
        #endregion

        CurDailyActivePoint.text = Singleton<DailyMissionModel>.Instance.DayActivePoint.ToString();
        // Progress is the day points divided by the threshold of the last chest, so that chest
        // marks a full bar. Example: 75 points with a last threshold of 150 gives 0.5. At least
        // one chest must exist, or indexing at Count - 1 fails.
        DailyTaskProgress.value =(float)Singleton<DailyMissionModel>.Instance.DayActivePoint /
            (DayChestItems[DayChestItems.Count - 1].chestRewardInfo.NeedActivePoint);
    }

    /// <summary>
    /// 刷新任务面板条目列表
    /// </summary>
    void UpdateMiddlePart()
    {
        // The shared player list is sorted in place, so other readers of CurDailyMissionInfos see
        // the new order as well.
        List<DailyMissionItemInfo> dailyMissionInfos = InfoManager.Instance.CurPlayerInfo.CurDailyMissionInfos;
        dailyMissionInfos.Sort(OnDailyTaskSort);
        for (int i = 0; i < dailyMissionInfos.Count; i++)
        {
            DailyMissionListItem item;
            if (i >= DayMissionItems.Count)
            {
                // Task rows are pooled by index in the same way as the chests.
                item = UIManager.Instance.CreateUIPrefab<DailyMissionListItem>(DailyTaskListGO, DailyTaskListContainer);
                DayMissionItems.Add(item);
            }
            else
            {
                item = DayMissionItems[i];
            }
            var info = dailyMissionInfos[i];
            item.UpdateItem(info);
        }
        // Resets the list scroll to the top after each refresh.
        DailyTaskListContainer.GetComponent<RectTransform>().anchoredPosition = UnityEngine.Vector2.zero;
    }

    object OnUpdateDailyStatus(string eventName, object[] args)
    {
        // Chests are refreshed as well because a claimed task adds activity points.
        UpdateTopPart();
        UpdateMiddlePart();
        //检查日常任务红点
        USingleton<RedPointController>.Instance
            .CheckUpdateRedPoint(GameConst.SysTag.kDailyMission);
        return null;
    }

    /// <summary>
    /// 日常任务排序
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    int OnDailyTaskSort(DailyMissionItemInfo x, DailyMissionItemInfo y)
    {
        // Orders tasks so that completed but unclaimed tasks come first, then unfinished tasks,
        // then claimed tasks, with TaskTag ordering within each group. Example: a claimed x
        // against an unfinished y returns 1, so x goes after y; two completed unclaimed tasks
        // compare by TaskTag.
        if (x.HasGetReward)
        {
            if (!y.HasGetReward)
                return 1;
            else
                return x.TaskTag.CompareTo(y.TaskTag);
        }
        if (y.HasGetReward)
            return -1;
        // A task counts as completed when its progress has reached its maximum.
        if (x.CurMissionProgress >= x.MaxMissionProgress)
        {
            if (y.CurMissionProgress >= y.MaxMissionProgress)
                return x.TaskTag.CompareTo(y.TaskTag);
            else
                return -1;
        }
        if (y.CurMissionProgress >= y.MaxMissionProgress)
            return 1;
        return x.TaskTag.CompareTo(y.TaskTag);
    }
    #endregion

}
