/// <summary>
/// Empty BaseUI component for the weekly tab; it adds no behaviour.
/// </summary>
public class DailyMissionWeekPanel : BaseUI
{

}
