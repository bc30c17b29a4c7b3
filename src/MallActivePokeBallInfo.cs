/// <summary>
/// 限时精灵球信息 (shop_fetch_shop_active_pokeball): the ball's tag and when it is on sale.
/// </summary>
public class MallActivePokeBallInfo
{
    public int ActivePokeBallTag;
    public int ActiveStartTime;
    public int ActiveEndTime;

    public MallActivePokeBallInfo(SprotoType.c2s.shop_fetch_shop_active_pokeball.response.active_pokeball_info info)
    {
        ActivePokeBallTag = (int)info.active_pokeball_tag;
        ActiveStartTime = (int)info.start_time;
        ActiveEndTime = (int)info.end_time;
    }
}
