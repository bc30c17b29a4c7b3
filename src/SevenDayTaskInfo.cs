using System.Collections.Generic;

/// <summary>
/// 七日任务信息
/// </summary>
public class SevenDayTaskInfo
{
	public int TaskTag;
	public int CurProgress;
	public int GoalProgress;
	public int AvailableDay;	//开放的天数，建号当天是第1天
	public List<ItemInfo> TaskRewardInfos;
	public bool IsComplete;		//奖励已领取

	public SevenDayTaskInfo() { }
	/// <summary>
	/// TaskRewardInfos is always created, so it is empty rather than null when the message has no
	/// rewards.
	/// </summary>
	public SevenDayTaskInfo(SprotoType.s2c.active_task_info info)
	{
		TaskTag = (int)info.active_task_tag;
		CurProgress = (int)info.progress;
		GoalProgress = (int)info.goal;
		AvailableDay = (int)info.available_day;
		IsComplete = info.complete;

		TaskRewardInfos = new List<ItemInfo>();
		if (info.HasReward_item)
		{
			for (int i = 0; i < info.reward_item.Count; i++)
			{
				TaskRewardInfos.Add(new ItemInfo(info.reward_item[i]));
			}
		}
	}
}
