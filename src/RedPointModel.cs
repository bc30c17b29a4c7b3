/*
 * Computes the red-dot indicator flags for menus and activities. Each Check property reads live
 * state from InfoManager's current player info, other managers and config on every access, and
 * nothing is cached. Most combine a data condition with IsUnLockSystem, so a feature above the
 * player's unlock level shows no dot. The IsFirstOpen flags start true and keep the seven-day,
 * recharge, training plan and discount dots on while they stay true. AllTimeDuaDatas must be
 * filled before the rank check can return true.
 */
using UnityEngine;
using System.Collections.Generic;


public class RedPointModel : Singleton<RedPointModel>
{

	/// <summary>
	/// 是否第一次打开七天活动
	/// </summary>
	public bool IsFirstOpenSevenDay = true;

	/// <summary>
	/// 是否第一次打开充值
	/// </summary>
	public bool IsFirstOpenRecharge = true;

	/// <summary>
	/// 是否第一次打开训练计划
	/// </summary>
	public bool IsFirstOpenTrainPlan = true;

	/// <summary>
	/// 是否第一次打开限时特惠
	/// </summary>
	public bool IsFirstOpenVipDiscount = true;

	/// <summary>
	/// 检测每日任务是否开启
	/// </summary>
	/// <returns></returns>
	public bool CheckSignInRP
	{
		// Shows a dot when the player has not signed in and the sign-in system is unlocked.
		get { return !SignInManager.Instance.HasSignIn() && IsUnLockSystem(SysType.kSigin); }
	}

	/// <summary>
	/// 悬赏任务任务红点检测
	/// </summary>
	public bool CheckBoardQuest
	{
		get {
			List<AnnounceQuestInfo> questInfos = InfoManager.Instance.CurPlayerInfo.BoardQuestInfos;
			for (int i = 0; i < questInfos.Count; i++)
			{
				AnnounceQuestInfo tempinfo = questInfos[i];
				// A finish time of 0 or below is skipped. Both sides are converted by the same
				// Util.GetUnixDateTime, so this compares the server logic time with the finish
				// time. The first finished quest decides the result, which is whether the board is
				// unlocked.
				if (tempinfo.QuestCompeleteTime > 0)
				{
					System.DateTime complteTime = Util.GetUnixDateTime(tempinfo.QuestCompeleteTime);
					System.DateTime nowServerTime = Util.GetUnixDateTime(Kernel.Instance.LogicTime);
					if (nowServerTime >= complteTime)
					{
						bool isOpen = IsUnLockSystem(SysType.kAnnounce);
						return true && isOpen;
					}
				}
			}
			return false;
		}
	}
	/// <summary>
	/// 好友助战领取
	/// </summary>
	public bool CheckFriendRP
	{
        get
        {
			return false;
        }
	}

    public bool CheckDiscountRP
	{
        get
        {
			return false;
		}
    }

