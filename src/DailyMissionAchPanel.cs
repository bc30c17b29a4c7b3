/// <summary>
/// 每日任务主界面
/// </summary>
public class DailyMissionAchPanel : BaseUI
{
}
