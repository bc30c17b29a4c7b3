using System;
using System.Collections.Generic;
using System.IO;
using SprotoType;
using UnityEngine;
using Xunit;
using Startup = SprotoType.s2c.gameplay_startup.request;

public class BattleTests : ConnectedGame
{
	// The battle's managers, as Kernel.Init joins them; the player the server pushes is player 1.
	protected override void InitMore()
	{
		SceneManager.Instance.Init();
		AudioManager.Instance.Init();
		BattleManager.Instance.Init();
		BattleManager.Instance.SetActionDmgSeq(null); // a turn begun in a test leaves its status sequence, which the next draw would play
		BattleRecordMgr.Instance.Init();
		BattleRecordMgr.Instance.IsStillInGamePlay = false; // the managers outlive a test: a fresh game has watched no replay
		RankingManager.Instance.Init();
		FBSdkHelper.Ins.InitFB(null);
	}

	protected override void FillPlayer(s2c.system_notify_player_base_info.request.player_base_info player)
	{
		player.player_id = 1;
	}

	public override void Dispose()
	{
		// The battle scene a startup loads: its load is asked for on the main-thread queue (Loom), which
		// outlives the engine's reset, so one frame lets it start before the wait for it to end.
		StandInEngine.RunFrame();
		RunUntil(() => SceneManager.Instance.LoadingScene == "None");
		base.Dispose();
	}

	// The server starts a battle of the mode between player self (1 unless named) and player 2.
	internal static Startup StartBattle(long mode, long self = 1)
	{
		var startup = new Startup { game_mode = mode, in_battle = true };
		startup.profile_list = new List<s2c.gameplay_player_profile>();
		startup.addtion_info = new List<Startup.startup_addtion_info>();
		foreach (long id in new long[] { self, 2 })
		{
			startup.profile_list.Add(new s2c.gameplay_player_profile { player_id = id, hand = new List<s2c.gameplay_card_profile>(), ex_card = new List<s2c.gameplay_card_profile>() });
			startup.addtion_info.Add(new Startup.startup_addtion_info { player_id = id, player_name = "p" + id, guild_name = "", pokemon_list = new List<Startup.addtion_pokemon_info>() });
		}
		return startup;
	}

