/*
 * Shows one daily task row with its title, progress text, icon, reward icons, a jump button and a
 * claim button. UpdateItem sets the claimed state before the claimable state, because CanGetReward
 * reads alredayGetReward; it then colours the row from the result. Claiming sends an RPC, and on
 * success the row updates the shared task list and the day activity points, shows the award panel
 * and dispatches UpdateCurDailyActive so the day panel redraws. The jump button opens the UI named
 * by the task config's trace string and closes the daily mission popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sproto;

public class DailyMissionListItem : BaseUI {
    /// <summary> 任务标题</summary>
    public Text TaskTitle;
    /// <summary> 任务描述</summary>
    public Text TaskProgressDesc;
    /// <summary> 任务奖励Container</summary>
    public Transform TaskRewardContainer;
    /// <summary> 快捷按钮</summary>
    public Button SwiftButton;
    /// <summary> 领取奖励</summary>
    public Button RewardButton;
    /// <summary> 基础奖励item</summary>
    public GameObject BaseRewardGO;
    /// <summary> 可领取状态</summary>
    public GameObject CanGetGO;
    /// <summary> 已经领取状态</summary>
    public GameObject AlredayGetGO;
    /// <summary> 任务Icon</summary>
    public Image TaskIcon;
    /// <summary> 任务底黄色</summary>
    public Image TaskYellowBG;
    /// <summary> 任务底蓝色</summary>
    public Image TaskBlueBG;
    /// <summary> 可领取标题颜色</summary>
    public Color TaskYellowTitle;
    /// <summary> 可领取描述颜色</summary>
    public Color TaskYellowDesc;
    /// <summary> 不可领取标题颜色</summary>
    public Color TaskBlueTitle;
    /// <summary> 不可领取描述颜色</summary>
    public Color TaskBlueDesc;

    /// <summary> 该条数据</summary>
    public DailyMissionItemInfo missionInfo;

    /// <summary>
    /// The config is looked up by TaskTag on every access, so it always follows the current
    /// missionInfo, which must be set first.
    /// </summary>
    public DailyMissionConfigData missionData
    {
        get { return DailyMissionConfig.Instance.GetDailyTaskInfoDataByID(missionInfo.TaskTag); }
    }

    GenerRewardItem activePointItem;
    DailyMissionItemInfo rewardInfo;

    protected override void InitEvent()
    {
        base.InitEvent();
        // Buttons are wired once through the BaseUI InitEvent hook, not on each update.
        SwiftButton.onClick.AddListener(() =>
        {
            OnJumpToTargetTask();
        });
        RewardButton.onClick.AddListener(() =>
        {
            OnGetTaskReward();
        });
    }

    public bool CanGetReward
    {
        get { return canGetReward; }
        set
        {
            // Claimable only when the value is true and the reward is not yet taken. Example:
            // completed and already claimed gives false, and CanGetGO stays hidden.
            canGetReward = (value && !alredayGetReward);

            CanGetGO.SetActive(value && !alredayGetReward);
            // The jump button uses the raw value, so it is hidden for any completed task, even a
            // claimed one, and for tasks whose trace string is empty.
            SwiftButton.gameObject.SetActive(!value && !string.IsNullOrEmpty(missionData.MissionTrace));
 
        }
    }

    public bool AlredayGetReward
    {
        get { return alredayGetReward; }
        set
        {
            // Must be set before CanGetReward, whose setter reads this field.
            alredayGetReward = value;
            AlredayGetGO.SetActive(value);
        }
    }
    bool canGetReward;
    bool alredayGetReward;
    public void UpdateItem(DailyMissionItemInfo info)
    {
        missionInfo = info;
        // The jump button can be clicked only when the target module is unlocked.
        SwiftButton.interactable = Singleton<RedPointModel>.Instance.IsUnLockSystem(missionData.JumpModule);

        AlredayGetReward = info.HasGetReward;
        // The MaxMissionProgress > 0 check keeps a 0/0 task from counting as completed; 3/3
        // counts, 2/3 does not.
        CanGetReward = (info.CurMissionProgress >= info.MaxMissionProgress && info.MaxMissionProgress > 0);

        TaskTitle.text = GameMsgManager.GetMsg("daily_mission", missionData.MissionTitle);
        // The localized description is a format string that receives the current and maximum
        // progress, for example "2" and "3".
        TaskProgressDesc.text = string.Format(GameMsgManager.GetMsg("daily_mission", missionData.MissionDesc), info.CurMissionProgress, info.MaxMissionProgress);
        TaskIcon.sprite = GenericResourceManager.Instance.GetDailyTaskSprite(info.TaskTag);
        // Must run after CanGetReward is set, because it reads canGetReward.
        SetTaskItemColor();

        // Reward icons are built on the first update and rebuilt when the item shows another task;
        // other updates refresh only the activity-point icon.
        if (TaskRewardContainer.childCount > 0 && rewardInfo != null && rewardInfo.TaskID != info.TaskID)
        {
            // Children are destroyed from the last index down when the row is reused for a
            // different task.
            for (int i = TaskRewardContainer.childCount - 1; i >= 0; i--)
            {
                GameObject.Destroy(TaskRewardContainer.GetChild(i).gameObject);
            }
            // Destroy is deferred until the end of the frame, so DetachChildren is needed for
            // childCount to read 0 on the next check and trigger a rebuild.
            TaskRewardContainer.DetachChildren();
        }
        if (TaskRewardContainer.childCount <= 0)
        {
            // Stores the task whose rewards are now built, so the next update can tell whether a
            // rebuild is needed.
            rewardInfo = info;
            // The first reward child is always the activity-point icon, kept in activePointItem
            // for cheap refreshes.
            activePointItem = UIManager.Instance.CreateUI<GenerRewardItem>(BaseRewardGO, TaskRewardContainer);
            activePointItem.transform.localPosition = Vector3.zero;
            activePointItem.UpdateSysItem(new ItemInfo((int)EResType.ProsperityValue, missionData.MissionActive));
            for (int i = 0; i < info.TaskRewards.Count; i++)
            {
                GenerRewardItem item = UIManager.Instance.CreateUI<GenerRewardItem>(BaseRewardGO, TaskRewardContainer);
                item.transform.localPosition = Vector3.zero;
                item.UpdateSysItem(info.TaskRewards[i]);
                //mark 加入VIP和F币，隐藏数量图标
                if (item.ItemTag == (int)EResType.Vip ||  item.ItemTag == (int)EResType.Charm)
                {
                    item.HideSysItemNum();
                }
            }
        }
        else
        {
            // Same task as before: only the activity-point amount is refreshed, and the other
            // reward icons are kept.
            activePointItem.UpdateSysItem(new ItemInfo((int)EResType.ProsperityValue, missionData.MissionActive));
        }
    }

    void OnJumpToTargetTask()
    {
        string missionTraceString = missionData.MissionTrace;
        // This trace value is handled as a special case that opens the chat panel through the main
        // scene controller instead of resolving a type.
        if(missionTraceString == "ChatFriendPanel")
        {
            USingleton<MainSceneModelController>.Instance._mainCtr.ShowChatPanel(true, 2);
        }
        else
        {
            // Any other trace must be a type name that Type.GetType can resolve; Type.GetType
            // returns null for an unknown name.
            Type missionTrace = Type.GetType(missionTraceString);
            UIManager.Instance.ShowUI(missionTrace, true);
        }

        // The daily mission popup is closed after the jump, and the main screen's primary object
        // is shown again.
        UIManager.Instance.ShowUI<DailyMissionPanel>(false);
        InfoManager.Instance.SetMSPrimaryGO(true);
    }

    void OnGetTaskReward()
    {
        SprotoType.c2s.task_earn_daily_mission_reward.request req =
            new SprotoType.c2s.task_earn_daily_mission_reward.request();
        // The server identifies the claim by TaskID, while config lookups use TaskTag.
        req.daily_mission_id = missionInfo.TaskID;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.task_earn_daily_mission_reward>(req
            , new RpcRspHandler(( rpcRsp) =>
            {
                var rsp = (rpcRsp) as SprotoType.c2s.task_earn_daily_mission_reward.response;
                // On failure only a generic tip is shown, and local state stays unchanged.
                if (rsp.result)
                {
                    //领取日常任务
                    FBLogEHelper.Ins.CompleteDailyTask();

                    List<ItemInfo> itemInfos = new List<ItemInfo>();
                    for (int i = 0; i < rsp.reward.Count; i++)
                    {
                        // Each reward from the server is wrapped in an ItemInfo so the award panel
                        // can show it.
                        itemInfos.Add(new ItemInfo(rsp.reward[i]));
                    }
                    //奖励
                    InfoManager.Instance.CurPlayerInfo.CurDailyMissionInfos.
                        Find(info => info.TaskID == missionInfo.TaskID).HasGetReward = true;
                    UIManager.Instance.ShowUI<GeneralAwardPanel>(true, new object[] { itemInfos });
                    // The activity points are raised locally by the task's configured value, so
                    // the chest row can unlock without a fresh server sync.
                    Singleton<DailyMissionModel>.Instance.DayActivePoint += missionData.MissionActive;
                    //刷新列表
                    EventDispatcher.Instance.DispatchEvent((int)GameEventID.DailyMissionEvent.UpdateCurDailyActive);
                }
                else
                {
                    Util.ShowDialogTips("common", "common_get_false");
                }
            }));
    }

    /// <summary>
    /// 刷新条目背景
    /// </summary>
    void SetTaskItemColor()
    {

        // Claimable rows use the yellow background and colours; every other row uses blue.
        if (canGetReward)
        {
            TaskTitle.color = TaskYellowTitle;
            TaskProgressDesc.color = TaskYellowDesc;
            TaskYellowBG.gameObject.SetActive(true);
            TaskBlueBG.gameObject.SetActive(false);
        }
        else
        {
            TaskTitle.color = TaskBlueTitle;
            TaskProgressDesc.color = TaskBlueDesc;
            TaskYellowBG.gameObject.SetActive(false);
            TaskBlueBG.gameObject.SetActive(true);
        }

    }

}
