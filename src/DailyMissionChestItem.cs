/*
 * Shows one activity-point reward chest in the daily mission panel. UpdateItem writes the chest's
 * point threshold and compares it with the model's current day points to show or hide the
 * not-reached marker. It then creates or reuses a single GeneralChestItem child and gives it a
 * claim callback. When the claim RPC succeeds, the callback shows the award panel, marks the chest
 * as claimed in both the widget and the model list, and rechecks the daily mission red point.
 */
using UnityEngine;
using DG.Tweening;
using DG;

/// <summary>
/// 文件名称:DailyMissionChestItem.cs
/// 摘    要: 每日任务活跃度宝箱
/// 创建时间：2018/1/17
/// </summary>
public class DailyMissionChestItem : BaseUI
{
    /// <summary> 宝箱控件</summary>
    public GameObject BaseChestItemGO;

    /// <summary>宝箱父节点</summary>
    public Transform ChestItemContainer;

    /// <summary>活跃度达成控件</summary>
    public GameObject MissionPointUnCheckGO;

    /// <summary> 活跃度描述</summary>
    public UnityEngine.UI.Text MissionPointText;
    /// <summary> 活跃度宝箱奖励数据</summary>
    public DailyActiveRewardInfo chestRewardInfo;

    /// <summary>本活跃度宝箱的激活状态</summary>
    private bool isPointActive = false;

    /// <summary>
    /// Writing this property keeps the flag and the not-reached marker in step: the marker is
    /// visible only while the threshold is not met.
    /// </summary>
    public bool IsPointActive
    {
        get { return isPointActive; }
        set
        {
            isPointActive = value;
            MissionPointUnCheckGO.SetActive(!value);
        }
    }

    /// <summary>
    /// 更新该条宝箱信息
    /// </summary>
    /// <param name="info"></param>
    public void UpdateItem(DailyActiveRewardInfo info)
    {
        GeneralChestItem chestItem;
        chestRewardInfo = info;
        MissionPointText.text = info.NeedActivePoint.ToString();
        // Example: with 60 day points and a threshold of 50, the chest is active and the marker is
        // hidden; with 40 points it is inactive.
        IsPointActive = (Singleton<DailyMissionModel>.Instance.DayActivePoint >= info.NeedActivePoint);

        // The container is expected to hold one chest, so the first update creates it and later
        // updates reuse child 0.
        if (ChestItemContainer.childCount <= 0)
        {
            chestItem = ItemManager.Instance.CreateChestItem(BaseChestItemGO, ChestItemContainer);
            chestItem.transform.localScale = Vector3.one;
            chestItem.transform.localPosition = Vector3.zero;
        }
        else
        {
            chestItem = ChestItemContainer.GetChild(0).GetComponent<GeneralChestItem>();
        }
        // The claim callback is replaced on every update, so it always captures the current info
        // and chest widget.
        chestItem.GetChestAction = delegate ()
        {
            TaskManager.Instance.RPCSystemGetDayActiveChestReward(info.ActiveRewardID, () =>
            {
                UIManager.Instance.ShowUI<GeneralAwardPanel>(true, new object[] { info.ChestRewards });
                chestItem.AlredayGetReward = true;
                chestItem.CanGetReward = false;
                // Find expects the reward ID to be present in the model's reward list; the flag is
                // set on the model entry so that later refreshes show the chest as claimed.
                Singleton<DailyMissionModel>.Instance.CurDailyActRewardList.
                    Find(tempInfo => tempInfo.ActiveRewardID == info.ActiveRewardID).HasGetReward = true;
                //检查日常任务红点
                USingleton<RedPointController>.Instance
                    .CheckUpdateRedPoint(GameConst.SysTag.kDailyMission);
            }, () =>
            {
            });
        };
        // Runs last so the widget draws its state from the same info the callback was built for.
        chestItem.UpdateChestItem(info);
    }
}
