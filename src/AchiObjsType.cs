/// <summary>
/// Values are implicit (All = 0 to Collection = 3), so reordering renumbers them.
/// </summary>
public enum AchiObjsType
{
	All,			//全领域
	Battle,			//冒险领域
	Cost,			//昂贵领域
	Collection,		//收藏领域
}
