/*
 * Turns one server-pushed battle message into battle-state changes and further steps on the battle
 * animation queue, when that queue plays this item. Each typed constructor stores its message in
 * its own field, and Play checks every field in a fixed order, so an instance acts only on the
 * regions whose field is set. Card use is spread over several messages. The use-card region opens
 * a start step and an action sequence on BattleManager, and damage, heal and status logs append to
 * that sequence while it exists. Use-finish, draw-card or game-complete later push the pending
 * steps into the animation queue and clear them. Play does its own work synchronously and marks
 * the item done before returning, and the visible timing comes from the delays on the
 * FunctionQueueble steps it enqueues.
 */
using System.Collections.Generic;
using LitJson;
using static Protocol.s2c;
using Sproto;
using UnityEngine;
using UnityEngine.UI;
using SprotoType;
using gameplay_update_profile = SprotoType.s2c.gameplay_update_profile;
using gameplay_enter_idle = SprotoType.s2c.gameplay_enter_idle;
using gameplay_game_complete = SprotoType.s2c.gameplay_game_complete;
using gamplay_update_process_area = SprotoType.s2c.gamplay_update_process_area;
using gameplay_log_use_card = SprotoType.s2c.gameplay_log_use_card;
using gameplay_log_damage = SprotoType.s2c.gameplay_log_damage;
using gameplay_log_recover = SprotoType.s2c.gameplay_log_recover;
using gameplay_log_lost = SprotoType.s2c.gameplay_log_lost;
using gameplay_log_purify = SprotoType.s2c.gameplay_log_purify;
using gameplay_log_dispel = SprotoType.s2c.gameplay_log_dispel;
using gameplay_log_pokemon_death = SprotoType.s2c.gameplay_log_pokemon_death;
using gameplay_log_draw_card = SprotoType.s2c.gameplay_log_draw_card;
using gameplay_log_gain_energy = SprotoType.s2c.gameplay_log_gain_energy;
using gameplay_log_buff_affect = SprotoType.s2c.gameplay_log_buff_affect;
using gameplay_log_startround = SprotoType.s2c.gameplay_log_startround;
using gameplay_log_use_finish = SprotoType.s2c.gameplay_log_use_finish;
using gameplay_log_discard_card = SprotoType.s2c.gameplay_log_discard_card;
using gameplay_log_chill = SprotoType.s2c.gameplay_log_chill;
using gameplay_log_delay = SprotoType.s2c.gameplay_log_delay;
using gameplay_log_withered = SprotoType.s2c.gameplay_log_withered;
using DG.Tweening;
/// <summary>
/// gameplay战斗命令
/// </summary>
public class BattleInfoQueueble : IQueueble
{
	/// <summary>
	/// Message slots: each typed constructor fills exactly one of them, and Play runs the region of
	/// every slot that is non-null, so a null slot simply skips its region.
	/// </summary>
	private gameplay_update_profile.request Profile;
	private gameplay_enter_idle.request EnterIdle;
	private gameplay_game_complete.request GamePlayCompleted;
	private gamplay_update_process_area.request UpdateArea;
	private gameplay_log_use_card.request LogUseCard;
	private gameplay_log_damage.request LogDamage;
	private gameplay_log_recover.request LogRecover;
	private gameplay_log_use_finish.request LogUseFinish;
	private gameplay_log_startround.request LogStartRound;
	private gameplay_log_gain_energy.request LogGainEnergy;
	private gameplay_log_pokemon_death.request LogPokeDeath;
	private gameplay_log_draw_card.request LogDrawCard;
	private gameplay_log_buff_affect.request LogBuffAffect;
	private gameplay_log_discard_card.request LogDisCard;
	private gameplay_log_chill.request LogChill;
	private gameplay_log_delay.request LogDelay;
    private gameplay_log_withered.request LogWithered;
    private gameplay_log_lost.request LogLost;
    private gameplay_log_purify.request LogPurify;
    private gameplay_log_dispel.request LogDispel;

    private SprotoTypeBase _args;
	private string _protocolStr;

	/// <summary>
	/// _isPlaying is set at the very start of Play and _isDone at its very end, and nothing in this
	/// class clears either flag, so both stay true once set.
	/// </summary>
	private bool _isDone;
	private bool _isPlaying;

	/// <summary>
	/// Leaves every message slot null, so Play on such an instance runs no region and only sets the
	/// two state flags.
	/// </summary>
	public BattleInfoQueueble()
	{
		_args = null;
		_protocolStr = null;
	}
	/// <summary>
	/// Passing null to any typed constructor leaves its slot null, which makes the item behave like
	/// one built with the parameterless constructor.
	/// </summary>
	public BattleInfoQueueble(gameplay_update_profile.request Profile)
	{
		this.Profile = Profile;
	}
	public BattleInfoQueueble(gameplay_enter_idle.request EnterIdle)
	{
		this.EnterIdle = EnterIdle;
	}
	public BattleInfoQueueble(gameplay_game_complete.request GamePlayCompleted)
	{
		this.GamePlayCompleted = GamePlayCompleted;
	}
	public BattleInfoQueueble(gamplay_update_process_area.request UpdateArea)
	{
		this.UpdateArea = UpdateArea;
	}
	public BattleInfoQueueble(gameplay_log_use_card.request LogUseCard)
	{
		this.LogUseCard = LogUseCard;
	}
	public BattleInfoQueueble(gameplay_log_damage.request LogDamage)
	{
		this.LogDamage = LogDamage;
	}
	public BattleInfoQueueble(gameplay_log_recover.request LogRecover)
	{
		this.LogRecover = LogRecover;
	}
	public BattleInfoQueueble(gameplay_log_use_finish.request LogUseFinish)
	{
		this.LogUseFinish = LogUseFinish;
	}
	public BattleInfoQueueble(gameplay_log_startround.request LogStartRound)
	{
		this.LogStartRound = LogStartRound;
	}
	public BattleInfoQueueble(gameplay_log_gain_energy.request LogGainEnergy)
	{
		this.LogGainEnergy = LogGainEnergy;
	}
	public BattleInfoQueueble(gameplay_log_pokemon_death.request LogPokeDeath)
	{
		this.LogPokeDeath = LogPokeDeath;
	}
	public BattleInfoQueueble(gameplay_log_draw_card.request LogDrawCard)
	{
		this.LogDrawCard = LogDrawCard;
	}
	public BattleInfoQueueble(gameplay_log_buff_affect.request LogBuffAffect)
	{
		this.LogBuffAffect = LogBuffAffect;
	}
	public BattleInfoQueueble(gameplay_log_discard_card.request LogDisCard)
	{
		this.LogDisCard = LogDisCard;
	}
	/// <summary>
	/// The parameter feeds LogChill, whose region in Play shows the behaviour effect tagged kDrill.
	/// </summary>
	public BattleInfoQueueble(gameplay_log_chill.request LogDrill)
	{
		this.LogChill = LogDrill;
	}
	public BattleInfoQueueble(gameplay_log_delay.request LogDelay)
	{
		this.LogDelay = LogDelay;
	}
	public BattleInfoQueueble(gameplay_log_withered.request LogWhithered)
	{
		this.LogWithered = LogWhithered;
	}
    public BattleInfoQueueble(gameplay_log_lost.request LogLost)
    {
        this.LogLost = LogLost;
    }
    public BattleInfoQueueble(gameplay_log_purify.request LogPurify)
    {
        this.LogPurify = LogPurify;
    }
    public BattleInfoQueueble(gameplay_log_dispel.request LogDispel)
    {
        this.LogDispel = LogDispel;
    }

