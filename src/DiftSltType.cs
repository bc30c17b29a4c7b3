/// <summary>
/// 训练难度选项的显示方式
/// </summary>
public enum DiftSltType
{
	kNormal,		//难度列表中
	kTrainPanel,	//训练界面上已选的难度
}
