/// <summary>
/// 探险场景中的常用特效。The number is the effect's tag in the explore effect container; 0 is the
/// container's fallback and is not used here.
/// </summary>
public enum ExploreEffectName
{
	kTargetArrow      = 1,	//目标箭头
	kDianLiang        = 2,	//电量点亮
	kBuffActive       = 3,	//buff激活
	kTixing           = 4,	//提醒
	kGuangDian        = 5,	//光点
	kBuffPath         = 6,	//buff路径
	kHidePortalEffect = 7,	//传送门消失
	kShowPortalEffect = 8,	//传送门出现
}
