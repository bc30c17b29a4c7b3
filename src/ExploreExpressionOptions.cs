/// <summary>
/// 探险事件的表现元素类型
/// </summary>
public enum ExploreExpressionOptions
{
	kExpress_Effect,	//特效
	kExpress_Anim,		//动画
	kExpress_Audio,		//音效
}
