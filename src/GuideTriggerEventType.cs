/// <summary>
/// 引导触发事件类型。Guide steps name these in their inspector data and guide commands parse the
/// names with Enum.Parse, so a name must not change; the number is the index the step saves.
/// </summary>
public enum GuideTriggerEventType
{
	//引导元素自身的生命周期与操作
	kAny                           = 0,
	/// <summary>
	/// kAwake through kDragBeginEvent follow kAny in steps of one, so 7, 8 and 9 stay free before
	/// the battle group starts at 10.
	/// </summary>
	kAwake                         = 1,
	kStart                         = 2,
	kDisable                       = 3,
	kDestroy                       = 4,
	kClickEvent                    = 5,
	kDragBeginEvent                = 6,

	//战斗
	kBeginDragCard                 = 10,
	/// <summary>
	/// The battle values run 10 to 22 with no gaps, and a step saves the number, so moving a member
	/// here changes what saved steps mean.
	/// </summary>
	kEndDragCard                   = 11,
	kCanStrokeCardUse              = 12,
	kDrawCardReady                 = 13,
	kEndRoundBtnClick              = 14,
	kEneryPokeDeath                = 15,
	kHasNoCardCanUse               = 16,
	kPlayShowHandCard              = 17,
	kPlayerStartRound              = 18,
	kPlayerStrokeCard              = 19,
	kPlayerUseACard                = 20,
	kPlayerWin                     = 21,
	kPlayerLose                    = 22,

	//主界面与各系统
	kGuideVideoDone                = 30,
	/// <summary>
	/// The main screen group starts at 30, which leaves 23 to 29 unused after the battle group.
	/// </summary>
	kNameSuccessful                = 31,
	kOnClickPokemonItem            = 32,
	kOnClickPokemonPanel           = 33,
	kOnCloseGeneralAwardPanel      = 34,
	kOnComeBackToMainScene         = 35,
	kOnTriggerSysUnLock            = 36,
	kOnSuccessUnLockPokemon        = 37,
	kOnUpgradeSkillCard            = 38,
	kOnConfirmUpgradeCard          = 39,
	kOnSuccessUpgradeCard          = 40,

	//研究（时间宝箱）
	kOnClickToResearch             = 50,
	/// <summary>
	/// KOnComeBackToGetResChest keeps its capital K because Enum.Parse matches names
	/// case-sensitively by default.
	/// </summary>
	kOnStartResearch               = 51,
	kOnFinishResearch              = 52,
	kOnGetResearchChest            = 53,
	kOnDirectUnlockResChest        = 54,
	KOnComeBackToGetResChest       = 55,

	//单人模式
	kOnPlaySingleModeEntry         = 60,
	/// <summary>
	/// The single-player values run 60 to 69, and KOnPlaySingleLevel and
	/// KOnComeBackToSingleWithNoChest must keep their exact spelling for Enum.Parse.
	/// </summary>
	kOnEnterSingleModeNew          = 61,
	kOnClickAnyGym                 = 62,
	kOnClickASingleLevel           = 63,
	KOnPlaySingleLevel             = 64,
	kOnGetSingleChestReward        = 65,
	kOnCloseSinglePanel            = 66,
	kOnComeBackToSingle            = 67,
	kOnComeBackToSingleWithChest   = 68,
	KOnComeBackToSingleWithNoChest = 69,
}
