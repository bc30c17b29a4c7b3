/// <summary>
/// 代码中直接用到的道具编号
/// </summary>
public class ItemTag
{
	/// <summary>
	/// 训练双倍奖励卡
	/// </summary>
	public const int Double_Reward = 301;
}
