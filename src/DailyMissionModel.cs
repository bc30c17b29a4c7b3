/*
 * Exposes the current player's daily-mission data and lets the daily mission panel register itself
 * for chest lookups. The active point and both lists are read from InfoManager's current player
 * info on every access, so nothing is cached here. The only stored state is the panel reference,
 * which InitPanel sets.
 */
using UnityEngine;
using System.Collections.Generic;

public class DailyMissionModel : Singleton<DailyMissionModel>
{
	DailyMissionPanel dailyPanel;

	/// <summary>
	/// 獲取當前活躍值
	/// </summary>
	public int DayActivePoint
	{
		// Reads and writes go straight through to the player info, so a value set here is what
		// every other reader of DailyMissionActive sees.
		get { return InfoManager.Instance.CurPlayerInfo.DailyMissionActive; }
		set { InfoManager.Instance.CurPlayerInfo.DailyMissionActive = value; }
	}

	/// <summary>
	/// 当前玩家身上的日常任务信息
	/// </summary>
	public List<DailyMissionItemInfo> CurDailyTaskList
	{
		get { return InfoManager.Instance.CurPlayerInfo.CurDailyMissionInfos; }
	}

	/// <summary>
	/// 当前玩家身上的活跃度信息
	/// </summary>
	public List<DailyActiveRewardInfo> CurDailyActRewardList
	{
		get { return InfoManager.Instance.CurPlayerInfo.CurDailyChestRewards; }
	}

	public void InitPanel(DailyMissionPanel panel)
	{
		dailyPanel = panel;
	}

	/// <summary>
	/// 获取每日活跃 - 通过活跃点数获取活跃分数获取对应的宝箱
	/// </summary>
	/// <param name="activePoint"></param>
	/// <returns></returns>
	public DailyMissionPanel.DailyTaskDayChestItem GetDayChestSprItemByPoint(int activePoint)
	{
		// With no registered panel, or with no chest whose activePoint matches exactly, a new
		// default item is returned instead of null. A point of 45 does not find a chest at 40.
		if (dailyPanel != null)
		{
			for (int index = 0; index < dailyPanel.dayChestSpriteItem.Length; index++)
			{
				if (dailyPanel.dayChestSpriteItem[index].activePoint == activePoint)
				{
					return dailyPanel.dayChestSpriteItem[index];
				}
			}
		}
		return new DailyMissionPanel.DailyTaskDayChestItem();
	}
}
