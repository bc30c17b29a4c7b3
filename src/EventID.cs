/// <summary>
/// Event keys of the creature card screens, in EventDispatcher's number key space.
/// </summary>
public class EventID
{
    /// <summary>
    /// PlayerInfo dispatches 13035 when the creatures, their skills or items change.
    /// </summary>
    public const int kUpdatePlayerInfo = 13035;
    /// <summary>
    /// PokeModelRotate stops the model drag on 13025 while the card panel is shown and allows it
    /// again on 13024.
    /// </summary>
    public const int kShowCardUpPanel = 13025;
    public const int kHidedCardUpPanel = 13024;
    public const int kForceClosePopCardPanelNew = 22001;

    public enum UIEventID
    {
        /// <summary>
        /// The entrust quests changed (EntrusPanel sends it as EventEnum.QuestChange).
        /// </summary>
        EventUIEntrusPanelGoPanel = 22101,
    }
}
