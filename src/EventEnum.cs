/// <summary>
/// Event keys of the shop, scenes and screens, in EventDispatcher's number key space. Where the
/// other side of an event is written as a plain number or under another holder's name, the key
/// carries that value.
/// </summary>
public class EventEnum
{
    /// <summary>
    /// SceneManager dispatches 10008, with the scene name, when a scene has loaded.
    /// </summary>
    public const int OnFinishSceneLoad = 10008;
    /// <summary>
    /// PlayerInfo dispatches 13035 when the creatures, their skills or items change.
    /// </summary>
    public const int eUpdatePlayerInfo = 13035;
    /// <summary>
    /// RankingPanel redraws the selected chapter on 13016.
    /// </summary>
    public const int RefreshRankChapter = 13016;
    /// <summary>
    /// PokeModelRotate stops the model drag on 13025 while a card popup is open and allows it
    /// again on 13024.
    /// </summary>
    public const int ePopCardUpgratePanelOpen = 13025;
    public const int ePopCardUpgratePanelClosed = 13024;
    /// <summary>
    /// MainSceneController shows the primary layout on 13033 and hides it on 13034.
    /// </summary>
    public const int GMSSetPrimaryView = 13033;
    public const int GMSHidePrimaryView = 13034;
    /// <summary>
    /// MainSceneController closes the mall layout on 15002.
    /// </summary>
    public const int OnMallClose = 15002;
    /// <summary>
    /// Closing the mall refreshes the main screen's money: the top banner listens on
    /// GameEventConst.kOnUpdatePlayerInfo.
    /// </summary>
    public const int OnUpdateMailPanelInfo = GameEventConst.kOnUpdatePlayerInfo;
    public const int FirstRecharge = GameEventID.UpdateFirstChargeStatus;
    public const int QuestChange = (int)EventID.UIEventID.EventUIEntrusPanelGoPanel;
    public const int BattleRecord_End = EventDefine.EVENT_PLAY_BATTLE_RECORD_FINISH;
    /// <summary>
    /// An explore event shows its tip without a request: ExploreRewardEventPanel sends the
    /// request when it closes.
    /// </summary>
    public const int PlatformExploreTips = SceneEventDef.Explore_NoProtocolBacked;
    /// <summary>
    /// The explore event's reply came back: ExploreRewardEventPanel sends nothing when it closes.
    /// </summary>
    public const int PlatformExploreTaskFinished = SceneEventDef.Explore_ProtocolBackHanlde;

    #region 商城
    /// <summary>
    /// MallPanel opens on the page whose GameConst.MallPageType comes as the first argument.
    /// </summary>
    public const int OnUpdateMallBuyGold = 21001;
    public const int UpdateMallBalls = 21002;
    public const int UpdateMallContents = 21003;
    public const int OnUpdateMallPlayerInfo = 21004;
    public const int OnUpdateBankProfile = 21005;
    #endregion

    public const int AdventureSkillBack = 21006;
    public const int FinishMatchProgress = 21007;
    public const int BattleNotifyShakeCamera = 21008;
}
