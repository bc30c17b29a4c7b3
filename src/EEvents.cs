/// <summary>
/// Event keys of the team edit screens, in EventDispatcher's number key space.
/// </summary>
public class EEvents
{
    public const int OnUpdateSelPockmonData = 26001;
}
