/// <summary>
/// 主界面上按玩家等级解锁的系统。The number is also the key of the "cur_unlock_sys_{n}" pref that
/// remembers a shown unlock, so an existing value must not change.
/// </summary>
public enum SysType
{
	kMall        = 1,	//商城
	kFriend      = 2,	//好友
	kSociaty     = 3,	//公会（交易行）
	kDaily       = 4,	//每日任务
	kAchienement = 5,	//成就
	kPoekSys     = 6,	//图鉴
	kTrain       = 7,	//训练
	kRank        = 8,	//排位
	kAnnounce    = 9,	//公告板委托
	kMoni        = 10,	//练习场
	kSigin       = 11,	//签到
}