    /// <summary>
    /// Records typeof(T).Name together with the raw message. For example,
    /// Init&lt;gameplay_log_damage&gt; stores "gameplay_log_damage". The regions in Play branch on
    /// the typed slots rather than on these two values.
    /// </summary>
    public void Init<T>(SprotoTypeBase args)
	{
		_protocolStr = typeof(T).Name;
		_args = args;
	}

	/// <summary>
	/// Work written directly in a region changes battle data as soon as this item is played, while
	/// work inside FunctionQueueble lambdas waits until the animation controller reaches that step.
	/// Data such as hit points can therefore run ahead of what is shown on screen.
	/// </summary>
	public void Play()
	{
		_isPlaying = true;

		#region 更新角色信息

		// HasProfile guards against a message that lacks the profile field. The update is wrapped
		// in a 0.05-second step, so it applies only after the animations already queued ahead of
		// it.
		if (Profile != null && Profile.HasProfile)
		{
			//更新角色信息
			BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
			{
				// The player info is updated first, so the hand-card refresh event and the typed
				// profile event that follow both read the new profile.
				BattleManager.Instance.CurBattleInfo.UpdatePlayerInfo(Profile.profile);
				EventDispatcher.Instance.DispatchEvent(GameEventConst.kNotifyUpdateHandCards);
				EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_update_profile>(null, Profile);
			}, 0.05f));
		}


		#endregion

		#region 进入Idle阶段

		// Idle is handled at once, not queued. It refreshes the blood panel's anger and icon,
		// hands the message to CurBattleInfo, unblocks the text value and rechecks which hand
		// cards are usable.
		if (EnterIdle != null)
		{
			BattleManager.Instance.Controller.BattleUIRoot.UpdateBloodPanelAnger();
			BattleManager.Instance.Controller.BattleUIRoot.UpdateBloodPanelIcon();

			BattleManager.Instance.CurBattleInfo.EnterIdle(EnterIdle);
			BattleManager.Instance.Controller.BattleUIRoot.BlockTextValue = false;
			BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.CheckAllCardAvailable();
			// The card layout is shown again only when the idle player is the local battle player
			// and the layout is currently hidden.
			bool _playerTag = EnterIdle.player_id == BattleManager.Instance.BattlePlayer;
			if (_playerTag && BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.CardLayoutHidden)
			{ //S10003 等待时间不再在10秒左右后出现
				BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.ShowCardLayout();
			}
            // Only when the battle was rejoined after a reconnect is the enemy cost panel
            // refreshed here.
            if (Kernel.Instance.IsReconnectBattle)
				BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.UpdateCostPanel();
            EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_enter_idle>(null, EnterIdle);
		}

		#endregion
		#region 结束游戏 game_complete
		// Game completion always enqueues a block step and then the completion step. Any work
		// still queued ahead of them plays first.
		if (GamePlayCompleted != null)
		{
			// If a card use is still open, its start step, its action sequence and a step raising
			// kEndUseStrokeCard are flushed ahead of the completion. Both caches are then cleared,
			// so no later message can append to them.
			if (BattleManager.Instance.CacheUseActionSequeue != null)
			{
                BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(BattleManager.Instance.CacheStartQble);
				BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(BattleManager.Instance.CacheUseActionSequeue);
				BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(()=> { 
					EventDispatcher.Instance.DispatchEvent(GameEventConst.kEndUseStrokeCard);
				}));
				BattleManager.Instance.SetActionDmgSeq(null);
                BattleManager.Instance.CacheStartQble = null;
			}

			ActionBlockQueueble tBlockQueueble = new ActionBlockQueueble();
			BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(tBlockQueueble);  //命令逻辑锁

			//战斗结束
            GameCompletedQueue tNewQueue = new GameCompletedQueue(new BattleGameCompleteInfo(GamePlayCompleted));
			BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(tNewQueue);

			// winTag is true when the current player's ID appears in winner_list after conversion
			// by Util.ConvertList.
			bool winTag = Util.ConvertList(GamePlayCompleted.winner_list, true).Contains(InfoManager.Instance.CurPlayerInfo.PlayerID);
		    var gameMode = GamePlayCompleted.game_info.game_mode;
			// Branches on game_mode as an int. Mode 5 does its work only on a win, mode 1 logs
			// every time, mode 4 logs either a win or a loss, and any other mode does nothing
			// here.
			switch ((int)gameMode)
			{
				case 5:
					if (winTag)
					{
						InfoManager.Instance.CurPlayerInfo.MinusTrainReminCount(false);       //此接口只针对精灵修炼
						// A non-zero CurTrainCompletedPokeTag is added to TrainCompleteTag. The
						// tag is then reset to 0 on every win in this mode, so the same tag cannot
						// be added a second time by a later battle.
						if (PockmonManager.Ins.CurTrainCompletedPokeTag != 0)
						{
							InfoManager.Instance.CurPlayerInfo.TrainCompleteTag.Add(PockmonManager.Ins.CurTrainCompletedPokeTag);
						}
						PockmonManager.Ins.CurTrainCompletedPokeTag = 0;
                        //训练战
                        InfoManager.Instance.CurPlayerInfo.SetPlayerItem(251, 1);
					}
					break;
                case 1:
                    FBLogEHelper.Ins.LogDiaPlayRankBattle();
                    break;
                case 4:
                    FBLogEHelper.Ins.WinOrLoseASigBattle(winTag);
                    break;
			}
			


			EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_game_complete>(null, GamePlayCompleted);

            // Loom runs FinishBattleRecord on the main thread 0.5 seconds later, after the
            // completion event has been dispatched.
            Loom.QueueOnMainThreadWithDely(() =>
            {
                BattleRecordMgr.Instance.FinishBattleRecord();
            }, 0.5f);

            
        }
		#endregion

		#region 更新战斗场景信息

		// HasProcess_area guards against a message without area data. The whole update runs as a
		// queued 0.05-second step, so the field changes in order with the animations ahead of it.
		if (UpdateArea != null && UpdateArea.HasProcess_area)         //更新场上信息
		{
			//更新场上信息
			BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
			{
				// Each area entry goes to the self area or the enemy area according to its
				// player_id, and an entry that matches neither player is ignored.
				for (int i = 0; i < UpdateArea.process_area.Count; i++)
				{
					if ((int)UpdateArea.process_area[i].player_id == BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.PlayerID)
					{
						BattleManager.Instance.CurBattleInfo.AreaInfoSelf.UpdateArea(UpdateArea.process_area[i]);
					}
					else if ((int)UpdateArea.process_area[i].player_id == BattleManager.Instance.CurBattleInfo.PlayerInfoEnemy.PlayerID)
					{
						BattleManager.Instance.CurBattleInfo.AreaInfoEnermy.UpdateArea(UpdateArea.process_area[i]);
					}
				}
				// SetAllPokeListInfo must run before GetAllPorAreaPokeInfo, because that call
				// reads the list it rebuilds. Skill costs are then refreshed for the alive entries
				// (true) and afterwards for the dead entries (false).
				BattleUtil.Instance.SetAllPokeListInfo();       //更新AllPokeInfoList
				BattleHandCardCtrPanel _curHandCardPanel = BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel;
				_curHandCardPanel.SortCardsInfo(BattleManager.Instance.CurBattleInfo.PlayerInfoSelf);
				var aliveList = BattleUtil.Instance.GetAllPorAreaPokeInfo(true);
				for (int i = 0; i < aliveList.Count; i++)
				{
					_curHandCardPanel.UpdateAllSkillCost(aliveList[i]);
				}
				var deadlist = BattleUtil.Instance.GetAllPorAreaPokeInfo(false);
				for (int i = 0; i < deadlist.Count; i++)
				{
					_curHandCardPanel.UpdateAllSkillCost(deadlist[i]);
				}
				// CacheUseActionSequeue is read when this step runs, not when Play runs. If a card
				// use is open at that moment, the battle-area redraw is appended to that sequence,
				// so it happens after the hits are shown instead of at once.
				if (BattleManager.Instance.CacheUseActionSequeue == null)
				{
					BattleManager.Instance.Controller.BattleArea.UpdateBattleArea();
				}
				else
				{
					BattleManager.Instance.CacheUseActionSequeue.AddSequeue(new FunctionQueueble(() =>
					{
						BattleManager.Instance.Controller.BattleArea.UpdateBattleArea();
					}));
				}
				// The count of alive units is recomputed only after both areas and the derived
				// lists have been updated.
				BattleManager.Instance.CacuAlivePokeNum();
				EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gamplay_update_process_area>(null, UpdateArea);
			}, 0.05f));
		}

		#endregion

		#region 卡片信息 gameplay_log_use_card
		// The region looks up the owning poke and the skill by the card's channel SkillID. From
		// these it stores CurrentUseSkillItem, taken from the poke's model ID and skill tag, and
		// CurUseSkillInfo, which later steps read.
		if (LogUseCard != null)
		{
			BattleUsedCardInfo _skipUsedCardInfo = new BattleUsedCardInfo(LogUseCard);//获取拥有的skillinfo

			BattlePokeInfo _pokeInfo;
			BattleUtil.Instance.TryGetPokeInfoByCardSkillID(_skipUsedCardInfo.Channel.SkillID, out _pokeInfo);
			PokeSkillInfo _skillInfo;
			BattleUtil.Instance.TryGetSkillInfoByCardSkillID(_skipUsedCardInfo.Channel.SkillID, out _skillInfo);
			BattleManager.Instance.CurrentUseSkillItem = BattleManager.Instance.Controller.AniConfig.GetSkillItemByID(BattleUtil.Instance.GetPokeMoidleID(_pokeInfo), _skillInfo.SkillTag);
			BattleManager.Instance.CurUseSkillInfo = _skillInfo;		//记录当前特技信息
			// For the local side's own poke, CurCardDmgRecord is the damage of type 1 from the
			// skill. For any other poke it is set to int.MaxValue.
			if (BattleUtil.Instance.IsSelfPoke(_pokeInfo.PokeID))
			{
				BattleManager.Instance.CurCardDmgRecord = _skillInfo.GetDmgByDmgType(1);	//计算伤害信息
			}
			else
			{
				BattleManager.Instance.CurCardDmgRecord = int.MaxValue;
			}
			// A block step is queued, then a step that records the use. An enemy's card is
			// displayed for EnemeyUseCardShowTime. The local player's own card is displayed only
			// while a battle record is playing, and in that case the extra flag is true.
			ActionBlockQueueble tQble = new ActionBlockQueueble();
			BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(tQble);
			BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
			{
				BattleManager.Instance.CurBattleInfo.UpdateCurBattleCardUseInfo(LogUseCard);		//更新使用的卡片信息
                if (BattleManager.Instance.CurBattleInfo.CurBattleCardUseInfo.SourcePlayerID != BattleManager.Instance.BattlePlayer)
                {
                    BattleManager.Instance.Controller.BattleUIRoot.CreateUseCardGO(BattleManager.Instance.CurBattleInfo.CurBattleCardUseInfo, BattleManager.Instance.EnemeyUseCardShowTime);
                }
                else if(BattleRecordMgr.Instance.IsPlaying)
                {
                    BattleManager.Instance.Controller.BattleUIRoot.CreateUseCardGO(BattleManager.Instance.CurBattleInfo.CurBattleCardUseInfo, BattleManager.Instance.EnemeyUseCardShowTime,true);
                }
			}));
			// After the cached use info is reset, a fresh start step and an empty damage sequence
			// are stored on BattleManager but not enqueued. The damage, heal and status logs that
			// follow fill them until use-finish, draw-card or game-complete flushes them.
			BattleManager.Instance.ReSetCacheCardUseInfo();
			ActionStartQueueble _actStart = new ActionStartQueueble(_skipUsedCardInfo);		//创建卡片使用时候的Queueble
			BattleManager.Instance.CacheStartQble = _actStart;
			ActionSequeue _dmgSequeue = new ActionSequeue();			//创建卡片伤害序列Queueble
			BattleManager.Instance.SetActionDmgSeq(_dmgSequeue);

			EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_use_card>(null, LogUseCard);
		}
		#endregion
		#region 伤害信息
		if (LogDamage != null)
		{
			// Hit points drop at once and are clamped at zero: with 30 HP and 45 damage,
			// Mathf.Max(-15, 0) gives 0. The final and maximum HP are copied into the damage info,
			// so the animation shows the values as they stand after the hit.
			BattleDmgInfo _dmgInfo = new BattleDmgInfo(LogDamage);
			SpringDetail _detail;
			BattleUtil.Instance.TryGetSpringDetailByPokeID(_dmgInfo.TarPokeID, out _detail);
			int _finialHP = Mathf.Max(_detail.PokeInfo.PokeHp - _dmgInfo.Dmg, 0);
			_detail.PokeInfo.PokeHp = _finialHP;
			_dmgInfo.TarFinialHP = _finialHP;
            _dmgInfo.TarFinialMaxHP = _detail.PokeInfo.PokeMaxHp;
			ActionDmgQueueble _actionDmg = new ActionDmgQueueble(_dmgInfo);
			// While a card use is open, the hit joins that sequence and plays when the sequence is
			// flushed. Otherwise it goes straight to the animation queue.
			if (BattleManager.Instance.CacheUseActionSequeue != null)
			{
				BattleManager.Instance.CacheUseActionSequeue.AddSequeue(_actionDmg);
			}
			else
			{
				BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(_actionDmg);
			}
			// Every hit target is recorded on the pending start step, which is only present while
			// a card use is open.
			if (BattleManager.Instance.CacheStartQble != null)
			{
				BattleManager.Instance.CacheStartQble.EffectTargetList.Add(_dmgInfo.TarPokeID);
			}
			EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_damage>(null, LogDamage);
		}

		#endregion

		#region 回血信息
		if (LogRecover != null)
		{
			// The heal is added and then capped at the maximum: with 80 HP, a heal of 40 and a
			// maximum of 100, the value reaches 120 and is set back to 100. The capped value is
			// what the heal animation receives.
			BattleRecoverInfo _recoverInfo = new BattleRecoverInfo(LogRecover);
			SpringDetail _detail;
			BattleUtil.Instance.TryGetSpringDetailByPokeID(_recoverInfo.TargetID, out _detail);
			_detail.PokeInfo.PokeHp += _recoverInfo.Heal;
			if (_detail.PokeInfo.PokeHp > _detail.PokeInfo.PokeMaxHp) {
				_detail.PokeInfo.PokeHp = _detail.PokeInfo.PokeMaxHp;
			}
			_recoverInfo.TarFinialHP = _detail.PokeInfo.PokeHp;
			_recoverInfo.TarFinialMaxHP = _detail.PokeInfo.PokeMaxHp;
			ActionHealQueueble _actionHeal = new ActionHealQueueble(_recoverInfo);
			if (BattleManager.Instance.CacheUseActionSequeue != null)
			{
				BattleManager.Instance.CacheUseActionSequeue.AddSequeue(_actionHeal);
			}
			else
			{
				BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(_actionHeal);
			}
			EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_recover>(null, LogRecover);
		}

		#endregion

		#region 回合开始 Log start round

		// The round data is stored and the text value is unblocked at once. The popups and round
		// banners are queued behind the animations already waiting.
		if (LogStartRound != null)
		{
			BattleManager.Instance.CurBattleInfo.UpdateStartRound(LogStartRound);
			BattleManager.Instance.Controller.BattleUIRoot.BlockTextValue = false;
			BattleUIRoot _curUIRoot = BattleManager.Instance.Controller.BattleUIRoot;
            int _comeID = (int)LogStartRound.player_id;
            int _curRound = (int)LogStartRound.round_count;
			// Each stage popup appears only once per battle. Its flag on BattleManager is set
			// while Play runs, even though the popup itself shows later, when the queued step is
			// reached.
			if (_curRound == BattleManager.Instance.Controller.BattleUIRoot.FirstRoundCount
				&& !BattleManager.Instance._firstStageStart)
			{
				BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
				{
					_curUIRoot.ShowPopStagePanel(BattleManager.Instance.Controller.BattleUIRoot.FirstRoundCount);
					BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.SetAllCardAvailable(false);//retain
				}, BattleManager.Instance.Controller.StagePanelTime));
				BattleManager.Instance._firstStageStart = true;
			}
			if (_curRound == BattleManager.Instance.Controller.BattleUIRoot.SecRoundCount
				&& !BattleManager.Instance._secStageStart)
			{
				BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
				{
					_curUIRoot.ShowPopStagePanel(BattleManager.Instance.Controller.BattleUIRoot.SecRoundCount);
					BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.SetAllCardAvailable(false);//retain
				}, BattleManager.Instance.Controller.StagePanelTime));
				BattleManager.Instance._secStageStart = true;
			}
			if (_curRound == BattleManager.Instance.Controller.BattleUIRoot.ThirdRoundCount
				&& !BattleManager.Instance._thirdStageStart)
			{
				BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
				{
					_curUIRoot.ShowPopStagePanel(BattleManager.Instance.Controller.BattleUIRoot.ThirdRoundCount);
					BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.SetAllCardAvailable(false);//retain
				}, BattleManager.Instance.Controller.StagePanelTime));
				BattleManager.Instance._thirdStageStart = true;
			}

			//切换BGM
			if (_curRound >= BattleManager.Instance.Controller.BattleUIRoot.ThirdRoundCount)
			{
				AudioManager.Instance.SwitchBGM(BattleManager.Instance.Controller.BattleBGM_3);
			}
			else if (_curRound >= BattleManager.Instance.Controller.BattleUIRoot.SecRoundCount)
			{
				AudioManager.Instance.SwitchBGM(BattleManager.Instance.Controller.BattleBGM_2);
			}
			else
			{
				AudioManager.Instance.SwitchBGM(BattleManager.Instance.Controller.BattleBGM_1);
			}

			//回合数字提示
            bool isPlayerTurn = _comeID == BattleManager.Instance.BattlePlayer;
			// The round banner step lasts RoundTime, and the tween that slides the round panel is
			// queued right after it. Both steps depend on whether the round belongs to the local
			// player.
			BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(()=> {
				_curUIRoot.ShowBattleRoundPanel(isPlayerTurn);
				BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.SetAllCardAvailable(false);//retain
			}, BattleManager.Instance.Controller.RoundTime));
			//回合提示条动画
			TweenRoundPabelMove tRoundPanleTween = new TweenRoundPabelMove(isPlayerTurn);
			BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(tRoundPanleTween);

			//状态序列
			ActionSequeue _dmgSequeue = new ActionSequeue();
			BattleManager.Instance.SetActionDmgSeq(_dmgSequeue);
			BattleManager.Instance.CacheStartQble = null;
			// Stroke info and buff effects are refreshed at once for alive units and then for dead
			// units. A unit whose model element is null gets no buff-effect update.
			var _aliveList = BattleUtil.Instance.GetAllPorAreaPokeInfo(true);
			for (int i = 0; i < _aliveList.Count; i++)
			{
				BattleBlodPanelMgr.Instance.AddStrokeAniInfo(_aliveList[i]);
				SpringDetail _spriDetail;
				BattleUtil.Instance.TryGetSpringDetailByPokeID(_aliveList[i].PokeID, out _spriDetail);
				BattleModleElement _curModle = _spriDetail.CurSpringItem.GetModelEle();
				if (_curModle != null)
				{
					_curModle.UpdatePokeBuffEft(_aliveList[i]);
				}
			}
			var _deadList = BattleUtil.Instance.GetAllPorAreaPokeInfo(false);
			for (int i = 0; i < _deadList.Count; i++)
			{
				BattleBlodPanelMgr.Instance.AddStrokeAniInfo(_deadList[i]);
				SpringDetail _spriDetail;
				BattleUtil.Instance.TryGetSpringDetailByPokeID(_deadList[i].PokeID, out _spriDetail);
				BattleModleElement _curModle = _spriDetail.CurSpringItem.GetModelEle();
                if (_curModle != null)
                {
                    _curModle.UpdatePokeBuffEft(_deadList[i]);
                }
			}

			BattleManager.Instance.Controller.BattleUIRoot.UpdateBloodPanelAnger();
			BattleManager.Instance.Controller.BattleUIRoot.UpdateBloodPanelIcon();
			BattleManager.Instance.Controller.BattleArea.CheckPokeBuffAniState();


			//回合提示
			Text remindText = BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.TextRoundRemind;
			// The round reminder text and its effect object are each null-checked before the text
			// is reset and the effect is hidden.
			if (remindText != null)
			{
			    remindText.text = GameMsgManager.GetMsg("battle", "battle_turn_end_1");
			}
			GameObject remindEft = BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.RoundRemindEftGO;
			if (remindEft != null)
			{
			    remindEft.SetActive(false);
			}
			EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_startround>(null, LogStartRound);
		}

		#endregion

		#region 战斗回合结束
		// The pending start step and sequence are enqueued, and the cached sequence is closed, so
		// later logs go straight to the queue. A block step and a refresh step with zero delay
		// follow.
		if (LogUseFinish != null)
		{
			BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(BattleManager.Instance.CacheStartQble);
			BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(BattleManager.Instance.CacheUseActionSequeue);
			BattleManager.Instance.SetActionDmgSeq(null);
			ActionBlockQueueble tQble = new ActionBlockQueueble();
			BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(tQble);
			BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
			{
				var _aliveList = BattleUtil.Instance.GetAllPorAreaPokeInfo(true);
				for (int i = 0; i < _aliveList.Count; i++)
				{
					BattleBlodPanelMgr.Instance.AddStrokeAniInfo(_aliveList[i]);
					SpringDetail _spriDetail;
					BattleUtil.Instance.TryGetSpringDetailByPokeID(_aliveList[i].PokeID, out _spriDetail);
					BattleModleElement _curModle = _spriDetail.CurSpringItem.GetModelEle();
                    if (_curModle != null)
                    {
                        _curModle.UpdatePokeBuffEft(_aliveList[i]);
                    }
				}
				var _deadList = BattleUtil.Instance.GetAllPorAreaPokeInfo(false);
				for (int i = 0; i < _deadList.Count; i++)
				{
					BattleBlodPanelMgr.Instance.AddStrokeAniInfo(_deadList[i]);
					SpringDetail _spriDetail;
					BattleUtil.Instance.TryGetSpringDetailByPokeID(_deadList[i].PokeID, out _spriDetail);
					BattleModleElement _curModle = _spriDetail.CurSpringItem.GetModelEle();
                    if (_curModle != null)
                    {
                        _curModle.UpdatePokeBuffEft(_deadList[i]);
                    }
				}

				BattleManager.Instance.Controller.BattleUIRoot.UpdateBloodPanelAnger();
				BattleManager.Instance.Controller.BattleUIRoot.UpdateBloodPanelIcon();
				BattleManager.Instance.Controller.BattleUIRoot.RefreshSlider();
				BattleManager.Instance.Controller.ResetAnimatorController();
				BattleUtil.Instance.HideOrShowEnergeBloolInfoPanel(true);
                for (int i = 0; i < _aliveList.Count; i++)
                {
                    // The card cost refresh uses the alive list taken at the start of this same
                    // step.
                    BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.UpdateCardsFeiCost(_aliveList[i]);
                }
				if (BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel != null)
				{
					BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.UpdatePanel(BattleManager.Instance.CurBattleInfo.PlayerInfoSelf);
				}
				BattleManager.Instance.Controller.BattleArea.CheckPokeBuffAniState();
				BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.CheckAllCardAvailable();
				// When the step runs, it finds the poke that owns CurUseSkillInfo's SkillID.
				// kEndUseStrokeCard is raised here only when that poke does not belong to the
				// local side.
				BattlePokeInfo _curPokeInfo;
				BattleUtil.Instance.TryGetPokeInfoByCardSkillID(BattleManager.Instance.CurUseSkillInfo.SkillID, out _curPokeInfo);
				if (!BattleUtil.Instance.IsSelfPoke(_curPokeInfo.PokeID))
				{
					EventDispatcher.Instance.DispatchEvent(GameEventConst.kEndUseStrokeCard);
				}
			}, 0));
			// CurrentUseSkillItem is cleared while Play runs, before the queued refresh step
			// executes.
			BattleManager.Instance.CurrentUseSkillItem = null;
			EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_use_finish>(null, LogUseFinish);
		}
		#endregion
		#region 回合获取能量
		if (LogGainEnergy != null)
		{
			// Energy is added at once. The enemy ID is checked first, then the local battle
			// player. An ID that matches neither only dispatches the event.
			if ((int)LogGainEnergy.player_id == BattleManager.Instance.CurBattleInfo.PlayerInfoEnemy.PlayerID)
			{
				BattleManager.Instance.CurBattleInfo.PlayerInfoEnemy.Energy += (int)LogGainEnergy.energy;
				BattleManager.Instance.Controller.BattleUIRoot.EnermyPlayerInfoPanel.UpdatePanel(BattleManager.Instance.CurBattleInfo.PlayerInfoEnemy);
			}
			else if ((int)LogGainEnergy.player_id == BattleManager.Instance.BattlePlayer)
			{
				BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.Energy += (int)LogGainEnergy.energy;
                BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.UpdateCostPanel();
				BattleManager.Instance.Controller.BattleUIRoot.SelfPlayerInfoPanel.UpdatePanel(BattleManager.Instance.CurBattleInfo.PlayerInfoSelf);
			}
			EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_gain_energy>(null, LogGainEnergy);
		}
		#endregion
		#region 场上精灵死亡信息
		// The death is only marked on the unit, and only when the lookup succeeds. No animation is
		// queued from this region.
		if (LogPokeDeath != null)
		{
			int _target = (int)LogPokeDeath.target_id;
			SpringDetail _detail;
			var success = BattleUtil.Instance.TryGetSpringDetailByPokeID(_target, out _detail);
            if (success)
            {
                _detail.PokeInfo.IsLogDeath = true;
            }

			EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_pokemon_death>(null, LogPokeDeath);
		}
		#endregion

		#region //第六列 draw_card
		if (LogDrawCard != null)
		{
			// If a card use is open, its start step and sequence are flushed first. A wait long
			// enough for the hit numbers to finish showing is then inserted before the draw.
			if (BattleManager.Instance.CacheUseActionSequeue != null)
			{
				//先处理完以前的序列 然后抽牌
                BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(BattleManager.Instance.CacheStartQble);
				BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(BattleManager.Instance.CacheUseActionSequeue);
                
                //A．使用卡与抽牌间是等待时间到命中信号
                //B．伤害飘字之间有自己的时间间隔

                List<IQueueble> seqList =  BattleManager.Instance.CacheUseActionSequeue.GetSequene();
                // Damage steps are counted per target, and the wait is DamageParseDely times the
                // largest count. Three hits on one unit and one hit on another give 3 ×
                // DamageParseDely. Items that are not ActionDmgQueueble, such as heals or status
                // steps, fail the cast; they are logged and not counted.
                Dictionary<int,int> aniTimeSqDic = new Dictionary<int, int>();
                foreach (var item in seqList)
                {
                    try
                    {
                        var action = (ActionDmgQueueble)item;
                        if (!aniTimeSqDic.ContainsKey(action._dmgInfo.TarPokeID))
                        {
                            aniTimeSqDic[action._dmgInfo.TarPokeID] = 0;
                        }
                        aniTimeSqDic[action._dmgInfo.TarPokeID]++;
                    }
                    catch (System.Exception e)
                    {
                        Debug.Log(e);
                    }
                }
                int maxAniTimes = 0;
                foreach (var sNum in aniTimeSqDic.Values)
                {
                    maxAniTimes = Mathf.Max(maxAniTimes, sNum);
                }
                float waitTime = BattleManager.Instance.Controller.DamageParseDely * maxAniTimes;

                // The empty step of waitTime sits in the queue, so the draw steps below start only
                // after it ends. The cached sequence and start step are then cleared.
                BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new BattleEmptyAnimInfo(waitTime));
				BattleManager.Instance.SetActionDmgSeq(null);
                BattleManager.Instance.CacheStartQble = null;
			}

			// The hand size is read before any drawn card is added to the hand data, because the
			// limit tips further down depend on it.
			BattleManager.Instance.TotalHardCardNumBeforeDraw = BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.GetHandCardNum();
			//判断抽到牌
			if (LogDrawCard.player_id == BattleManager.Instance.BattlePlayer && LogDrawCard.HasCard_list)
			{
				// Only the local player's draw with a card list reaches this point. Each drawn
				// card is added at once to its poke's hand list, when that list exists, and is
				// also collected into tempCardInfos for the display step.
				List<BattleCardInfo> tempCardInfos = new List<BattleCardInfo>(LogDrawCard.card_list.Count);
				for (int i = 0; i < LogDrawCard.card_list.Count; i++)
				{
					BattleCardInfo _card = new BattleCardInfo(LogDrawCard.card_list[i]);
                    tempCardInfos.Add(_card);
					//直接加入到对应手牌里面
					BattlePokeInfo _curPokeInfo;
					BattleUtil.Instance.TryGetPokeInfoByCardSkillID(_card.SkillID, out _curPokeInfo);
					List<BattleCardInfo> _cacheInfos = BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.GetHandCardInfos(_curPokeInfo.PokeID);
					if (_cacheInfos != null)
					{
						_cacheInfos.Add(_card);	
					}
				}
				// This step shows the drawn cards and hands each displayed card to its poke's hand
				// item. Its duration grows with the number of cards: three cards with
				// CardAppearDelay 0.2 and CardAllShowDelay 0.5 give 1.1 seconds.
				BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
				{
					BattleManager.Instance.Controller.BattleUIRoot.DrawHandCardPanel.UpdatePanel(tempCardInfos);	//显示抽到的牌
					foreach (var cardVal in BattleManager.Instance.Controller.BattleUIRoot.DrawHandCardPanel.CardDic.Values)
					{
						BattlePokeInfo _curPokeInfo;
						BattleUtil.Instance.TryGetPokeInfoByCardSkillID(cardVal.CardInfo.SkillID, out _curPokeInfo);
						BattleHandCardItem _curItem = BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.GetHandCardItemByPokeID(_curPokeInfo.PokeID);
						_curItem.AddDrawCard(cardVal);
					}
				}, BattleManager.Instance.Controller.BattleUIRoot.DrawHandCardPanel.CardAppearDelay * tempCardInfos.Count
					+ BattleManager.Instance.Controller.BattleUIRoot.DrawHandCardPanel.CardAllShowDelay));	//方案c客户点的等待时间放长一点点

				// When this step runs, it enqueues, for each displayed card, an appear step and a
				// return-to-hand step lasting the return tween's Duration. These steps go to the
				// end of the queue at that moment.
				BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(()=> {
					foreach (var cardVal in BattleManager.Instance.Controller.BattleUIRoot.DrawHandCardPanel.CardDic.Values)
					{
						BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(
							new FunctionQueueble(() =>
							{
								// cardVal is captured per iteration, and a C# foreach gives each
								// lambda its own card.
								cardVal.CardPosAnchor.AppearCard();
							}, cardVal.CardPosAnchor.AnimcationDuring));
						DOTweenSequence _retrunAni = BattleManager.Instance.Controller.AnimateController.GetTweenWidget(BattleManager.Instance.Controller.AnimateController.TweenDrawCardReturn);
                          
						DOTweenPosition _curTween = _retrunAni.MainTweenWidget as DOTweenPosition;
                        
						BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
						{
							BattleManager.Instance.Controller.AnimateController.DrawCardReturnToHand(cardVal);
						}, _curTween.Duration));
					}
                    // The final refresh step is enqueued from a main-thread callback, after the
                    // loop has already queued all the per-card steps. It updates costs and the
                    // hand panel and then fires the guide trigger for a finished draw.
                    Loom.QueueOnMainThread(()=> {
						BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(
						new FunctionQueueble(() =>
						{
							var _pokeAliveIdList = BattleUtil.Instance.GetAllPorAreaPokeInfo(true);
							for (int i = 0; i < _pokeAliveIdList.Count; i++)
							{
								BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.UpdateCardsFeiCost(_pokeAliveIdList[i]);
							}
							if (BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel != null) //再多判断一次
							{
								BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.UpdatePanel(BattleManager.Instance.CurBattleInfo.PlayerInfoSelf);
							}
							GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kDrawCardReady);
						}, 0f));

					});
				}, 0.05f));	//时间间隔到了
                                                        
				// A tip is shown when the draw was cut short by the hand limit of 6. A hand of 6
				// or more always triggers it. A hand of 4 with original_draw_num 3 leaves room for
				// 6 − 4 = 2 cards, and since 2 < 3 the tip is queued.
				if (LogDrawCard.player_id == BattleManager.Instance.BattlePlayer)
				{
					int _curHardHand = BattleManager.Instance.TotalHardCardNumBeforeDraw;		//当前抽牌之前的牌数量，借用这个变量存储
					if (LogDrawCard.HasCard_list)
					{
						int _originalNum = (int)LogDrawCard.original_draw_num;
						if (_curHardHand >= 6)
						{
							BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
							{
								Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_card_get_false_desc"));
							}, 0.1f));
						}
						else
						{
							int _shouldRealNum = 6 - _curHardHand;
							if (_shouldRealNum < _originalNum)
							{
								BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
								{
									Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_card_get_false_desc"));
								}, 0.1f));
							}
						}
					}
					else
					{
						if (_curHardHand >= 6)
						{
							BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
							{
								Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_card_get_false_desc"));
							}, 0.1f));
						}
					}
				}

			}
			EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_draw_card>(null, LogDrawCard);
		}
		#endregion
		#region 增益和DeBuff LogBuffAffect
		if (LogBuffAffect != null)
		{

		}
		#endregion
		#region 弃牌表现
		// The discard is animated at once, not wrapped in a step. A local discard is animated only
		// when the card with that CardID is found in the hand. An enemy discard is built from the
		// channel info alone.
		if (LogDisCard != null)
		{
			int _disPlayer = (int)LogDisCard.player_id;
			BattleCardInfo _curCardInfo = new BattleCardInfo(LogDisCard.channel);
            //识别卡片和门派ID
			if (_disPlayer == BattleManager.Instance.BattlePlayer)
			{
				BattleCard3D _curCard3d = BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.GetHandCardByCardID(_curCardInfo.CardID);
                if (_curCard3d != null)
                {
                    BattleManager.Instance.Controller.AnimateController.BattleSelfDiscard(_curCard3d);
                }
			}
			else
			{
				BattleManager.Instance.Controller.AnimateController.BattleEneryDisCard(_curCardInfo);
			}
			EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_discard_card>(null, LogDisCard);
		}
		#endregion
        #region 冰冻LogDrill
        // Each status log here (chill, delay, withered, lost, purify, dispel) shows a behaviour
        // effect on target_id with a zero-delay step. While a card use is open, the step joins
        // that sequence, so the effect plays among the hits; otherwise it goes straight to the
        // queue.
        if (LogChill != null)
        {
            int _id = (int)LogChill.target_id;
            if (BattleManager.Instance.CacheUseActionSequeue != null)
            {
                BattleManager.Instance.CacheUseActionSequeue.AddSequeue(new FunctionQueueble(() =>
                {
                    BattleManager.Instance.Controller.EffectController.ShowBeahvEft(GameConst.BattleBehaTag.kDrill, _id);
                }, 0f));
            }
            else
            {
                BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
                {
                    BattleManager.Instance.Controller.EffectController.ShowBeahvEft(GameConst.BattleBehaTag.kDrill, _id);
                }, 0f));
            }       
            EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_chill>(null, LogChill);
        }
        #endregion
        #region 延迟LogDelay
        // Uses the same routing as the chill region, with the kDelay tag.
        if (LogDelay != null)
        {
            int _id = (int)LogDelay.target_id;
            if (BattleManager.Instance.CacheUseActionSequeue != null)
            {
                BattleManager.Instance.CacheUseActionSequeue.AddSequeue(new FunctionQueueble(() =>
                {
                    BattleManager.Instance.Controller.EffectController.ShowBeahvEft(GameConst.BattleBehaTag.kDelay, _id);
                }, 0f));
            }
            else
            {
                BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
                {
                    BattleManager.Instance.Controller.EffectController.ShowBeahvEft(GameConst.BattleBehaTag.kDelay, _id);
                }, 0f));
            }      
            EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_delay>(null, LogDelay);
        }
        #endregion
        #region 枯萎LogWithered
        // Uses the same routing as the chill region, with the kWithered tag.
        if (LogWithered != null)
        {
            int _id = (int)LogWithered.target_id;
            if (BattleManager.Instance.CacheUseActionSequeue != null)
            {
                BattleManager.Instance.CacheUseActionSequeue.AddSequeue(new FunctionQueueble(() =>
                {
                    BattleManager.Instance.Controller.EffectController.ShowBeahvEft(GameConst.BattleBehaTag.kWithered, _id);
                }, 0f));
            }
            else
            {
                BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
                {
                    BattleManager.Instance.Controller.EffectController.ShowBeahvEft(GameConst.BattleBehaTag.kWithered, _id);
                }, 0f));
            }      
            EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_withered>(null, LogWithered);
        }
        #endregion
        #region 失效LogLost
        // Uses the same routing as the chill region, with the kLost tag.
        if (LogLost != null)
        {
            int _id = (int)LogLost.target_id;
            if (BattleManager.Instance.CacheUseActionSequeue != null)
            {
                BattleManager.Instance.CacheUseActionSequeue.AddSequeue(new FunctionQueueble(() =>
                {
                    BattleManager.Instance.Controller.EffectController.ShowBeahvEft(GameConst.BattleBehaTag.kLost, _id);
                }, 0f));
            }
            else
            {
                BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
                {
                    BattleManager.Instance.Controller.EffectController.ShowBeahvEft(GameConst.BattleBehaTag.kLost, _id);
                }, 0f));
            }      
            EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_lost>(null, LogLost);
        }
        #endregion
        #region 被净化LogPurify
        // Uses the same routing as the chill region, with the kPurify tag.
        if (LogPurify != null)
        {
            int _id = (int)LogPurify.target_id;
            if (BattleManager.Instance.CacheUseActionSequeue != null)
            {
                BattleManager.Instance.CacheUseActionSequeue.AddSequeue(new FunctionQueueble(() =>
                {
                    BattleManager.Instance.Controller.EffectController.ShowBeahvEft(GameConst.BattleBehaTag.kPurify, _id);
                }, 0f));
            }
            else
            {
                BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
                {
                    BattleManager.Instance.Controller.EffectController.ShowBeahvEft(GameConst.BattleBehaTag.kPurify, _id);
                }, 0f));
            }      
            EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_purify>(null, LogPurify);
        }
        #endregion
        #region 被驱散LogDispel
        // Uses the same routing as the chill region, with the kDispel tag.
        if (LogDispel != null)
        {
            int _id = (int)LogDispel.target_id;
            if (BattleManager.Instance.CacheUseActionSequeue != null)
            {
                BattleManager.Instance.CacheUseActionSequeue.AddSequeue(new FunctionQueueble(() =>
                {
                    BattleManager.Instance.Controller.EffectController.ShowBeahvEft(GameConst.BattleBehaTag.kDispel, _id);
                }, 0f));
            }
            else
            {
                BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
                {
                    BattleManager.Instance.Controller.EffectController.ShowBeahvEft(GameConst.BattleBehaTag.kDispel, _id);
                }, 0f));
            }      
            EventDispatcher.Instance.DispatchEvent<Protocol.s2c.gameplay_log_dispel>(null, LogDispel);
        }
        #endregion  

        // This line is reached only after every region has run, so an exception thrown earlier in
        // Play leaves IsDone false.
        _isDone = true;
	}

	/// <summary>
	/// Returns true from the moment Play starts and stays true afterwards.
	/// </summary>
	public bool IsPlaying()
	{
		return _isPlaying;
	}

	/// <summary>
	/// Returns true once Play has run to its end; it is false before that.
	/// </summary>
	public bool IsDone()
	{
		return _isDone;
	}

	/// <summary>
	/// Always returns false, whatever value is passed to SetBlockQueue.
	/// </summary>
	public bool IsBlockQueue()
	{
		return false;
	}

	/// <summary>
	/// The value passed in is ignored.
	/// </summary>
	public void SetBlockQueue(bool value)
	{
	}

	/// <summary>
	/// Does nothing when the item is taken from the queue, so all of the item's work happens in
	/// Play.
	/// </summary>
	public void OnDequeue()
	{
		
	}
}
