/*
 * Builds and wires up the main-scene UI when InitController runs. It registers this controller and
 * the main-scene flag on global managers, instantiates the main panel group, and creates many
 * panels from prefabs under layout transforms, registering most of them with UIManager so they can
 * later be shown by type. Some panels are created at once and others in two batches queued through
 * Loom after 0.1 and 0.3 seconds. After creation it runs unlock, guide, auto-show and
 * cached-reward checks before base.InitController. Handlers added in InitEvent and removed in
 * RemoveEvent toggle the layouts, mall, top banner, main canvas and a scale animation.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class MainSceneController :BaseSceneController 
{

    
    /// <summary>
    /// Parent of the instantiated MainSceneGroupGO copy and of the global chat panel.
    /// </summary>
    [Space( 5 )]
    public Transform PrimaryPanelLayout;
    /// <summary>
    /// Parent for most popup panels created in InitController, including both delayed batches.
    /// </summary>
    public Transform PopTransLayout1;
    //层级比较低的弹窗
    public Transform PopTransLayout2;
    [Space( 5 )]
    public Canvas UICanvas;
    public Canvas CanvasPop;

    [Space( 5 )]
    public GameObject AniConfigGo;
    //利用动画事件 播放部分特效
    public BattleEffectController EftCtr;

    /// <summary>
    /// InitController replaces any assigned texture with one sized to the screen. RednerGuiRaw and
    /// RederPokLibRaw both point their camera at this same texture.
    /// </summary>
    public RenderTexture renderTexture;

    [Header( "养成系统模型拍摄" )]
    public Camera PockSysCamera;

    public GameObject PokeModelParTrans;

    public Transform ModelTrans;
    [Header( "新手模型拍摄" )]
    public Camera   GuiModelCamrea;
    public Transform GuiModelTrans;

    [Header("面板预设")]
    public GameObject MainSceneGroupGO;     //MainScenePanel预设 的副本
    public GameObject TopInfoPanelGO;       //主场景 顶部Banner预设
    public GameObject MainScenePanelGO;     //主场景副卡预设 
    public GameObject ChatPanelGO;          //聊天面板
    public GameObject SignInPanelPrefab;    //签到面板预设
    public GameObject PopChatPanelGO;       //聊天弹出框
    public GameObject ScoreChestPanelGO;    //积分宝箱
    public GameObject StarChestPanelGO;     //星级宝箱
    public GameObject DailyMissionPanelGO;  //每日任务面板
    public GameObject MailPanelGO;          //邮箱面板
    public GameObject PokemonPanelGO;       //精灵养成右侧精灵面板预设
    public GameObject PokeupgreatePaenlGO;  //精灵养成左侧精灵升级面板预设
    public GameObject PlayerInfoPanelGO;
    public GameObject AnnouncementPanelGO;
    public GameObject EntrusPanelGO;        //委托面板
    public GameObject TrainPanelGO;         //培训面板
    public GameObject PractiPanelGO;        //练习场面板
    public GameObject TimeChestPanelGO;     //时间宝箱
    public GameObject SysUnlockPanelGO;     //解锁新系统面板预设
    public GameObject AchiPanelNewGO;       //成就新版
    public GameObject NamePanelGO;          //命名面板
    public GameObject ReplayPanelGO;        //战斗回放
    public GameObject SevenDayTaskPanelGO;
    public GameObject FirstRechargePanelGO; //首充奖励
    public GameObject TrainPlanPanelGO;
    public GameObject VipOutLetPanelGO;
    public GameObject SigPanelNewGO;

    [Header( "面板预设-冒险模式" )]
    public GameObject ConfirmTeamPanelGO;   //冒险模式-确认队伍界面
    public GameObject SelectTeamPanelGO;    //冒险模式-选择队伍界面
    public GameObject SelectCardSkillGO;    //冒险模式-选卡界面
    public GameObject SelectLevelPanelGO;   //冒险模式-选关卡界面
    public GameObject SelectLevelDetPanelGO;//冒险模式-关卡详细信息界面



    [Header( "面板预设-排位赛" )]
    public GameObject RankingPanelGO;           //排位赛-主面板
    public GameObject RankingRewardPanelGO;     //排位赛-排名奖励
    public GameObject RankingPurchusePanelGO;   //排位赛-每日匹配次数
    public GameObject RankingSeasonSetPanelGO;  //排位赛-赛季结算


    [Header("面板预设-测试用")]
    public GameObject TestSelectTeamPanelGO;    //测试面板-选队伍界面
    public GameObject TestAllCardSkillPanelGO;  //测试面板-选卡界面
    public GameObject TestSelPockParaPanelGO;   //测试面板-精灵属性界面
    public GameObject TestPanelGO;              //测试面板

    [Header( "场景内GO" )]
    public GameObject OtherLayoutGO;
    /// <summary>
    /// Parent of SigPanelNew.
    /// </summary>
    public GameObject SingleLayoutGO;
    /// <summary>
    /// Must carry a UILayer component, because ShowMallLayoutGO reads it without a null check.
    /// </summary>
    public GameObject MallLayoutGO;

    [Header( "场景面板（商城专用）" )]
    public GameObject MallPanelGO; //商城的面板

    [Header( "主场景UI收起动画" )]
    public Animator MainSceneScaleAnim;

    [Header( "BGM" )]
    public DYAudioItem MainSceneBGM;

    //变量声明区
    private TopInfoBannerPanel  _topInfoBarPanel;        //主场景 顶部Banner实例
    private MainScenePanel      _mainScenePanel;         //主场景卡片面板
    private SignInPanelNew      _signInPanel;            //签到面板
    private GlobalChatPanel     _chatPanel;              //聊天面板
    private FriendPanel         _friendPanel;            //好友面板
    private MallPanel           _mallPanel;              //商城-新
    private PopChatPanel        _popChatPanel;           //聊天弹出框
    private ScoreChestPanel     _scoreChestPanel;        //积分宝箱
    private StarChestPanel      _starChestPanel;         //星级宝箱面板
    private DailyMissionPanel   _dailyMissionPanel;      //每日任务面板
    private MailPanel           _mailPanel;              //邮箱面板
    private PokemonPanel        _pokemonPanel;           //精灵养成右侧卡片面板
    private PokemonUpgreatePanel _pokeupgreatePanel;     //精灵养成左侧升级面板
    private PlayerInfoPanel      _playerInfoPanel;       //玩家信息面板
    private AnnouncementPanel    _announcementPanel;     //公告面板
    private EntrusPanel          _entrusPanel;           //委托面板
    private TrainPanel           _trainPanel;            //培训面板
    private TrainGroundPanel     _trainGroundPanel;      //练习场面板
    private AchievementPanel     _achiPanel;             //成就面板
    private TimeChestPanel       _timeChestPanel;        //时间宝箱
    private SysUnlockPanel       _sysUnlockPanel;        //解锁系统
    private AchiPanelNew         _achiPanelNew;          //成就新版
    private CRecordPlayPanel     _replayPanel;           //对战回放
    private SevenDayMissionPanel _sevenDayTaskPanel;     //七日签到奖励
    private FirstRechargeRewardPanel  _firstRechargeRewardPanel; //首充奖励
    private TrainPlanPanel       _trainPlanPanel;        //训练计划
    private VipOutLetPanel       _vipOutLetPanel;        //Vip 礼包
    private SigPanelNew          _sigPanelNew;       //进入挑战面板 -- 新



    //冒险模式
    private ExploreSelectTeamPanel  _selectTeamPanel;    //选队伍界面
    private ExploreConfirmPanel     _selectConfirmPanel; //选确认界面
    private ExploreCardPanel        _selectCardPanel;    //选卡界面

    private ExploreLevelSelectPanel      _selectLevelPanel;     //选关界面
    private ExploreLevelDetailPanel      _selectLevelDetPanel;  //选关界面的关卡详细信息界面


    //排位赛
    private RankingPanel                 _rankingPanel;              //排位赛主面板
    private RankingRewardPanel           _rankingRewardPanel;        //排位赛排名奖励
    private RankingPurchusePanel         _rankingPurchusePanel;      //排位赛每日匹配次数
    private RankingSeasonSettlePanel     _rankingSeasonSetPanel;     //排位赛赛季结算


    //命名界面
    private NamePanel                   _namePanel;                  //命名界面

    //测试面板
    private SelectTeamEditPanel     _selectTeamEditPanel;      //选队伍编辑界面
    private SelectCardEditPanel     _selectCardEditPanel;      //选卡编辑界面
    private SelectParaEditPanel     _selectParaEditPanel;      //选卡编辑界面

    private TestSltPokePanel        _testSltPanel;

    public float DelayUIOpenTime = 0.5f;



    /// <summary>
    /// Order matters here. Every panel that a check at the end reads or shows must already exist
    /// synchronously when that check runs. Panels in the Loom batches are still null at that point.
    /// </summary>
    protected override void InitController() {

        // Published before any panel Init(this) call, so code reached from those calls can already
        // read the current controller.
        InfoManager.Instance.CurMainScCtr = this;
        BattleManager.Instance.IsInMainScene = true;

        // Sized to the screen resolution at init time, with a 24-bit depth buffer.
        renderTexture = new RenderTexture( Screen.width, Screen.height, 24 );


        SwitchMainSceneBGM();

        // The banner and the main card panel are not created separately; both are found among this
        // instance's children.
        var panelTrans = Util.Instantiate( MainSceneGroupGO, PrimaryPanelLayout );
        _topInfoBarPanel = panelTrans.GetComponentInChildren<TopInfoBannerPanel>();
        _topInfoBarPanel.Show( true );

        _mainScenePanel = panelTrans.GetComponentInChildren<MainScenePanel>();
        _mainScenePanel.Show( true );
        _mainScenePanel.Init( this );

        //抖动动画组件
        MainSceneScaleAnim = panelTrans.GetComponent<Animator>();




        // Not registered with UIManager. It is reached only through ShowChatPanel.
        _chatPanel = UIManager.Instance.CreateUI<GlobalChatPanel>( ChatPanelGO, PrimaryPanelLayout, false );
        _chatPanel.Init();



        
        //商城
        _mallPanel =  UIManager.Instance.CreateUI<MallPanel>( MallPanelGO, MallLayoutGO.transform, false );
        _mallPanel.SetupController(this);
        // RegistUI stores the panel by type so that UIManager.ShowUI<T> can find it later.
        // CheckAutoShowPanel relies on this for the panels it shows.
        UIManager.Instance.RegistUI<MallPanel>( _mallPanel );

        
        //挑战
        _sigPanelNew =  UIManager.Instance.CreateUI<SigPanelNew>( SigPanelNewGO, SingleLayoutGO.transform, false );
        UIManager.Instance.RegistUI<SigPanelNew>( _sigPanelNew );

        


        //精灵
        _pokemonPanel = UIManager.Instance.CreateUI<PokemonPanel>( PokemonPanelGO, OtherLayoutGO.transform, false );
        _pokemonPanel.Init( this );
        UIManager.Instance.RegistUI<PokemonPanel>( _pokemonPanel );

        
        //精灵升级组
        _pokeupgreatePanel =  UIManager.Instance.CreateUI<PokemonUpgreatePanel>( PokeupgreatePaenlGO, OtherLayoutGO.transform, false );
        _pokeupgreatePanel.Init( this );
        // Handed to PockmonManager and exposed through the PokeupgreatePanel property, but not
        // registered with UIManager.
        PockmonManager.Ins.SetPokePanelRefrensh(_pokeupgreatePanel);


        // The training panels are created now, not in the delayed block: CheckAutoShowPanel shows them.
        //培训
        _trainPanel = UIManager.Instance.CreateUI<TrainPanel>( TrainPanelGO, PopTransLayout1.transform, false );

        UIManager.Instance.RegistUI<TrainPanel>( _trainPanel );

        //练习场
        _trainGroundPanel = UIManager.Instance.CreateUI<TrainGroundPanel>( PractiPanelGO, PopTransLayout1.transform, false );

        UIManager.Instance.RegistUI<TrainGroundPanel>( _trainGroundPanel );


        // First deferred batch, run after 0.1 seconds. Until then these fields and
        // InfoManager.CurPlayerInfoPanel stay null. CheckAutoShowPanel, which runs synchronously
        // below, therefore shows none of these panels.
        Loom.QueueOnMainThreadWithDely(()=>{

             //签到
            _signInPanel = UIManager.Instance.CreateUI<SignInPanelNew>( SignInPanelPrefab, PopTransLayout1, false );

            UIManager.Instance.RegistUI<SignInPanelNew>( _signInPanel );

            //六路积分宝箱
            _scoreChestPanel = UIManager.Instance.CreateUI<ScoreChestPanel>( ScoreChestPanelGO, PopTransLayout1, false );

            UIManager.Instance.RegistUI<ScoreChestPanel>( _scoreChestPanel );

            //宠物小屋（星级宝箱）
            _starChestPanel = UIManager.Instance.CreateUI<StarChestPanel>( StarChestPanelGO, PopTransLayout1, false );

            UIManager.Instance.RegistUI<StarChestPanel>( _starChestPanel );

            //每日任务
            _dailyMissionPanel = UIManager.Instance.CreateUI<DailyMissionPanel>( DailyMissionPanelGO, PopTransLayout1, false );

            UIManager.Instance.RegistUI<DailyMissionPanel>( _dailyMissionPanel );

            //个人信息
            _playerInfoPanel = UIManager.Instance.CreateUI<PlayerInfoPanel>( PlayerInfoPanelGO, PopTransLayout1.transform, false );

            UIManager.Instance.RegistUI<PlayerInfoPanel>( _playerInfoPanel );

            // Published globally only once the delayed batch runs, not during InitController
            // itself.
            InfoManager.Instance.CurPlayerInfoPanel = _playerInfoPanel;

            //公告
            _announcementPanel = UIManager.Instance.CreateUI<AnnouncementPanel>( AnnouncementPanelGO, PopTransLayout1.transform, false );

            UIManager.Instance.RegistUI<AnnouncementPanel>( _announcementPanel );

     

            //委托
            _entrusPanel = UIManager.Instance.CreateUI<EntrusPanel>( EntrusPanelGO, PopTransLayout1.transform, false );

            UIManager.Instance.RegistUI<EntrusPanel>( _entrusPanel );


            //时间宝箱
            _timeChestPanel =  UIManager.Instance.CreateUI<TimeChestPanel>(TimeChestPanelGO,PopTransLayout1.transform,false);
            UIManager.Instance.RegistUI<TimeChestPanel>( _timeChestPanel );



        },0.1f);




        //排位赛
         

        //排位赛  - 主面板
        _rankingPanel = UIManager.Instance.CreateUI<RankingPanel>( RankingPanelGO, PopTransLayout1.transform, false );

        // The ranking panels are created synchronously because CheckAutoShowPanel may show
        // RankingPanel and RankingRewardPanel before this method returns.
        UIManager.Instance.RegistUI<RankingPanel>( _rankingPanel );


        //排位赛  - 排名奖励
        _rankingRewardPanel = UIManager.Instance.CreateUI<RankingRewardPanel>(RankingRewardPanelGO,PopTransLayout1.transform,false);

        UIManager.Instance.RegistUI<RankingRewardPanel>( _rankingRewardPanel );

        //排位赛  - 每日匹配次数
        _rankingPurchusePanel = UIManager.Instance.CreateUI<RankingPurchusePanel>(RankingPurchusePanelGO,PopTransLayout1.transform,false);

        UIManager.Instance.RegistUI<RankingPurchusePanel>(_rankingPurchusePanel);


        //排位赛  --赛季结算
        _rankingSeasonSetPanel = UIManager.Instance.CreateUI<RankingSeasonSettlePanel>(RankingSeasonSetPanelGO,PopTransLayout1.transform,false);

        UIManager.Instance.RegistUI<RankingSeasonSettlePanel>(_rankingSeasonSetPanel);



        //命名界面

        _namePanel = UIManager.Instance.CreateUI<NamePanel>( NamePanelGO, PopTransLayout1.transform, false );
        UIManager.Instance.RegistUI<NamePanel>( _namePanel );



        // Second deferred batch, run after 0.3 seconds. ShowPopChatPanel, ShowMailPanel and the
        // PopChatPanel property see null until it runs. Because of their null checks, a call made
        // earlier is dropped.
        Loom.QueueOnMainThreadWithDely(()=>{


            //聊天弹出面板(场景中间那个）
            _popChatPanel = UIManager.Instance.CreateUI<PopChatPanel>( PopChatPanelGO, PopTransLayout1.transform, false );



            //邮箱
            _mailPanel = UIManager.Instance.CreateUI<MailPanel>( MailPanelGO, PopTransLayout1.transform, false );
            UIManager.Instance.RegistUI<MailPanel>( _mailPanel );

            //成就
            _achiPanelNew = UIManager.Instance.CreateUI<AchiPanelNew>( AchiPanelNewGO, PopTransLayout1.transform, false );
            UIManager.Instance.RegistUI<AchiPanelNew>( _achiPanelNew );


            //战斗回放面板
            _replayPanel = UIManager.Instance.CreateUI<CRecordPlayPanel>(ReplayPanelGO,PopTransLayout1.transform,false);
            UIManager.Instance.RegistUI<CRecordPlayPanel>(_replayPanel);

                

            //七日签到奖励
            _sevenDayTaskPanel = UIManager.Instance.CreateUI<SevenDayMissionPanel>( SevenDayTaskPanelGO, PopTransLayout1.transform, false );
            UIManager.Instance.RegistUI<SevenDayMissionPanel>( _sevenDayTaskPanel );

            //首充奖励
            _firstRechargeRewardPanel = UIManager.Instance.CreateUI<FirstRechargeRewardPanel>(FirstRechargePanelGO,PopTransLayout1.transform,false );
            UIManager.Instance.RegistUI<FirstRechargeRewardPanel>( _firstRechargeRewardPanel );

            //训练计划
            _trainPlanPanel = UIManager.Instance.CreateUI<TrainPlanPanel>( TrainPlanPanelGO, PopTransLayout1.transform, false );
            UIManager.Instance.RegistUI<TrainPlanPanel>(_trainPlanPanel );


              //vip礼包
            _vipOutLetPanel = UIManager.Instance.CreateUI<VipOutLetPanel>( VipOutLetPanelGO, PopTransLayout1.transform, false );
            UIManager.Instance.RegistUI<VipOutLetPanel>(_vipOutLetPanel );





        },0.3f);




        //解锁新系统的面板 在第二图层
        _sysUnlockPanel = UIManager.Instance.CreateUI<SysUnlockPanel>( SysUnlockPanelGO, PopTransLayout2.transform, false );
        _sysUnlockPanel.Init( this );
        UIManager.Instance.RegistUI<SysUnlockPanel>( _sysUnlockPanel );
        InfoManager.Instance.CurSysUnlockPanel = _sysUnlockPanel;//将面板放到全局



        //冒险模式
        _selectConfirmPanel = UIManager.Instance.CreateUI<ExploreConfirmPanel>( ConfirmTeamPanelGO, PopTransLayout2.transform, false );
        UIManager.Instance.RegistUI<ExploreConfirmPanel>( _selectConfirmPanel );
        _selectLevelPanel = UIManager.Instance.CreateUI<ExploreLevelSelectPanel>( SelectLevelPanelGO, PopTransLayout1.transform, false );
        UIManager.Instance.RegistUI<ExploreLevelSelectPanel>( _selectLevelPanel );
        _selectLevelDetPanel = UIManager.Instance.CreateUI<ExploreLevelDetailPanel>( SelectLevelDetPanelGO, PopTransLayout1.transform, false );
        UIManager.Instance.RegistUI<ExploreLevelDetailPanel>( _selectLevelDetPanel );


        //弹出动态界面

        UIManager.Instance.GlobalCanvas.InitGenerAwardPanel();
        UIManager.Instance.GlobalCanvas.InitGenerChestOpenPanel();
        UIManager.Instance.GlobalCanvas.InitGenerChestPreviewPanel();
        UIManager.Instance.GlobalCanvas.InitGenerChestDescPanel();
        UIManager.Instance.GlobalCanvas.InitGenerItemGroupDescPanel();
        UIManager.Instance.GlobalCanvas.InitGenerItemDesPanel();
        UIManager.Instance.GlobalCanvas.InitMatchmakingWaitingPanelUI();//匹配界面UI
        UIManager.Instance.GlobalCanvas.InitLoadingSwitchPanel();//转场加载界面UI
        UIManager.Instance.GlobalCanvas.InitRankingWaitingPanel();//排名界面UI
        UIManager.Instance.GlobalCanvas.InitRankingSuccessPanel();//排名奖励界面UI
        UIManager.Instance.GlobalCanvas.InitGlobalGuidePanel();//全局新手面板界面UI

        //公告面板
        Singleton<AnnounceModel>.Instance.Init();




        // Both overloads are called, the parameterless one first.
        USingleton<MainSceneModelController>.Instance.Init();
        USingleton<MainSceneModelController>.Instance.Init( this );


        // EftCtr is optional; when it is unassigned, container setup is skipped.
        if( EftCtr != null ) {

            //第一次打开主界面 在这里初始化模型容器
            EftCtr.InitContainer();
        }

        // The checks run in this order: unlock state, guide triggers, auto-show by mode flags,
        // then cached rewards.
        CheckSysUnlockSta();//检测系统解锁状态

        CheckGuideTrigger();//检测教学触发逻辑

        CheckAutoShowPanel();//切换场景后 自动弹出面板

        CheckShowCachedReward();//有要领取的奖励 自动弹窗（目前用于：精灵碎片满了 飘屎回来的缓存机制


        // Runs after all synchronous creation and checks. The two Loom batches may still be
        // pending at this point.
        base.InitController();

    }





    public MainScenePanel MainScenePanel
    {
        get { return _mainScenePanel; }
    }

    /// <summary>
    /// Null until the 0.3-second batch has created the panel.
    /// </summary>
    public PopChatPanel PopChatPanel
    {
        get { return _popChatPanel; }
    }

    public MallPanel MallPanel
    {
        get
        {
            return _mallPanel;
        }
    }

    public PokemonUpgreatePanel PokeupgreatePanel
    {
        get
        {
            return _pokeupgreatePanel;
        }
    }




    /// <summary>
    /// 切换主场景背景音乐
    /// </summary>
    public void SwitchMainSceneBGM() {

        // InitController calls this before any panel is created.
        AudioManager.Instance.SwitchBGM( MainSceneBGM, true );

    }

 
    /// <summary>
    /// 渲染GUIRAW图片
    /// </summary>
    public void RednerGuiRaw() {

        // Does nothing without a guide camera. The texture is assigned either way, but the camera
        // is enabled only when the global guide UI exists to display it.
        if( GuiModelCamrea != null ) {

            GuiModelCamrea.targetTexture = renderTexture;

            if ( UIManager.Instance.GlobalCanvas.GlobalGuideUI != null )
            {
                UIManager.Instance.GlobalCanvas.GlobalGuideUI.GuiRawImage.texture = renderTexture;
                GuiModelCamrea.gameObject.SetActive( true );
            }
 
        }


    }

    /// <summary>
    /// 渲染精灵养成RAW图片
    /// </summary>
    public void RederPokLibRaw() {

        // Uses the same renderTexture as RednerGuiRaw. It feeds the upgrade panel's raw image and
        // enables the pokemon camera.
        if( PockSysCamera != null ) {
            PockSysCamera.targetTexture   = renderTexture;

            _pokeupgreatePanel.ModelRawImage.texture = renderTexture;

            PockSysCamera.gameObject.SetActive( true );
        }

    }




    #region Init & Distroy

    /// <summary>
    /// Each RegistEvent here has a matching RemoveEvent in RemoveEvent with the same id and
    /// handler, ten pairs in all. Ids are a mix of GameEventConst names, EventEnum values and the
    /// bare numbers 15001, 15003, 15004, 15006 and 15007.
    /// </summary>
    protected override void InitEvent() {
        base.InitEvent();

        EventDispatcher.Instance.RegistEvent( GameEventConst.kEnableMainsceneOtherLayoutGO, OnEnableOtherLayoutGO );
        EventDispatcher.Instance.RegistEvent( GameEventConst.kDisableMainsceneOtherLayoutGO, OnDisableOtherLayoutGO );

        //触发加载 挑战系统面板预设
        EventDispatcher.Instance.RegistEvent( GameEventConst.kEnableSiglePanelLauyotGO, OnEnableSigleLayoutGO );
        EventDispatcher.Instance.RegistEvent( GameEventConst.kDisableSiglePanelLauyotGO, OnDisEnableSigleLayoutGO );

        // The mall opens on 15001 but closes on EventEnum.OnMallClose, not on a numbered id.
        EventDispatcher.Instance.RegistEvent( 15001, OnEnableMallLayoutGO );
        EventDispatcher.Instance.RegistEvent( EventEnum.OnMallClose, OnDisableMallLayoutGO );

        EventDispatcher.Instance.RegistEvent( 15003, OnEnableTopInfoGO );
        EventDispatcher.Instance.RegistEvent( 15004, OnDisableTopInfoGO );


        EventDispatcher.Instance.RegistEvent( EventEnum.GMSSetPrimaryView, OnShowPrimaryLayoutGO );
        EventDispatcher.Instance.RegistEvent( EventEnum.GMSHidePrimaryView, OnHidePrimaryLayoutGO );

        EventDispatcher.Instance.RegistEvent( 15006, OnEnableMainScaleAnim );
        EventDispatcher.Instance.RegistEvent( 15007, OnDisableMainScaleAnim );


    }

    /// <summary>
    /// Removes exactly the ten handlers added in InitEvent, so a handler added there must also be
    /// removed here.
    /// </summary>
    protected override void RemoveEvent() {
        base.RemoveEvent();


        EventDispatcher.Instance.RemoveEvent( GameEventConst.kEnableMainsceneOtherLayoutGO, OnEnableOtherLayoutGO );
        EventDispatcher.Instance.RemoveEvent( GameEventConst.kDisableMainsceneOtherLayoutGO, OnDisableOtherLayoutGO );

        EventDispatcher.Instance.RemoveEvent( GameEventConst.kEnableSiglePanelLauyotGO, OnEnableSigleLayoutGO );
        EventDispatcher.Instance.RemoveEvent( GameEventConst.kDisableSiglePanelLauyotGO, OnDisEnableSigleLayoutGO );


        EventDispatcher.Instance.RemoveEvent( 15001, OnEnableMallLayoutGO );

        EventDispatcher.Instance.RemoveEvent( EventEnum.OnMallClose, OnDisableMallLayoutGO );

        EventDispatcher.Instance.RemoveEvent( 15003, OnEnableTopInfoGO );
        EventDispatcher.Instance.RemoveEvent( 15004, OnDisableTopInfoGO );


        EventDispatcher.Instance.RemoveEvent( EventEnum.GMSSetPrimaryView, OnShowPrimaryLayoutGO );
        EventDispatcher.Instance.RemoveEvent( EventEnum.GMSHidePrimaryView, OnHidePrimaryLayoutGO );

        EventDispatcher.Instance.RemoveEvent( 15006, OnEnableMainScaleAnim );
        EventDispatcher.Instance.RemoveEvent( 15007, OnDisableMainScaleAnim );
    }

    #endregion


    /// <summary>
    /// 切换场景自动弹出界面
    /// </summary>
    void CheckAutoShowPanel() {

        // The branches form a priority chain, and only the first active mode shows its panels. For
        // example, with RankingModeActive and TrainModeActive both true, only the ranking panels
        // open. The season-reward request is sent only when no mode flag is set.
        if ( RankingManager.Instance.RankingModeActive )
        {
 
            UIManager.Instance.ShowUI<RankingPanel>( true );
            UIManager.Instance.ShowUI<RankingRewardPanel>( true );
            // The ranking branch also resets IsStartRanking on RankModel.
            Singleton<RankModel>.Instance.IsStartRanking = false;

        }
        else if( SingModeManager.Ins.SingleModeActive ) {

            // The event reaches OnEnableSigleLayoutGO, and SigPanelNew is then shown by type.
            EventDispatcher.Instance.DispatchEvent( GameEventConst.kEnableSiglePanelLauyotGO );
            UIManager.Instance.ShowUI<SigPanelNew>( true );
        }
        else if ( PockmonManager.Ins.TrainGroundModeActive ) {

            UIManager.Instance.ShowUI<TrainGroundPanel>( true );

        }
        else if( PockmonManager.Ins.TrainModeActive ) {

            UIManager.Instance.ShowUI<TrainPanel>( true );

        }
        else if( InfoManager.Instance.CurPlayerInfo.RankLastSeasonRewardStat ) {
            RankingManager.Instance.RankingSeasonFinishRequest();

        }


        //关上开关
        RankingManager.Instance.RankingModeActive = false;
        PockmonManager.Ins.TrainGroundModeActive = false;
        PockmonManager.Ins.TrainModeActive = false;
        SingModeManager.Ins.SingleModeActive = false;



    }


    /// <summary>
    /// 外部其他系统面板逻辑触发呼出通用页面 --根据缓存进行弹出
    /// </summary>
    void CheckShowCachedReward() {

        // Skips both a null and an empty cache. After showing, the cache is set to null so the
        // next scene entry does not show the same rewards again.
        if(InfoManager.Instance.CacheItemInfos != null && InfoManager.Instance.CacheItemInfos.Count > 0 ) {

             //通用面板数据赋值
            UIManager.Instance.ShowUI<GeneralAwardPanel>( true,InfoManager.Instance.CacheItemInfos );
            InfoManager.Instance.CacheItemInfos = null;

        }
    }






    //检测系统解锁的状态
    void CheckSysUnlockSta() {
        // Refreshes the unlock state first, then compares each entry's UnlockLv with the player
        // level. For example, with UnlockLv 10, a level-9 player gets a non-interactable button
        // and false stored; at level 10 it becomes interactable and true is stored.
        InfoManager.Instance.CheckSysUnlockState();

        var lv = InfoManager.Instance.CurPlayerInfo.GetPlayerLv();
        for ( int i = 0; i < _sysUnlockPanel.AllSysDatas.Length; i++ ) {

            SysUnlockPanel.LockSysData data = _sysUnlockPanel.AllSysDatas[i];
            //旁边的battonTrans
            var battonTrans = _sysUnlockPanel.GetSysEndTransByType( data );
            // Assumes the transform returned for every entry carries a Button.
            var btn = battonTrans.GetComponent<Button>();
            btn.interactable = data.UnlockLv <= lv;
            //是否记录解锁过  1表示记录过
            Util.SetBool( "cur_unlock_sys_" + (int)_sysUnlockPanel.AllSysDatas[i].CurSysType, data.UnlockLv <= lv );

        }
    }

    //检测教学触发器 和缓存数据的弹窗
    void CheckGuideTrigger() {
        //当关闭先导模式下的sipanel时
        GuideManager.Instance.DispatchGuideTriggerEvent( GuideTriggerEventType.kOnCloseSinglePanel );
        //当回到主界面
        GuideManager.Instance.DispatchGuideTriggerEvent( GuideTriggerEventType.kOnComeBackToMainScene );
    }



    /// <summary>
    /// 显示聊天面板
    /// </summary>
    /// <param name="show"></param>

    public void ShowChatPanel( bool show, int type ) {

        // A call made before the chat panel exists is ignored.
        if( _chatPanel != null ) {
            _chatPanel.Show( show, type );
        }
    }
    /// <summary>
    /// 显示好友面板
    /// </summary>
    /// <param name="show"></param>
    public void ShowFreindPanel( bool show ) {
        if( _friendPanel != null ) {
            _friendPanel.Show( show );
        }
    }

    /// <summary>
    /// 显示聊天弹出框
    /// </summary>
    public void ShowPopChatPanel( PlayerBaseInfo info ) {
        // Null until the 0.3-second batch has run; a call before that is dropped.
        if( _popChatPanel != null ) {
            _popChatPanel.Show( info );
        }
    }
    /// <summary>
    /// 显示邮箱
    /// </summary>
    /// <param name="value"></param>
    public void ShowMailPanel( bool value ) {

        // Also created in the 0.3-second batch, so an early call has no effect.
        if( _mailPanel != null ) {
            _mailPanel.Show( value );
        }
    }
    /// <summary>
    /// 显示OtherLayOut
    /// </summary>
    /// <param name="show"></param>
    void ShowOtherLayoutGO( bool show ) {
        // Driven by the OtherLayoutGO enable and disable event handlers. Nothing happens when the
        // object is unassigned.
        if( OtherLayoutGO != null ) {
            OtherLayoutGO.SetActive( show );
        }
    }
    /// <summary>
    /// 显示SingleLayOut
    /// </summary>
    void ShowSingleLayoutGO( bool show ) {
    }

    /// <summary>
    /// The sorting order is set before the object's active state changes. Showing raises the mall
    /// layer to 700, and hiding lowers it to 200.
    /// </summary>
    void ShowMallLayoutGO( bool show ) {
        if( MallLayoutGO != null ) {
            if ( show )
            {
                MallLayoutGO.GetComponent<UILayer>().SortingOrder = 700;
            }
            else
            {
                MallLayoutGO.GetComponent<UILayer>().SortingOrder = 200;
            }
            MallLayoutGO.SetActive( show );
        }
    }

    /// <summary>
    /// 显示幻兽升级
    /// </summary>
    /// <param name="info"></param>
    public void ShowPokemonUpgreatePanel( PokemonInfo info ) {
        // The upgrade panel lives under OtherLayoutGO. The event activates that layout through
        // OnEnableOtherLayoutGO before the panel is shown; if the panel is missing, neither step
        // runs.
        if( _pokeupgreatePanel != null ) {
            EventDispatcher.Instance.DispatchEvent( GameEventConst.kEnableMainsceneOtherLayoutGO );
            _pokeupgreatePanel.ShowCardUpgreatePanel( info );
        }
    }





    #region Event Handles

    /// <summary>
    /// The layout handlers ignore msg and args and always return null.
    /// </summary>
    private object OnEnableOtherLayoutGO( string msg, params object[] args ) {
        ShowOtherLayoutGO( true );
        return null;
    }

    private object OnDisableOtherLayoutGO( string msg, params object[] args ) {
        ShowOtherLayoutGO( false );
        return null;
    }

    private object OnEnableSigleLayoutGO( string msg, params object[] args ) {
        ShowSingleLayoutGO( true );
        return null;
    }

    private object OnDisEnableSigleLayoutGO( string msg, params object[] args ) {
        ShowSingleLayoutGO( false );
        return null;
    }

    private object OnEnableMallLayoutGO( string msg, params object[] args ) {

        // The first argument is optional. When it is absent, the mall is shown with true; when
        // present, it must be a bool or the cast throws.
        bool isInMR = args.Length > 0 ? (bool)args[0] : true;
        ShowMallLayoutGO( true );
        if( _mallPanel != null ) {
            _mallPanel.Show( isInMR );
        }

        // Called with false only when the mall opens. The close handler does not call it.
        InfoManager.Instance.SetMSPrimaryGO( false );
        return null;
    }

    /// <summary>
    /// Deactivates the mall layout and drops its sorting order to 200, then hides the mall panel.
    /// </summary>
    private object OnDisableMallLayoutGO( string msg, params object[] args ) {
        ShowMallLayoutGO(false);
        if ( _mallPanel != null ) {
            _mallPanel.Show( false );
        }
        return null;
    }


    private object OnEnableTopInfoGO( string msg, params object[] args ) {
        if ( _topInfoBarPanel != null ) {
            _topInfoBarPanel.Show( true );
        }
        return null;
    }

    private object OnDisableTopInfoGO( string msg, params object[] args ) {
        if ( _topInfoBarPanel != null ) {
            _topInfoBarPanel.Show( false );
        }
        return null;
    }


    /// <summary>
    /// Toggles the whole UICanvas GameObject, so every UI under that canvas is shown or hidden
    /// together.
    /// </summary>
    private object OnShowPrimaryLayoutGO( string msg, params object[] args ) {

        if( UICanvas != null ) {
            UICanvas.gameObject.SetActive( true );
        }
        return null;
    }

    private object OnHidePrimaryLayoutGO( string msg, params object[] args ) {

        if( UICanvas != null ) {
            UICanvas.gameObject.SetActive( false );
        }
        return null;
    }


    private object OnEnableMainScaleAnim( string msg, params object[] args ) {

        if ( MainSceneScaleAnim != null ) {
            // The string must match a bool parameter in the animator controller for the flag to
            // have any effect.
            MainSceneScaleAnim.SetBool( "mainscene_anim", true );
        }
        return null;
    }

    private object OnDisableMainScaleAnim( string msg, params object[] args ) {

        if ( MainSceneScaleAnim != null ) {
            MainSceneScaleAnim.SetBool( "mainscene_anim", false );
        }
        return null;
    }



    #endregion

}
