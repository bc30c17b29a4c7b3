/// <summary>
/// 以道具形式发放的资源。The number is the resource's item tag.
/// </summary>
public enum EResType
{
	ProsperityValue = 3,	//活跃度
	Vip             = 101,	//VIP点数
	Charm           = 102,	//F币
}