	public bool CheckSevenDayOpen
	{
		get
		{
			PlayerInfo pInfo = InfoManager.Instance.CurPlayerInfo;
			for (int i = 0; i < pInfo.SevenDayTaskInfos.Count; i++)
			{
				SevenDayTaskInfo info = pInfo.SevenDayTaskInfos[i];
				// Open while any seven-day task is incomplete. An empty task list reads as closed.
				if (info.IsComplete == false)
				{
					// 有未完成任务
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// 七天活动红点检测
	/// </summary>
	public bool CheckSevenDayRP
	{
		get
		{
			bool mIsCanGetReward = false;
			PlayerInfo pInfo = InfoManager.Instance.CurPlayerInfo;
			for (int i = 0; i < pInfo.SevenDayTaskInfos.Count; i++) {
				SevenDayTaskInfo info = pInfo.SevenDayTaskInfos[i];

				System.DateTime nowServerTime = Util.GetUnixDateTime(Kernel.Instance.LogicTime);
				// Both times are cut down to their calendar date, so the difference counts whole
				// days between the two dates regardless of the time of day.
				System.DateTime nowServerDay = new System.DateTime (nowServerTime.Year, nowServerTime.Month, nowServerTime.Day);

				System.DateTime createTime = Util.GetUnixDateTime(InfoManager.Instance.CurPlayerInfo.AccountCreateTime);
				System.DateTime createDay = new System.DateTime (createTime.Year, createTime.Month, createTime.Day);

				// Days count from 1 on the account creation date, so a task with AvailableDay 3
				// becomes available once the two dates are two or more days apart.
				bool isAvailable = (nowServerDay - createDay).TotalDays >= info.AvailableDay - 1;
				bool hasReward = (!isAvailable || ActivityManager.Instance.IsExistUnCompleteSevenDayTaskInfo(info)) && info.IsComplete == false;
				// A reward is claimable only when the task is available, ActivityManager reports
				// no uncompleted state for it, the task is not complete and progress has reached
				// the goal.
				mIsCanGetReward = hasReward == false && info.IsComplete == false && info.CurProgress >= info.GoalProgress;

				// While IsFirstOpenSevenDay is true, this returns true on the first task. An empty
				// task list still returns false.
				if (IsFirstOpenSevenDay || mIsCanGetReward) {//有奖励领取
					return true;
				}
			}
			return false;
		}
	}

	public bool CheckRechargeOpen
	{
		get
		{
			return InfoManager.Instance.CurPlayerInfo.FirstRechargePokemonMark != 2;
		}
	}
	/// <summary>
	/// 充值红点
	/// </summary>
	public bool CheckFirstChargeRP
	{
		get
		{
			//锁定寶可夢检测IsGetFirstChargePokemonReward
			bool isCanGet = InfoManager.Instance.CurPlayerInfo.FirstRechargePokemonMark == 1;

			// 数据层面上达到领取条件，或界面层面上念没打开
			bool isActive = CheckRechargeOpen && (isCanGet || IsFirstOpenRecharge);

			// Shows a dot while the recharge activity is open and either FirstRechargePokemonMark
			// equals 1 or the recharge screen is still marked first-open.
			return CheckRechargeOpen && (isCanGet || IsFirstOpenRecharge);
		}
	}

	public bool CheckTrainPlanOpen
	{
		get
		{
			// Open while the logic time is before GameFundDeathLine and at least one configured
			// level is still unearned.
			return Kernel.Instance.LogicTime < InfoManager.Instance.CurPlayerInfo.GameFundDeathLine && !CheckTrainPlanAllFinished;
		}
	}

	public bool CheckTrainPlanAllFinished
	{
		get
		{
			bool isAllHadGet = true;
			List<int> getedLevelList = InfoManager.Instance.CurPlayerInfo.GameFundEarnedLevels;
			List<int> allLevelList = BaseDataConfig.Instance.GetAllTrainPlanLevels();
			int curPlayerLevel = InfoManager.Instance.CurPlayerInfo.GetPlayerLv();
			for (int i = 0; i < allLevelList.Count; i++)
			{
				// Counts as finished only when every level from config is in the earned list. An
				// empty config list counts as finished.
				if (!getedLevelList.Contains(allLevelList[i]))
				{
					isAllHadGet = false;
					break;
				}
			}
			return isAllHadGet;
		}
	}

	/// <summary>
	/// 训练计划活动红点检测
	/// </summary>
	public bool CheckTrainPlanRP
	{
		get
		{
			bool mIsCanGetReward = false;
			PlayerInfo pInfo = InfoManager.Instance.CurPlayerInfo;

			List<int> getedLevelList = pInfo.GameFundEarnedLevels;
			List<int> allLevelList = BaseDataConfig.Instance.GetAllTrainPlanLevels();
			int curPlayerLevel = pInfo.GetPlayerLv();

			// Before the fund is open, only the first-open flag decides the dot.
			if (!pInfo.IsGameFundOpen)
			{
				return IsFirstOpenTrainPlan;
			}
			else
			{
				for (int i = 0; i < allLevelList.Count; i++)
				{
					// Claimable when some configured level is unearned and already reached. With
					// levels 10, 20 and 30, level 10 earned and player level 25, level 20
					// qualifies.
					if (!getedLevelList.Contains(allLevelList[i]) && curPlayerLevel >= allLevelList[i])
					{
						mIsCanGetReward = true;
						break;
					}
				}
				return mIsCanGetReward;
			}
		}
	}



	public bool CheckVipDiscountOpen
	{
		get
		{
			PlayerInfo pInfo = InfoManager.Instance.CurPlayerInfo;

			// Uses the first available payment of type VipOutLet. Without one, the discount is
			// closed.
			PaymentInfo info = InfoManager.Instance.PlayerAvilablePaymentList.Find((PaymentInfo payment) =>
			{
				return payment.payment_type == GameConst.PaymentType.VipOutLet;
			});
			if (info != null)
			{
				Debug.Log("有效限制秒数:" + info.timelimit_from_create);
				Debug.Log("活动限制时间:" + Util.GetUnixDateTime(info.timelimit_from_create + pInfo.AccountCreateTime));
				// The window closes timelimit_from_create after account creation. For an account
				// created at 1000 with a limit of 3600, the discount is open while LogicTime is
				// below 4600.
				return Kernel.Instance.LogicTime < info.timelimit_from_create + pInfo.AccountCreateTime;
			}
			return false;
		}
	}

	public bool CheckVipDiscountRP
	{
		get
		{
			// Shows a dot only while the discount is open and still marked first-open.
			return CheckVipDiscountOpen && IsFirstOpenVipDiscount;
		}
	}


	/// <summary>
	/// 任务红点检测
	/// </summary>
	public bool CheckTaskRP
	{
		get
		{
			bool isHasDayChest = false;
			bool isHasDayTask = false;
			List<DailyActiveRewardInfo> chestRewards = InfoManager.Instance.CurPlayerInfo.CurDailyChestRewards;
			List<DailyMissionItemInfo> missionInfos = InfoManager.Instance.CurPlayerInfo.CurDailyMissionInfos;
			for (int i = 0; i < chestRewards.Count; i++)
			{
				// A chest counts once the active point total reaches its requirement and the chest
				// is unclaimed.
				if(Singleton<DailyMissionModel>.Instance.DayActivePoint >= chestRewards[i].NeedActivePoint && !chestRewards[i].HasGetReward)
				{
					isHasDayChest = true;
					break;
				}
			}
			for (int i = 0; i < missionInfos.Count; i++)
			{
				// The MaxMissionProgress above 0 test stops a mission with 0 of 0 progress from
				// counting as complete.
				if(missionInfos[i].CurMissionProgress >= missionInfos[i].MaxMissionProgress && missionInfos[i].MaxMissionProgress > 0 && !missionInfos[i].HasGetReward)
				{
					isHasDayTask = true;
					break;
				}
			}
			bool isOpen = IsUnLockSystem(SysType.kDaily);
            return (isHasDayChest || isHasDayTask) && isOpen;
		}
	}

	/// <summary>
	/// 邮件红点检测
	/// </summary>
	public bool CheckMailRP
	{
		get
		{
			List<MailItemInfo> m_allMail = MailManager.Instance.AllMailItemList;

			// Any unread mail shows the dot; no unlock check applies here.
			for (int i = 0; i < m_allMail.Count; i++)
			{
				if (!m_allMail[i].IsRead)
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// 社团红点
	/// </summary>
	public bool CheckUnionRP
	{
		get
		{
			return false;
		}
	}

	/// <summary>
	/// 成就红点检测
	/// </summary>
	public bool CheckAchievementRP
	{
		get
		{
			bool hasCanGet = false;
			List<AchiConfigData> configDatas = AchiConfig.Ins.AllConfigData;
			for (int i = 0; i < configDatas.Count; i++)
			{
				// Stops at the first achievement that AchiManager reports as finishable.
				if (AchiManager.Ins.CanAAchiFinish(configDatas[i].AchiTag))
				{
					hasCanGet = true;
					break;
				}
			}
			bool isOpen = IsUnLockSystem(SysType.kAchienement);
			return hasCanGet && isOpen;
		}
	}

	/// <summary>
	/// 排行榜红点检测
	/// </summary>
	public List<RankingPanel.TimeDurationData> AllTimeDuaDatas = new List<RankingPanel.TimeDurationData>();
	public bool CheckRankRP
	{
		get
		{
			RankingPanel.TimeDurationData timeduadata = null;
			// Uses the device's local clock hour, not Kernel.Instance.LogicTime as the other
			// checks do. Each window is half-open in whole hours: StartTime 12 with EndTime 14
			// matches from 12:00 to 13:59, and a window whose StartTime is above its EndTime never
			// matches.
			System.DateTime now = System.DateTime.Now;
			for (int i = 0; i < AllTimeDuaDatas.Count; i++)
			{
				if (now.Hour >= AllTimeDuaDatas[i].StartTime && now.Hour < AllTimeDuaDatas[i].EndTime)
				{
					Debug.Log("当前在活动时间范围内");
					timeduadata = AllTimeDuaDatas[i];
					break;
				}
			}
			bool isOpen = IsUnLockSystem(SysType.kRank);
			return timeduadata != null && isOpen;
		}
	}

	/// <summary>
	/// 商城红点检测
	/// </summary>
	public bool CheckMallRP
	{
		get
		{
			return false;
		}
	}

	/// <summary>
	/// 寶箱红点检测
	/// </summary>
	public bool CheckScoreChestRP
	{
		get
		{
			// Shows a dot once the score chest total is 4 or more.
			return Singleton<ScoreChestModel>.Instance.CurTotalScore >= 4;
		}
	}

	/// <summary>
	/// 宠物红点检测
	/// </summary>
	public bool CheckPokemonRP
	{
		get
		{
			bool hasCanUp = false;
			// The per-pokemon rules live in PockmonManager. This loop only stops at the first
			// pokemon that PockmonManager flags.
			List<PokemonInfo> infos = PockmonManager.Ins.GetAllPokeInfosLimtByClient();
			for (int i = 0; i < infos.Count; i++)
			{
				if(PockmonManager.Ins.JudgeRedPointState(infos[i]))
				{
					hasCanUp = true;
					break;
				}
			}
			bool isOpen = IsUnLockSystem(SysType.kPoekSys);
			return hasCanUp && isOpen;
		}
	}

	/// <summary>
	/// 练习场红点检测
	/// </summary>
	public bool CheckTrainGroundRP
	{
		get
		{
			bool hasCanPractice = false;
			List<PokemonInfo> infos = PockmonManager.Ins.GetAllPokeInfosLimtByClient();
			for (int i = 0; i < infos.Count; i++)
			{
				if (PockmonManager.Ins.JudgePracticeRedPointState(infos[i]))
				{
					hasCanPractice = true;
					break;
				}
			}
			bool isOpen = IsUnLockSystem(SysType.kMoni);
			return hasCanPractice && isOpen;
		}
	}

	/// <summary>
	/// Takes the first entry in the unlock panel's AllSysDatas whose type matches. The system is
	/// unlocked when that entry's UnlockLv is at most the player's level, so UnlockLv 10 at level
	/// 10 is unlocked. Without a panel or a matching entry, the system counts as locked and every
	/// dot depending on it stays off.
	/// </summary>
	public bool IsUnLockSystem(SysType type)
	{
		int curLv = InfoManager.Instance.CurPlayerInfo.GetPlayerLv();
		bool isUnLock = false;
		if (InfoManager.Instance.CurSysUnlockPanel != null)
		{
			for (int i = 0; i < InfoManager.Instance.CurSysUnlockPanel.AllSysDatas.Length; i++)
			{
				SysUnlockPanel.LockSysData data = InfoManager.Instance.CurSysUnlockPanel.AllSysDatas[i];
				if(data.CurSysType == type)
				{
					isUnLock = data.UnlockLv <= curLv;
					break;
				}
			}
		}
		return isUnLock;
	}
}