	// The battle scene's controller plays the next server message only once the animations the
	// last one queued have ended. Like the game's messages, these steps never block and queue an
	// animation when they play (the start-of-battle steps, which need a startup, are dropped).
	[Fact]
	public void EachBattleMessagePlaysOnceTheAnimationsOfTheLastHaveEnded()
	{
		var scene = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("BattleSceneController")).GetComponent<BattleSceneController>();
		scene.AnimateController.GetAnimQueueLooper().ResetLooper();
		var playedAt = new List<float>();
		for (int i = 0; i < 2; i++)
		{
			var message = new FunctionQueueble(() =>
			{
				playedAt.Add(Time.time);
				scene.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() => { }, 0.5f), true);
			}, () => true);
			message.SetBlockQueue(false);
			scene.EnqueueMessageQueue(message);
		}
		RunUntil(() => playedAt.Count == 2);

		Assert.True(playedAt[1] - playedAt[0] >= 0.5f);
	}

	// Each battle counts the creatures left on either side once (its end waits for the loser's
	// count to reach 0, as SpringItem counts the deaths); the next battle counts its own.
	[Fact]
	public void ASecondBattleCountsItsOwnCreatures()
	{
		for (int battle = 0; battle < 2; battle++)
		{
			BattleInfo last = BattleManager.Instance.CurBattleInfo;
			peer.Push<Protocol.s2c.gameplay_startup>(StartBattle(4));
			RunUntil(() => BattleManager.Instance.CurBattleInfo != last);
			BattleManager.Instance.CurBattleInfo.AreaInfoSelf.UpdateArea(Area(1));
			BattleManager.Instance.CurBattleInfo.AreaInfoEnermy.UpdateArea(Area(2));
			BattleManager.Instance.CacuAlivePokeNum();

			Assert.Equal(1, BattleManager.Instance.EneryAlivePokeNum);
			BattleManager.Instance.EneryAlivePokeNum--; // the enemy's creature dies: a win
		}
	}

	// One live creature of the player on the field.
	private static s2c.gamplay_update_process_area.request.process_area_info Area(long player)
	{
		var creature = new s2c.gameplay_pokemon_profile { pokemon_id = player * 10, death = false };
		return new s2c.gamplay_update_process_area.request.process_area_info { player_id = player, pokemon_list = new List<s2c.gameplay_pokemon_profile> { creature } };
	}

	// A ranked match was accepted: its loading panel shows the two sides, and once the entrance
	// animation has played and the server says both sides stand by, it fills its bar and closes.
	[Fact]
	public void RankedLoadingEndsWhenBothSidesStandBy()
	{
		RankingLoadingPanel panel = UIManager.Instance.ShowUI<RankingLoadingPanel>(true);
		peer.Push<Protocol.s2c.gameplay_startup>(StartBattle(1));
		RunUntil(() => panel.PlayerEnemyName.text == "p2");
		Singleton<RankModel>.Instance.HasPlayedEnterAreaAnim = true;

		peer.Push<Protocol.s2c.gameplay_standby_complete>(new s2c.gameplay_standby_complete.request { player_list = new List<long> { 1, 2 } });
		RunUntil(() => !panel.IsShowing);

		Assert.True(Singleton<RankModel>.Instance.HasReachedToFinalProgress);
	}

	// A later ranked match whose opponent brings more creatures than the last one: each creature
	// shows on the card of its own place, the first on the first card.
	[Fact]
	public void ALaterRankedMatchShowsEachOpponentCreatureOnItsOwnCard()
	{
		RankingLoadingPanel panel = UIManager.Instance.ShowUI<RankingLoadingPanel>(true);
		foreach (long[] powers in new[] { new long[] { 10 }, new long[] { 20, 30 } })
		{
			Startup startup = StartBattle(1);
			foreach (long power in powers)
				startup.addtion_info[1].pokemon_list.Add(new Startup.addtion_pokemon_info { pokemon_tag = 101, pokemon_rank = 1, pokemon_power = power });
			peer.Push<Protocol.s2c.gameplay_startup>(startup);
			RunUntil(() => panel.playerEnemyCardItems.Count == powers.Length);
		}

		Assert.Equal("Power 20", panel.playerEnemyCardItems[0].PokePower.text);
	}

	// A battle's log as the server sends it, from the startup to the result: the creature of
	// player 2 dies, player 1 wins, and the result screen shows the win and the count-down.
	[Fact]
	public void BattleLogPlaysToTheResultScreen()
	{
		PlayBattle();

		BattleCompletePanel result = null;
		RunUntil(() => (result = ShownResult()) != null);
		Assert.True(result.ImageWin.activeSelf);
		Assert.Contains("5", result.TextTips.text);
	}

	// The result screen of the battle played now, once it shows.
	private static BattleCompletePanel ShownResult()
	{
		return Array.Find(BattleManager.Instance.Controller.BattleUIRoot.GetComponentsInChildren<BattleCompletePanel>(true), s => s.IsShowing);
	}

	// A turn that opens with a draw: the drawn card plays its way into the hand, the turn begins
	// (its playable mark shows), and the card dragged up out of the hand is played.
	[Fact]
	public void DrawnCardIsPlayedOnceTheTurnBegins()
	{
		BattleCard3D card = DrawCardAndBeginTurn(new List<long>());
		DragCard(card, new Vector2(0, 300));

		RunUntil(() => peer.HasRequest);
		Assert.Equal(Protocol.Instance.Protocol[typeof(Protocol.c2s.gameplay_use_card)], peer.Read().tag);
	}

	// The drawn card's skill hits one enemy (as most first skills do): dragged onto the enemy's
	// creature, which the finger ends over (its collider seen through the camera), it is played
	// on that creature.
	[Fact]
	public void CardThatNeedsATargetIsPlayedOnTheCreatureItIsDraggedOnto()
	{
		BattleCard3D card = DrawCardAndBeginTurn(new List<long> { 20 });
		Vector3 enemy = BattleManager.Instance.Controller.BattleArea.EnermySprings[0].CurSpringItem.transform.position;
		DragCard(card, (Vector2)Camera.main.WorldToScreenPoint(enemy) - (Vector2)card.transform.position);

		RunUntil(() => peer.HasRequest);
		Assert.Equal(new List<long> { 20 }, ((c2s.gameplay_use_card.request)peer.Read().request).target_list);
	}

	// A battle of one creature a side (player 1's creature 10, player 2's 20) whose turn opens with
	// the draw of card 501, of creature 10's first skill, playable on the targets given; the card
	// once its playable mark shows.
	private BattleCard3D DrawCardAndBeginTurn(List<long> targets)
	{
		Startup startup = StartBattle(4);
		startup.profile_list[0].ex_card.Add(Card(199, 102));
		foreach (var side in startup.addtion_info)
			side.pokemon_list.Add(new Startup.addtion_pokemon_info { pokemon_tag = 101, pokemon_rank = 1 });
		peer.Push<Protocol.s2c.gameplay_startup>(startup);
		RunUntil(() => peer.HasRequest);
		peer.Reply(peer.Read().session, new c2s.gameplay_standby.response { result = true });
		var self = Area(1);
		var enemy = Area(2);
		self.pokemon_list[0].pokemon_tag = enemy.pokemon_list[0].pokemon_tag = 101;
		self.pokemon_list[0].pokemon_skill = new List<s2c.gameplay_pokemon_skill_profile> {
			new s2c.gameplay_pokemon_skill_profile { pokemon_id = 10, skill_id = 101, skill_tag = 10101 }, new s2c.gameplay_pokemon_skill_profile { pokemon_id = 10, skill_id = 102, skill_tag = 10102 } };
		peer.Push<Protocol.s2c.gamplay_update_process_area>(new s2c.gamplay_update_process_area.request { process_area = new List<s2c.gamplay_update_process_area.request.process_area_info> { self, enemy } });
		peer.Push<Protocol.s2c.gameplay_log_draw_card>(new s2c.gameplay_log_draw_card.request { player_id = 1, card_list = new List<s2c.gameplay_card_profile> { Card(501, 101) } });
		var hand = new s2c.gameplay_player_profile { player_id = 1, hand = new List<s2c.gameplay_card_profile> { Card(501, 101) }, ex_card = new List<s2c.gameplay_card_profile> { Card(199, 102) }, enery = 3 };
		peer.Push<Protocol.s2c.gameplay_update_profile>(new s2c.gameplay_update_profile.request { profile = new List<s2c.gameplay_player_profile> { hand } });
		peer.Push<Protocol.s2c.gameplay_log_startround>(new s2c.gameplay_log_startround.request { player_id = 1, round_count = 1 });
		var play = new s2c.gameplay_avilable_action { action = 1, avilable_card = new List<long> { 501 }, avilable_target_for_card = new List<s2c.gameplay_avilable_action.target_for_card> {
			new s2c.gameplay_avilable_action.target_for_card { skill_tag = 10101, avilable_target = targets } } };
		peer.Push<Protocol.s2c.gameplay_enter_idle>(new s2c.gameplay_enter_idle.request { player_id = 1, timeout = 30, avilable_action = new List<s2c.gameplay_avilable_action> { play } });

		BattleCard3D card = null;
		RunUntil(() => (card = BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.GetHandCardByCardID(501)) != null && card.AcaliableEftGO.activeInHierarchy);
		return card;
	}

	// The player's finger drags the card by the given screen distance over 10 frames, holds it
	// there 10 frames and lifts.
	private static void DragCard(BattleCard3D card, Vector2 by)
	{
		var finger = UnityEngine.EventSystems.ExecuteEvents.BeginDrag(card.gameObject);
		for (int i = 0; i < 20; i++)
		{
			Vector2 step = i < 10 ? by / 10 : Vector2.zero;
			StandInEngine.SetPointer(finger.position + step, true);
			UnityEngine.EventSystems.ExecuteEvents.DragBy(finger, step);
			StandInEngine.RunFrame();
		}
		StandInEngine.SetPointer(finger.position, false);
		UnityEngine.EventSystems.ExecuteEvents.EndDrag(finger);
	}

	private static s2c.gameplay_card_profile Card(long id, long skill)
	{
		return new s2c.gameplay_card_profile { card_id = id, skill_id = skill };
	}

	// The server's side of a battle that player 1 wins in one round: the startup, then, once the
	// game stands by, both sides ready, one creature each, the round, the death of player 2's.
	private void PlayBattle(long mode = 4)
	{
		peer.Push<Protocol.s2c.gameplay_startup>(StartBattle(mode));
		RunUntil(() => peer.HasRequest);
		var (tag, session, _) = peer.Read();
		Assert.Equal(Protocol.Instance.Protocol[typeof(Protocol.c2s.gameplay_standby)], tag);
		peer.Reply(session, new c2s.gameplay_standby.response { result = true });
		peer.Push<Protocol.s2c.gameplay_standby_complete>(new s2c.gameplay_standby_complete.request { player_list = new List<long> { 1, 2 } });
		peer.Push<Protocol.s2c.gamplay_update_process_area>(new s2c.gamplay_update_process_area.request { process_area = new List<s2c.gamplay_update_process_area.request.process_area_info> { Area(1), Area(2) } });
		peer.Push<Protocol.s2c.gameplay_log_startround>(new s2c.gameplay_log_startround.request { player_id = 1, round_count = 1 });
		peer.Push<Protocol.s2c.gameplay_enter_idle>(new s2c.gameplay_enter_idle.request { player_id = 1, timeout = 30, reset_timer = true });
		peer.Push<Protocol.s2c.gameplay_log_pokemon_death>(new s2c.gameplay_log_pokemon_death.request { target_id = 20, source_id = 10 });
		peer.Push<Protocol.s2c.gameplay_game_complete>(new s2c.gameplay_game_complete.request { winner_list = new List<long> { 1 }, game_info = new s2c.gameplay_game_complete.request.game_complete_info { game_mode = mode } });
	}

	// A ranked battle recorded from its start (as a ranked match's acceptance starts the recording) is
	// saved to the record file; the replay screen lists it, and watching it plays the recorded
	// messages again, this time from the record, to the result screen, though no ranked loading
	// screen has shown (as after a restart).
	[Fact]
	public void RecordedRankedBattlePlaysAgainFromItsRecordToTheResult()
	{
		BattleRecordMgr.Instance.StartBattleRecord();
		PlayBattle(1);
		RunUntil(() => !BattleRecordMgr.Instance.IsRecording);
		BattleSceneController battle = BattleManager.Instance.Controller;

		CRecordPlayItem replay = UIManager.Instance.ShowUI<CRecordPlayPanel>(true).CacheCRecdItems[0];
		Assert.Equal("p2", replay.TextEneyName.text);
		replay.BtnWatch.onClick.Invoke();
		var (tag, session, _) = peer.Read();
		Assert.Equal(Protocol.Instance.Protocol[typeof(Protocol.c2s.system_notify_watch_playback)], tag);
		peer.Reply(session, new c2s.system_notify_watch_playback.response());
		RunUntil(() => peer.HasRequest);
		peer.Reply(peer.Read().session, new c2s.gameplay_standby.response { result = true });

		RunUntil(() => BattleManager.Instance.Controller != battle && ShownResult() != null);
		Assert.False(BattleRecordMgr.Instance.IsPlaying);
	}

	// Recordings saved on an earlier day at each second of the coming minute: a ranked battle
	// recorded now, at the same time of day, is saved beside them.
	[Fact]
	public void RankedBattleRecordedAtTheTimeOfAnEarlierRecordingIsSaved()
	{
		string dir = BattleRecordMgr.Instance.AssetCachesDir;
		Directory.CreateDirectory(dir);
		DateTime now = DateTime.Now;
		for (int s = 0; s < 60; s++)
		{
			DateTime t = now.AddSeconds(s);
			File.WriteAllText(Path.Combine(dir, string.Format("record_file_{0}_{1}_{2}.rd", t.Hour, t.Minute, t.Second)), "");
		}

		BattleRecordMgr.Instance.StartBattleRecord();
		PlayBattle(1);
		RunUntil(() => !BattleRecordMgr.Instance.IsRecording);

		Assert.Equal(61, Directory.GetFiles(dir, "*.rd").Length);
	}

	// A recording the replay screen has listed is its player's own: once another player has
	// logged in on the device, deleting all of theirs leaves it.
	[Fact]
	public void DeletingAllRecordingsKeepsThoseOfAnotherPlayer()
	{
		BattleRecordMgr.Instance.StartBattleRecord();
		PlayBattle(1);
		RunUntil(() => !BattleRecordMgr.Instance.IsRecording);
		string record = UIManager.Instance.ShowUI<CRecordPlayPanel>(true).CacheCRecdItems[0].CurRecoData.FilePath;

		var other = EmptyPlayer();
		other.player_id = 3;
		PushPlayer(peer, other);
		UIManager.Instance.ShowUI<CRecordPlayPanel>(true).BtnDelAllReco.onClick.Invoke();
		Assert.True(File.Exists(record));
	}

	// A ranked match found while the player waits: the confirm screen; entering the battle sends
	// the agreement and shows the loading screen, and the ranked startup that follows loads the
	// arena of the chapter the player chose (chapter 2: the cave).
	[Fact]
	public void ConfirmedRankedMatchLoadsTheArenaOfTheChosenChapter()
	{
		Util.SetInt("ranking_chapter_select", 2);
		UIManager.Instance.GlobalCanvas.InitRankingWaitingPanel();
		UIManager.Instance.GlobalCanvas.InitRankingSuccessPanel();
		UIManager.Instance.GlobalCanvas.WaitingPanel.Show(true);
		peer.Reply(peer.Read().session, new c2s.adventure_get_predict_match_time.response { result = true, predict_time = 30 });
		peer.Push<Protocol.s2c.matchmaking_normal_require_confirm_match>(new s2c.matchmaking_normal_require_confirm_match.request { timeout = 12 });
		var confirm = UIManager.Instance.GlobalCanvas.GetComponentInChildren<RankingSuccessPanel>(true);
		RunUntil(() => confirm.IsShowing);

		confirm.EnterToBattleBtn.onClick.Invoke();
		var (tag, session, _) = peer.Read();
		Assert.Equal(Protocol.Instance.Protocol[typeof(Protocol.c2s.matchmaking_normal_confim_agree)], tag);
		peer.Reply(session, new c2s.matchmaking_normal_confim_agree.response { result = true });
		Assert.True(UIManager.Instance.GlobalCanvas.GetComponentInChildren<RankingLoadingPanel>(true).IsShowing);
		peer.Push<Protocol.s2c.gameplay_startup>(StartBattle(1));

		RunUntil(() => SceneManager.Instance.LoadingScene == "BattleScene3DCave");
		Assert.True(RankingManager.Instance.RankingModeActive);
	}
}
