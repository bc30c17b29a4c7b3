/// <summary>
/// Event keys of the guide, in EventDispatcher's number key space.
/// </summary>
public enum GuideEvent
{
    CLOSE_GUIDE_TOUCH_STONE = 29001,
}
