/// <summary>
/// Event keys of scene loading, battle records and the battle round, in EventDispatcher's number
/// key space.
/// </summary>
public class EventDefine
{
    /// <summary>
    /// SceneManager dispatches 10008, with the scene name, when a scene has loaded.
    /// </summary>
    public const int EVENT_ON_FINISH_LOAD_SCENE = 10008;
    /// <summary>
    /// A battle record has played to its end (heard as EventEnum.BattleRecord_End).
    /// </summary>
    public const int EVENT_PLAY_BATTLE_RECORD_FINISH = 24001;
    /// <summary>
    /// Ask BattleSceneController to end the player's round.
    /// </summary>
    public const int BattleRoundPass = 24002;
    /// <summary>
    /// The server accepted the end of the round; the first argument is true.
    /// </summary>
    public const int BattlePassEvent = 24003;
}
