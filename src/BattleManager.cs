/*
 * Keeps the client-side state of a two-player card battle in one lazily created manager and turns
 * server battle messages into work for the battle scene. RPCGameplayStartup or EnterGameScene
 * resets the state, registers the per-battle message handlers and requests a battle scene load.
 * Startup also builds the BattleInfo, records both sides' pokemon tags and sets the opponent's
 * display name. Each later per-battle message is wrapped in a BattleInfoQueueble and passed to the
 * registered BattleSceneController, so RegistController must run before those messages arrive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using SprotoType;
using Spine;
using Spine.Unity;
using System.Linq;

public class BattleManager : Manager 
{
	public const byte kBattlePlayerNum = 2;
	//单例
	private static BattleManager _instance;
	/// <summary>
	/// Creates the instance on the first read and hands back that same object on every later read.
	/// </summary>
	public static BattleManager Instance 
	{ 
		get
		{
			if (_instance == null)
			{
				_instance = new BattleManager();
			}
			return _instance;
		}
	}
	//======================================================================================
	public float EnemeyUseCardShowTime = 1.5f;
	public int TotalPokeNum = 6;
	#region 战局信息
	private BattleInfo _curBattleInfo;//主要战斗数据
	public BattleInfo CurBattleInfo
	{
		get
		{
			return _curBattleInfo;
		}
	}

	private BattleGameCompleteInfo _prevGameCompleteInfo;
	public BattleGameCompleteInfo PrevGameCompleteInfo
	{
		get
		{ 
			return _prevGameCompleteInfo;
		}
		set
		{
			_prevGameCompleteInfo = value;
		}
	}

	//是否处于战斗中
	private bool _isInBattle = false;
	/// <summary>
	/// Set true by EnterGameScene and by the startup handler; Reset leaves it as it is.
	/// </summary>
	public bool IsInBattle
	{
		get
		{
			return _isInBattle;
		}
	}

	//是否自己已经准备好了
	private bool _isStandBy;
	public bool IsStandBy
	{
		get{ return _isStandBy; }
	}

	//双方准备情况
	private List<int> _standbyPlayer = new List<int>(2);
	/// <summary>
	/// True only when the last standby-complete message listed exactly two player IDs; that message
	/// replaces the list rather than adding to it.
	/// </summary>
	public bool IsAllStandby
	{
		get
		{
			return _standbyPlayer.Count == 2;
		}
	}

	//是否等待Matchmaking Waiting面板完成（默认是不等待的）
	public bool NeedWaitForFinishMatchmakingWaitingPanel { get; private set; }
    //本地对手名字
    //战斗本地对手名字
    public string _localOpponentName = string.Empty;
    //======================================================================================
    #endregion
    #region 战斗控制，战斗前传递信息
    public BattleSceneController Controller { get; private set; }

	//当前玩家出的牌
	private BattleUsedCardInfo _cacheUseCardInfo;
	/// <summary>
	/// Filled by SetCacheCardUseInfo and emptied by ReSetCacheCardUseInfo; Reset does not clear it.
	/// </summary>
	public BattleUsedCardInfo CacheUseCardInfo
	{
		get
		{
			return _cacheUseCardInfo;
		}
	}

	//缓存伤害队列
	private ActionSequeue _cacheActionDmgSeq;
	/// <summary>
	/// Set only through SetActionDmgSeq, and Reset does not clear it, so it holds the last sequence
	/// given until replaced.
	/// </summary>
	public ActionSequeue CacheUseActionSequeue
	{
		get
		{
			return _cacheActionDmgSeq;
		}
	}

	//开始配置
	private ActionStartQueueble _cacheStartQble;
	public ActionStartQueueble CacheStartQble
	{
		get
		{
			return _cacheStartQble;
		}
		set
		{ 
			_cacheStartQble = value;
		}
	}

	//我的玩家ID
	private int _battlePlayer;
	/// <summary>
	/// Read from InfoManager's current player info on every access, so it gives that object's
	/// PlayerID at the moment of the call.
	/// </summary>
	public int BattlePlayer
	{
		get
		{
			return InfoManager.Instance.CurPlayerInfo.PlayerID;
		}
	}

    /// <summary>
    /// Holds one record per PokeID, kept up to date by UpdatePokePrefBuffState and read by
    /// GetPrefBuffCount; Reset empties it between battles.
    /// </summary>
    public List<PrefBuffRecoInfo> pokeBuffPrefStates = new List<PrefBuffRecoInfo>();
    public Dictionary<int, bool> pokeBuffTextStates = new Dictionary<int, bool>();
    //战斗减血信息
    private int _curCardDmgRecord = 0;
	/// <summary>
	/// Reset sets this back to 0; apart from that it changes only through this property.
	/// </summary>
	public int CurCardDmgRecord
	{
		get
		{
			return _curCardDmgRecord;
		}
		set
		{
			_curCardDmgRecord = value;
		}
	}
	//当前技能信息
	private PokeSkillInfo _curUseSkillInfo;
	public PokeSkillInfo CurUseSkillInfo
	{
		get
		{
			return _curUseSkillInfo;
		}
		set
		{
			_curUseSkillInfo = value;
		}
	}
    //战斗引导用
    public bool _firstStageStart;
    public bool _secStageStart;
    public bool _thirdStageStart;
    #endregion
    /// <summary>
    /// Filled by CacuAlivePokeNum and meaningful only once HasCountAlivePoke is true; Reset clears
    /// the flag but leaves these numbers, so each battle needs its own count.
    /// </summary>
    public int SelfAlivePokeNum;
    public int EneryAlivePokeNum;
    public bool HasCountAlivePoke;

    /// <summary>
    /// 用于记录当前手卡的数量
    /// 2.3 新增  用于陷阱卡描述替换 和 陷阱说明 COPY 至 DrawCard
    /// </summary>
    public int TotalHardCardNumBeforeDraw
    {
        get;set;
    }
    BattleEffectAndAniConfig.SkillItem _currentUseSkillItem;
    public BattleEffectAndAniConfig.SkillItem CurrentUseSkillItem
    {
        get{return _currentUseSkillItem;}
        set{_currentUseSkillItem =value;}
    }
    //出场动作
    public bool _pokemonMove;
    public bool PokemonMove
    {
        get { return _pokemonMove; }
        set { _pokemonMove = value; }
    }

    public string LocalOpponentName
	{
		get { return _localOpponentName; }
		set{ _localOpponentName = value; }
	}

    /// <summary>
    /// The startup handler sets this from the rank chapter config and clears it right after
    /// requesting the load; a null or empty value makes EnterBattleScene pick a random scene.
    /// </summary>
    public string LocalBattleScenenName
    {
        get
        {
            return _localBattleSceneName;
        }

        set
        {
            _localBattleSceneName = value;
        }
    }

    public bool IsInMainScene
    {
        get
        {
            return _isInMainScene;
        }

        set
        {
            _isInMainScene = value;
        }
    }

    // 魔法师替换战斗场景
    public string _localBattleSceneName;
    private bool _isInMainScene;
    //当前战场正在旋转物
    public PokeModelRotate CurModeRotate
    {
        get; set;
    }

    //displayskill(正在播放的技能，id，1第一个技能，2第二个技能)
    public int CurSkillTag
    {
        get;set;
    }

    public BattleEffectAndAniConfig.SkillItem CurSkillItem
    {
        get;set;
    }

    public bool HasEnterSkillNode { get; set; }

    //GetBattlePokemonList默认为按照索引值排序，[0,1,2]对应玩家分区的[0,1,2]号卡牌槽，[3,4,5]对应对手分区的[3,4,5]号卡牌槽
    private List<int> _battlePokemonList = new List<int>();
    /// <summary>
    /// Returns the live list, so a caller that changes it changes the manager's record; Reset
    /// empties it and RPCGameplayStartup fills it.
    /// </summary>
    public List<int> GetBattlePokemonList()
    {
        return _battlePokemonList;
    }

    public bool IsStopMessageQueue
    {
        get
        {
            return _isStopMessageQueue;
        }

        set
        {
            _isStopMessageQueue = value;
        }
    }
    //用于判断技能顺序 是否需要清空卡牌目标
    public bool IsStopAniQue
    {
        get;set;
    }
    private bool _isStopMessageQueue;
    public bool IsPlayingRankMode { get; set; }
    public BattleEmptQueue CurEmptQueue { get; set; }
    //======================================================================================
    //重写初始化函数
	public override IManager Init()
	{
		return base.Init();
	}

	//重置
	public override void Reset()
	{
		// Drops the battle info, standby list, controller, skill item, buff records, damage record
		// and pokemon list so nothing from the last battle carries into the next; base.Reset runs
		// last.
		_curBattleInfo = null;
		_standbyPlayer.Clear();
		Controller = null;
		_battlePlayer = InfoManager.Instance.CurPlayerInfo.PlayerID;
		_currentUseSkillItem = null;
		SetNeedWaitForMatchmakingWaitingPanel(false);

        // The stored local round counter is zeroed only for a fresh battle; on a reconnect it is
        // kept so round counting carries on from its stored value.
        if (!Kernel.Instance.IsReconnectBattle)
        {
            Util.SetInt("batt_round_count_local", 0);
        }
        pokeBuffPrefStates.Clear();
        _curCardDmgRecord = 0;
        _battlePokemonList.Clear();
        HasCountAlivePoke = false;
        base.Reset();
	}

	//注册通用事件
	protected override void InitEvent()
	{
		// The startup handler and scene-load delegate are registered here, once, and
		// RemoveBattleEvent does not touch them, so a gameplay_startup message is handled even
		// between battles.
		base.InitEvent();

		//战斗开始
		NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_startup>(RPCGameplayStartup);
        //进入战斗场景
        SceneManager.Instance.AddLoadSceneAwakeDelegate(OnLoadSceneAwake);
    }

    //初始化相关监听
    private void InitBattleEvent()
    {
        // Removes each handler type this method is about to add, so every call starts its
        // registrations from a cleared set, whether it comes from EnterGameScene or
        // RPCGameplayStartup.
        RemoveBattleEvent();

        //标记战斗玩家准备好战斗了，服务器会下发
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_standby_complete>(RPCGameplayStandbyComplete);

        //更新profile
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_update_profile>(RPCGameplayUpdateProfile, false);

        //过渡到IDLE状态
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_enter_idle>(RPCGameplayEnterIdle, false);
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gamplay_update_process_area>(RPCGamePlayUpdateBattleArea, false);

        //游戏结束
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_game_complete>(RPCGameplayGameComplete, false);

        //log抽卡
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_draw_card>(RPCGameplayLogDrawCard, false);

        //log用卡
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_use_card>(RPCGameplayLogUseCard, false);

        //log伤害
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_damage>(RPCGameLogDamage, false);

        //log恢复生命值
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_recover>(RPCGameLogeRecover, false);

        //log充能
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_gain_energy>(RPCLogGainEnergy, false);

        //log用卡结束
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_use_finish>(RRCLogUseFinish, false);

        //log回合开始
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_startround>(RPCGameplayLogStartRound, false);

        //log宠物死亡
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_pokemon_death>(RPCGameplayLogPokeDeath, false);

        //log buff增减 delay chill withered disabled
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_buff_affect>(RPCGameplayLogBuffAffect, false);

        //log弃牌
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_discard_card>(RPCGameplayLogDiscard, false);

        //log寒冷
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_chill>(RPCGameLogChill, false);

        //log延迟
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_delay>(RPCGameLogDelay, false);

        //log枯萎
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_withered>(RPCGameLogWithered, false);

        //log失落
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_lost>(RPCGameLogLost, false);

        //log净化buff
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_purify>(RPCGameLogPruify, false);

        //log驱散buff
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_log_dispel>(RPCGameLogDispel, false);
    }

	private void RemoveBattleEvent()
    {
        // Covers the same message types InitBattleEvent adds; gameplay_startup stays registered
        // because InitEvent owns it.
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_standby_complete>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_update_profile>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_enter_idle>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gamplay_update_process_area>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_game_complete>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_draw_card>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_use_card>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_damage>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_recover>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_gain_energy>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_use_finish>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_startround>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_pokemon_death>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_buff_affect>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_discard_card>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_chill>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_delay>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_withered>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_lost>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_purify>();
        NetworkManager.Instance.RemoveRpcHandler<Protocol.s2c.gameplay_log_dispel>();
    }

    //进入战斗
    public void EnterGameScene()
	{
        //战斗初始化
		Reset();

        //场景切换
        InitBattleEvent();
        // No scene name is passed, so a random available battle scene is requested; _isInBattle is
        // set only after that request.
        EnterBattleScene();

        _isInBattle = true;
    }

    //获取当前正拖拽的卡牌
    public BattleCard3D TryGetCurDragingCard()
	{
        // Controller must already be registered; the hand-card panel reports whether a card is
        // being dragged and which one.
        if (Controller.BattleUIRoot.HandCadCtrPanel.IsDragingCard)
        {
            return Controller.BattleUIRoot.HandCadCtrPanel.DragingCard;
        }
		return null;
	}

    public BattleStrokeCard3D TryGetCurDragingStrokeCard()
    {
        if(Controller.BattleUIRoot.HandCadCtrPanel.IsDragingStrokeCard)
        {
            return Controller.BattleUIRoot.HandCadCtrPanel.DragingStrokeCard;
        }
        return null;
    }

    //获取正拖拽卡牌的信息
    public BattleCardInfo TryGetCurDragingCardInfo()
	{
		// A dragged hand card is checked before a dragged stroke card; with neither being dragged
		// the result is null.
		if (TryGetCurDragingCard() != null)
        {
            return TryGetCurDragingCard().CardInfo;
        }

        if (TryGetCurDragingStrokeCard() != null)
        {
            return TryGetCurDragingStrokeCard().CardInfo;
        }
        return null;
	}

	//判断某个玩家是否已经readyForBattle了
	public bool IsPlayerStandby(int playerID)
	{
		return _standbyPlayer.Contains(playerID);
	}

    //判断是否有invisible限制的卡牌
    public bool APokeHandCardBuffLimit(BattlePokeInfo curPokeInfo)
    {
        // Only Daze or Disabled counts here; Silence is left out, unlike the stroke-card check
        // below, so Silence alone gives false for hand cards.
        bool haveLimit = curPokeInfo.HasBuff(GameConst.BuffTag.kBuffDaze) || curPokeInfo.HasBuff(GameConst.BuffTag.kBuffDisabled);
        return haveLimit;
    }

    //判断是否有invisible限制的卡牌
    public bool APokeStrokeCardBuffLimit(BattlePokeInfo curPokeInfo)
    {
        // Adds Silence to the two hand-card buffs: a pokemon carrying only Silence gives false in
        // the hand-card check and true here.
        bool haveLimit = curPokeInfo.HasBuff(GameConst.BuffTag.kBuffDaze) || curPokeInfo.HasBuff(GameConst.BuffTag.kBuffDisabled) || curPokeInfo.HasBuff(GameConst.BuffTag.kBuffSilence);
        return haveLimit;
    }
    //注册控制器
    public void RegistController(BattleSceneController controller)
	{
		// Every queued server message goes through this controller, so it must be set before
		// per-battle messages arrive; Reset sets it back to null.
		Controller = controller;
	}

	//设置需要等待Matchmaking Waiting面板
	public void SetNeedWaitForMatchmakingWaitingPanel(bool value)
	{
		NeedWaitForFinishMatchmakingWaitingPanel = value;
	}

	//缓存卡牌使用信息
	public void SetCacheCardUseInfo(BattleUsedCardInfo info)
	{
		_cacheUseCardInfo = info;
	}

	//设置获取到的下次的下次的伤害队列信息
	public void SetActionDmgSeq(ActionSequeue seq)
	{
		_cacheActionDmgSeq = seq;
	}

    //清除卡牌使用信息
	public void ReSetCacheCardUseInfo()
	{
		_cacheUseCardInfo = null;
	}


	/// <summary>
	/// 计算两方剩余宝可梦
    /// 双方剩余宝可梦减少的几种情况  1 死亡  2 变形 3 陷阱回收 4 战败
    /// 减少情况中需要关注的是 3 陷阱回收， 变形要另算 胜负不计入
	/// </summary>
	public void CacuAlivePokeNum()
	{
		// Counting happens only once a battle. Later calls return the stored numbers until
		// Reset clears HasCountAlivePoke for the next battle.
		if (HasCountAlivePoke)
			return;
        // The list from the true call feeds SelfAlivePokeNum and the false call feeds
        // EneryAlivePokeNum; a pokemon counts when IsDeath is false, so three own pokemon with one
        // dead give SelfAlivePokeNum 2.
        List<BattlePokeInfo> areaSelf = BattleUtil.Instance.GetAllPorAreaPokeInfo(true);
        SelfAlivePokeNum = 0;
		for (int i = 0; i < areaSelf.Count; i++)
		{
			if(areaSelf[i].IsDeath == false)
			{
				SelfAlivePokeNum++;
			}
		}

        List<BattlePokeInfo> areaEn = BattleUtil.Instance.GetAllPorAreaPokeInfo(false);
        EneryAlivePokeNum = 0; 
		for (int i = 0; i < areaEn.Count; i++)
		{
			if(areaEn[i].IsDeath == false)
			{
				EneryAlivePokeNum ++;
			}
		}

		HasCountAlivePoke = true;
	}
    #region 战斗相关RPC封装
	//发送给服务器已准备好
	public void RPCGameplayStandbyReq(RpcRspHandler onResponse)
	{
		// Sends no payload; the standby list itself is filled only when a
		// gameplay_standby_complete message comes back.
		NetworkManager.Instance.SendRpcMsg<Protocol.c2s.gameplay_standby>(null, onResponse);
	}

	//使用卡牌请求
	public void RPCGameplayUseCardReq(int cardID, List<int> targetList, RpcRspHandler onResponse)
	{
        c2s.gameplay_use_card.request req = new c2s.gameplay_use_card.request();
		req.card_id = cardID;
		req.target_list = Util.ConvertList(targetList, true);

		NetworkManager.Instance.SendRpcMsg<Protocol.c2s.gameplay_use_card>(req, onResponse);
	}

	//用卡无目标
	public void RPCGameplayUseCardReq(int cardID, RpcRspHandler onResponse)
	{
		// An empty list is passed rather than null, so the no-target request still goes through
		// the same conversion and send path.
		List<int> t = new List<int>();
		RPCGameplayUseCardReq(cardID, t, onResponse);
	}

	//继续 用于揭示卡牌和手卡
	public void RPCGameplayContinueReq(RpcRspHandler onResponse)
	{
		NetworkManager.Instance.SendRpcMsg<Protocol.c2s.gameplay_continue>(null, onResponse);
	}

	//投降
	public void RPCGameSurrender(RpcRspHandler onResponse)
	{
		NetworkManager.Instance.SendRpcMsg<Protocol.c2s.gameplay_surrender>(null, onResponse);
	}

	//当前设置胜利
    public void RPCWinCurrentGame(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.gameplayer_win_current_game>(null, onResponse);
    }
    #endregion
    #region 进入战斗场景
    //进入战斗场景
    public void EnterBattleScene(string sceneName = null)
	{
        // A null or empty name picks one entry of Util.GetAvailableBattleScene at random; the int
        // overload of Random.Range excludes its upper bound, so with 4 scenes the index runs 0 to
        // 3. A null scene list returns without loading anything.
        if (string.IsNullOrEmpty(sceneName))
        {
            string[] availableScene = Util.GetAvailableBattleScene();
            Debug.Log("available scene "+ availableScene);
            if (availableScene == null)
                return;

            sceneName = availableScene[UnityEngine.Random.Range(0, availableScene.Length)];
        }
        SceneManager.Instance.LoadSceneAsync(sceneName);
	}

    #endregion

    #region 服务器下发的RPC处理
    //战斗开始，客户端加载基础资源
    private void RPCGameplayStartup(Sproto.SprotoTypeBase args)
	{
		//重置
		Reset();
		//注册战斗相关RPC
		InitBattleEvent();
		// The as cast gives null if args is some other message type.
		s2c.gameplay_startup.request ret = args as s2c.gameplay_startup.request;
		
		//初始化全局战斗信息
		_curBattleInfo = new BattleInfo(ret);
        //排名模式标记 没地方写 先写这里
        int startUpMode = (int)ret.game_mode;
        // game_mode 1 sets the rank flag and any other value clears it, so a previous rank battle
        // does not leave it set.
        if (1 == startUpMode)
        {
            BattleManager.Instance.IsPlayingRankMode = true;
        }
        else
        {
            BattleManager.Instance.IsPlayingRankMode = false;
        }


        #region 记录我方和对手的宝可梦列表
        // Walks every player's pokemon_list in message order and skips tags already present, so a
        // tag fielded by both sides appears once.
        foreach (var player in ret.addtion_info)
        {
            foreach (var pokeTag in player.pokemon_list)
            {
                if (!_battlePokemonList.Contains((int)pokeTag.pokemon_tag))
                {
                    _battlePokemonList.Add((int)pokeTag.pokemon_tag);
                }
            }
        }
        #endregion

        // Starts from the player name given by GetStartAdInfo(false); mission and beginner solo
        // modes format it into the solo_mission message, and train and practice solo modes replace
        // it with a fixed message.
        LocalOpponentName = _curBattleInfo.GetStartAdInfo( false).PlayerName;
        if (_curBattleInfo.CurGameMode == GameConst.GameMode.kMatchmakingMissionSolo ||
            _curBattleInfo.CurGameMode == GameConst.GameMode.kMatchmakingBeginnerSolo)
        {
            LocalOpponentName = GameMsgManager.GetMsg("solo_mission", LocalOpponentName);
        }
        else if (_curBattleInfo.CurGameMode == GameConst.GameMode.kMatchmakingTrainSolo||
            _curBattleInfo.CurGameMode == GameConst.GameMode.kMatchmakingPracticeSolo) 
        {
            LocalOpponentName = GameMsgManager.GetMsg("common", "newplayer_trainer");
        }

        // Chooses and loads the battle scene; it is held as a delegate so the reconnect path can
        // run it only after initial resources and the global canvas are ready.
        Action action = () =>
        {
            // 使用魔法师图鉴技能替换
            if (ret.game_mode == 1)
            {
                // In rank mode the scene name comes from the selected chapter's config; when no
                // config is found the name keeps its earlier value, and a null name falls back to
                // a random scene.
                int rankingType = Singleton<SiginResetManager>.Instance.GetRankingSelectedChapter();
                // 魔法师根据图鉴挑战规则替换战斗场景
                RankChapterSelectConfigData rankData = BaseDataConfig.Instance.GetRankChapterSelectDataByTag(rankingType);
                if (rankData != null)
                    BattleManager.Instance.LocalBattleScenenName = rankData.sceneName;
                // While a battle record is playing, ranking mode is not switched on.
                if (!BattleRecordMgr.Instance.IsPlaying)
                {
                    RankingManager.Instance.RankingModeActive = true;
                }

            }

            //可以进入战斗场景
            EnterBattleScene(LocalBattleScenenName);
            // Cleared after the request so a later battle does not reuse this scene name.
            LocalBattleScenenName = null;
        };

        // On a reconnect the initial resources load first, then the global canvas, generic
        // resources and loading panel are set up in that order before the scene load; _isInBattle
        // below is set before that callback runs.
        if (Kernel.Instance.IsReconnectBattle)
        {
            Loom.Instance.StartCoroutine(ResourceManager.Instance.LoadInitialResource(()=> {
                UIManager.Instance.InitGlobalCanvas();
                GenericResourceManager.Init();
                UIManager.Instance.GlobalCanvas.InitLoadingSwitchPanel();
                action.Invoke();
            },false));
           
        } else
        {
            action.Invoke();
        }

        //标记进入战斗中
        _isInBattle = true;
    }

 
    //场景加载完成后，执行一次
    private void OnLoadSceneAwake(string loadScene, GameObject sceneRootGO)
    {
    }

    //游戏开始了
    private void RPCGameplayStandbyComplete(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_standby_complete.request ret = args as s2c.gameplay_standby_complete.request;
		// The server's IDs replace the list, each cast from long to int, and FinishMatchProgress
		// is dispatched after the list is updated.
		_standbyPlayer.Clear();
		ret.player_list.ForEach((long playerId) => {
			_standbyPlayer.Add((int)playerId);
		});
		EventDispatcher.Instance.DispatchEvent(EventEnum.FinishMatchProgress);
	}

	//更新profile的数据
	private void RPCGameplayUpdateProfile(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_update_profile.request ret = args as s2c.gameplay_update_profile.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		// Like every per-battle handler in this region, this one does no work itself; a null
		// Controller at this point would throw.
		Controller.EnqueueMessageQueue(infoQble);
	}

	//进入IDLE
	private void RPCGameplayEnterIdle(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_enter_idle.request ret = args as s2c.gameplay_enter_idle.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		Controller.EnqueueMessageQueue(infoQble);
	}

	//游戏结束
	private void RPCGameplayGameComplete(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_game_complete.request ret = args as s2c.gameplay_game_complete.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		Controller.EnqueueMessageQueue(infoQble);

        // Runs after the message is queued; clearing the reconnect flag lets the next Reset zero
        // the local round counter again.
        Kernel.Instance.ResetReconnectBattle();
	}

	//抽卡
	private void RPCGameplayLogDrawCard(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_draw_card.request ret = args as s2c.gameplay_log_draw_card.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		Controller.EnqueueMessageQueue(infoQble);
	}

	//更新战斗区域
	private void RPCGamePlayUpdateBattleArea(Sproto.SprotoTypeBase args)
	{
		s2c.gamplay_update_process_area.request ret = args as s2c.gamplay_update_process_area.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		Controller.EnqueueMessageQueue(infoQble);
	}

	//每张卡的出牌
	private void RPCGameplayLogUseCard(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_use_card.request ret = args as s2c.gameplay_log_use_card.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		Controller.EnqueueMessageQueue(infoQble);
	}

	//伤害
	private void RPCGameLogDamage(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_damage.request ret = args as s2c.gameplay_log_damage.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);
		Controller.EnqueueMessageQueue(infoQble);
	}

	//回复生命值
	private void RPCGameLogeRecover(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_recover.request ret = args as s2c.gameplay_log_recover.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		Controller.EnqueueMessageQueue(infoQble);
	}

	//充能 请求,能量增减
	private void RPCLogGainEnergy(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_gain_energy.request ret = args as s2c.gameplay_log_gain_energy.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		Controller.EnqueueMessageQueue(infoQble);
	}

	//对方当前出牌结束
	private void RRCLogUseFinish(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_use_finish.request ret = args as s2c.gameplay_log_use_finish.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);
		Controller.EnqueueMessageQueue(infoQble);
	}

	//回合开始
	private void RPCGameplayLogStartRound(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_startround.request ret = args as s2c.gameplay_log_startround.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);
		Controller.EnqueueMessageQueue(infoQble);
	}

	//宠物死亡
	private void RPCGameplayLogPokeDeath(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_pokemon_death.request ret = args as s2c.gameplay_log_pokemon_death.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		Controller.EnqueueMessageQueue(infoQble);
	}

	//增加buff
	private void RPCGameplayLogBuffAffect(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_buff_affect.request ret = args as s2c.gameplay_log_buff_affect.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		Controller.EnqueueMessageQueue(infoQble);
	}

	//增加弃牌
	private void RPCGameplayLogDiscard(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_discard_card.request ret = args as s2c.gameplay_log_discard_card.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		Controller.EnqueueMessageQueue(infoQble);
	}

	//寒冷
	private void RPCGameLogChill(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_chill.request ret = args as s2c.gameplay_log_chill.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		Controller.EnqueueMessageQueue(infoQble);
	}

	//延迟
	private void RPCGameLogDelay(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_delay.request ret = args as s2c.gameplay_log_delay.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);
		Controller.EnqueueMessageQueue(infoQble);
	}

	//枯萎
	private void RPCGameLogWithered(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_withered.request ret = args as s2c.gameplay_log_withered.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);
		Controller.EnqueueMessageQueue(infoQble);
	}

	//失落
	private void RPCGameLogLost(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_lost.request ret = args as s2c.gameplay_log_lost.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		Controller.EnqueueMessageQueue(infoQble);
	}

	//净化
	private void RPCGameLogPruify(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_purify.request ret = args as s2c.gameplay_log_purify.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		Controller.EnqueueMessageQueue(infoQble);
	}

	//驱散
	private void RPCGameLogDispel(Sproto.SprotoTypeBase args)
	{
		s2c.gameplay_log_dispel.request ret = args as s2c.gameplay_log_dispel.request;
		BattleInfoQueueble infoQble = new BattleInfoQueueble(ret);

		Controller.EnqueueMessageQueue(infoQble);
	}

    //跟新宝可梦Buff的预记录信息
    public void UpdatePokePrefBuffState(BattlePokeInfo info)
    {
        
        // For the matching record the counts are rebuilt from scratch: buffs Daze, Daze, Silence
        // give Daze 2 and Silence 1. A null buff list leaves the counts empty.
        bool hasData = false;
        for (int i = 0; i < pokeBuffPrefStates.Count; i++)
        {
            if(pokeBuffPrefStates[i].PokeID == info.PokeID)
            {
                hasData = true;
                pokeBuffPrefStates[i].CountDic.Clear();
                #region 计算增加改宝可梦身上秒带标签的buff数量
                for (int j = 0; info.PokeBuffInfoList != null && j < info.PokeBuffInfoList.Count; j++)
                {
                    PokeBuffInfo buffInfo = info.PokeBuffInfoList[j];
                    bool hasBuff = false;

                    // Looks for an existing entry with this tag; the loop breaks right after the
                    // increment, so enumeration stops once the entry has changed.
                    foreach (var item in pokeBuffPrefStates[i].CountDic)
                    {
                        GameConst.BuffTag tag = item.Key;
                        if (tag == buffInfo.BuffTag)
                        {
                            hasBuff = true;
                            pokeBuffPrefStates[i].CountDic[tag] += 1;
                            break;
                        }
                    }
                    if (!hasBuff)
                    {
                        pokeBuffPrefStates[i].CountDic.Add(buffInfo.BuffTag, 1);
                    }
                    
                }
                #endregion
                break;
            }
        }

        //没有该宝可梦的记录，新记录一个
        if(!hasData)
        {
            // A new record for this PokeID is added and the method calls itself once; that second
            // call finds the record and fills its counts.
            PrefBuffRecoInfo recoInfo = new PrefBuffRecoInfo();
            recoInfo.PokeID = info.PokeID;
            pokeBuffPrefStates.Add(recoInfo);
            UpdatePokePrefBuffState(info);
        }
    }

    public int GetPrefBuffCount(int pokeID, GameConst.BuffTag tag)
    {
        // Returns the count from the first record with this PokeID, or 0 when the pokemon or the
        // tag has no entry; with the counts above, Daze gives 2 and Disabled gives 0.
        int count =0;
        for (int i = 0; i < pokeBuffPrefStates.Count; i++)
        {
            if (pokeBuffPrefStates[i].PokeID == pokeID)
            {
               
                foreach (var item in pokeBuffPrefStates[i].CountDic)
                {
                    if (item.Key == tag)
                    {
                        return item.Value;
                    }
                }
            }
        }
        return count;
    }
    #endregion

    public void SetLocalIsStandBy(bool isStand)
    {
        // _isStandBy changes only here; Reset does not touch it.
        _isStandBy = isStand;
    }
}
