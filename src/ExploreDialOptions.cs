/// <summary>
/// 探险对话提示关闭时执行的选项
/// </summary>
public enum ExploreDialOptions
{
	OnSure,		//确定
	OnCancel,	//取消
}
