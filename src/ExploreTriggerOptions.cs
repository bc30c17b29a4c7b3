/// <summary>
/// 探险事件界面的触发时机
/// </summary>
public enum ExploreTriggerOptions
{
	/// <summary>
	/// Values follow declaration order from 0; inserting a member renumbers those after it.
	/// </summary>
	kOnTriggerNoProto,	//触发但不发协议时
	kOnProtoBack,		//协议返回时
	kOnGetExtraReward,	//获得额外奖励时
	kOnAnswer,			//回答问题时
	kOnBattleEnd,		//战斗结束时
}
