/// <summary>
/// Event keys of the game's screens and battle, in EventDispatcher's number key space. A key that
/// has to meet a dispatch or a listener written with a plain number carries that number.
/// </summary>
public class GameEventConst
{
    #region 玩家信息
    /// <summary>
    /// Player money, level and the like changed (PlayerInfo); the top banner and the screens that
    /// show them redraw.
    /// </summary>
    public const int kOnUpdatePlayerInfo = 20001;
    /// <summary>
    /// A creature, its skills or the items changed: PlayerInfo dispatches 13035 (the creature page
    /// listens, and dispatches it itself after a skill unlock).
    /// </summary>
    public const int kOnUpdatePlayerInfoSuccess = 13035;
    /// <summary>
    /// The training count changed: PlayerInfo.MinusTrainReminCount dispatches 13037.
    /// </summary>
    public const int kUpdatePalyerInfo = 13037;
    #endregion

    #region 精灵升级界面
    /// <summary>
    /// PlayerInfo dispatches 13026 when a skill of a creature is unlocked.
    /// </summary>
    public const int kPokeUnlockASkillRspSuccess = 13026;
    /// <summary>
    /// PokeEvolvePanel dispatches 13015 after an evolution.
    /// </summary>
    public const int kPokeEvolutionedRspSuccess = 13015;
    public const int kShowSltPokeBtn = 20004;
    public const int kHideSltPokeBtn = 20005;
    public const int kMSetSysAssistantGuideView = 20006;
    /// <summary>
    /// Sent when the shown creature model has loaded; PokeModelRotate listens on 15005 for it.
    /// </summary>
    public const int kForceSetQuadPosition = 15005;
    public const int kOnUpdataPokemonPattern = 20007;
    #endregion

    #region 主界面
    /// <summary>
    /// The team confirm of training: ExploreConfirmPanel sends it as ExploreEvtType.kTrainConfirmTeam.
    /// </summary>
    public const int kComfirmSlt = 20003;
    public const int kChangePanelLayoutGroup = 20008;
    public const int kEnableMainsceneOtherLayoutGO = 20009;
    public const int kDisableMainsceneOtherLayoutGO = 20010;
    public const int kEnableSiglePanelLauyotGO = 20011;
    public const int kDisableSiglePanelLauyotGO = 20012;
    #endregion

    #region 战斗
    public const int kOnCardBeginDrag = 20013;
    public const int kOnCardEndDrag = 20014;
    public const int kOnCardDragInHandArea = 20015;
    public const int kOnCardDragOutHandArea = 20016;
    public const int kOnStrokeCardDragInHandArea = 20017;
    public const int kOnStrokeCardDragOutHandArea = 20018;
    public const int kBeginUseStrokeCard = 20019;
    public const int kEndUseStrokeCard = 20020;
    public const int kUseCardSuccessful = 20021;
    public const int kUseStrokeCardSuccessful = 20022;
    public const int kOnRealFinishUseCard = 20023;
    public const int kNotifyUpdateHandCards = 20024;
    public const int kShowSelectableArrow = 20025;
    public const int kHideSelectableArrow = 20026;
    public const int kOnArrowLockPoke = 20027;
    public const int kOnArrowReleaseLockPoke = 20028;
    public const int kOnCancelLockAllPoke = 20029;
    #endregion
}
