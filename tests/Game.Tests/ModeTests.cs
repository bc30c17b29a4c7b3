using System;
using System.Collections.Generic;
using SprotoType;
using UnityEngine;
using Xunit;
using Base = SprotoType.s2c.system_notify_player_base_info.request;

public class ModeTests : ConnectedGame
{
	// The managers of the modes, as Kernel joins them, besides those of ConnectedGame.
	public ModeTests()
	{
		SceneManager.Instance.Init();
		AudioManager.Instance.Init();
		BattleManager.Instance.Init();
		SingModeManager.Ins.Init();
		ExploreManager.Instance.Init();
		PockmonManager.Ins.Init();
		RankingManager.Instance.Init();
	}

	// The adventure and the team a test leaves are the game's for the rest of the run: cleared
	// as the adventure's last screen clears them.
	public override void Dispose()
	{
		ExploreModel.Instance.ClearData();
		ExploreTeamModel.Instance.ClearData();
		base.Dispose();
	}

	private static void Enter(string scene)
	{
		SceneManager.Instance.LoadSceneAsync(scene);
		RunUntil(() => Loaded(scene));
	}

	// The scene's root of this test (not one an earlier test loaded) is up and no load runs.
	private static bool Loaded(string scene)
	{
		return SceneManager.Instance.GetSceneRootGO(scene) != null && SceneManager.Instance.LoadingScene == "None";
	}

	// Creatures 101, 102 and 103; level 101001 of league 101 cleared once; the lists the server
	// always sends, empty.
	protected override void FillPlayer(Base.player_base_info player)
	{
		foreach (long tag in new long[] { 101, 102, 103 })
			player.pokemon_list.Add(new Base.pokemon_info { pokemon_tag = tag, pokemon_level = 1, pokemon_equipment = new List<Base.equipment_info>(), skill_info = new List<Base.pokemon_skill_info>() });
		player.mission_recode = new List<Base.mission_recode_info> { new Base.mission_recode_info { level_tag = 101001, complete_rank = 1 } };
		player.mission_legue_info = new List<long> { 101 };
		foreach (var list in typeof(Base.player_base_info).GetProperties())
			if (list.PropertyType.IsGenericType && list.GetValue(player) == null)
				list.SetValue(player, Activator.CreateInstance(list.PropertyType));
	}

	// Level 101001 of the first gym, cleared once: the button of its clear reward claims it and
	// goes once the server grants it; starting the level sends the level with the team the
	// player confirms.
	[Fact]
	public void SinglePlayerRewardIsClaimedAndTheLevelStartsWithTheTeam()
	{
		Enter("MainScene");
		SigChildPanelNew gym = UIManager.Instance.ShowUI<SigPanelNew>(true).CurSigChildPanel;
		gym.Show(true, 101, 10101);
		SigDesItem clear = gym.StarDesLayout.GetComponentsInChildren<SigDesItem>()[0];
		clear.BtnGet.onClick.Invoke();
		var (_, session, claim) = peer.Read();
		Assert.Equal(101001, Assert.IsType<c2s.mission_earn_mission_clear_reward.request>(claim).level);
		peer.Reply(session, new c2s.mission_earn_mission_clear_reward.response { result = true });
		RunUntil(() => !clear.BtnGet.gameObject.activeSelf);
		Assert.True(clear.BtnFinish.gameObject.activeSelf);

		gym.BtnStartSolo.onClick.Invoke();
		var team = UnityEngine.Object.FindObjectOfType<ExploreConfirmPanel>();
		foreach (ExploreSelectTeamItem creature in team.SelectPokemonTrans.GetComponentsInChildren<ExploreSelectTeamItem>())
			creature.SelectedBtn.onClick.Invoke();
		team.ConfirmBtn.onClick.Invoke();
		var start = Assert.IsType<c2s.mission_start_solo_game.request>(peer.Read().request);
		Assert.Equal(101001, start.level);
		Assert.Equal(new long[] { 101, 102, 103 }, start.pokemon_list);
	}

	// A player who owns only two creatures puts both on the team: the team can be confirmed.
	[Fact]
	public void ATeamOfAllOfASmallRosterCanBeConfirmed()
	{
		var player = EmptyPlayer();
		FillPlayer(player);
		player.pokemon_list.RemoveAt(2);
		PushPlayer(peer, player);
		Enter("MainScene");
		SigChildPanelNew gym = UIManager.Instance.ShowUI<SigPanelNew>(true).CurSigChildPanel;
		gym.Show(true, 101, 10101);
		gym.BtnStartSolo.onClick.Invoke();
		var team = UnityEngine.Object.FindObjectOfType<ExploreConfirmPanel>();
		foreach (ExploreSelectTeamItem creature in team.SelectPokemonTrans.GetComponentsInChildren<ExploreSelectTeamItem>())
			creature.SelectedBtn.onClick.Invoke();
		Assert.True(team.ConfirmBtn.interactable);
	}

	// Beginner level 1, cleared with two stars and its clear reward not claimed: its rows show the
	// button that claims the reward.
	[Fact]
	public void BeginnerLevelClearedWithTwoStarsShowsItsClearReward()
	{
		Base.player_base_info player = EmptyPlayer();
		player.player_id = 7;
		FillPlayer(player);
		player.beginner_level_recode.Add(new Base.beginner_recode_info { beginner_tag = 1, complete_rank = 2 });
		PushPlayer(peer, player);
		Enter("MainScene");
		SigChildPanelNew gym = UIManager.Instance.ShowUI<SigPanelNew>(true).CurSigChildPanel;
		gym.Show(true, 101, -1);
		SigDesItem clear = gym.StarDesLayout.GetComponentsInChildren<SigDesItem>()[0];
		Assert.True(clear.BtnGet.gameObject.activeSelf);
		Assert.False(clear.BtnScan.gameObject.activeSelf);
	}

	// A beginner level with no record yet, started: once the server agrees, the battle is set up
	// as the beginner gym's and the tip that waits on the reply goes.
	[Fact]
	public void BeginnerLevelWithNoRecordStartsOnTheServersAgreement()
	{
		Enter("MainScene");
		SigChildPanelNew gym = UIManager.Instance.ShowUI<SigPanelNew>(true).CurSigChildPanel;
		gym.Show(true, 101, -1);
		gym.BtnStartSolo.onClick.Invoke();
		var (_, session, start) = peer.Read();
		Assert.IsType<c2s.beginner_start_solo_game.request>(start);
		peer.Reply(session, new c2s.beginner_start_solo_game.response { result = true });
		RunUntil(() => !UIManager.Instance.GlobalCanvas.Root.GetComponentInChildren<LoadingTipAnimPanel>(true).IsShowing);
		Assert.Equal(-1, SingModeManager.Ins.BattleBadgesTag);
	}

	// An adventure started from its level panel with the stored team: its reply sets up the map
	// of three matches and loads the map's scene. A PvP battle of it (the map's search marked the
	// run PvP), once over, goes back to the map (not the main scene) as one match more, which the
	// map's panel counts.
	[Fact]
	public void AdventureStartsFromItsReplyAndItsBattleGoesBackToTheMap()
	{
		StartAdventure(1);
		Singleton<SiginResetManager>.Instance.SaveAdventureGameModePvP(1, true);

		FightBattle();
		RunUntil(() => USingleton<ExploreMapController>.Instance?.BasePanel.ExploreMatchText.text == "1/3");
		Assert.True(ExploreModel.Instance.IsBackFromBattle);
	}

	// The battle of an event on the map (event 101, of the battle event's tag 2) is no match of
	// the run: back on the map, the event shows its battle-end dialog and the count stays 0.
	[Fact]
	public void EventBattleGoesBackToItsDialogAndIsNoMatch()
	{
		StartAdventure(2);
		ExploreModel.Instance.LastEventID = 101;

		FightBattle();
		RunUntil(() => UnityEngine.Object.FindObjectOfType<ExploreRewardEventPanel>()?.IsShowing == true);
		Assert.Equal(0, ExploreModel.Instance.MatchCount);
	}

	// A run resumed at login (map 1, three matches): the PvP search of its map is confirmed on the
	// ranked confirm screen, and entering shows the ranked loading screen for the ranked startup
	// that follows; back on the map after that battle, the next search is confirmed as well.
	[Fact]
	public void ResumedRunsPvPSearchesAreConfirmedAndTheirBattleStarts()
	{
		ResumeRun(player => { player.player_id = 7; player.adventure_random_reward = 3; });

		UIManager.Instance.ShowUI<ExplorePVPBanner>(true).CloseBtn.onClick.Invoke();
		ConfirmedMatch().EnterToBattleBtn.onClick.Invoke();
		peer.Reply(Next<Protocol.c2s.matchmaking_normal_confim_agree>(), new c2s.matchmaking_normal_confim_agree.response { result = true });
		peer.Push<Protocol.s2c.gameplay_startup>(BattleTests.StartBattle(1, 7));
		RunUntil(() => BattleManager.Instance.Controller != null);
		Assert.True(UIManager.Instance.GlobalCanvas.GetComponentInChildren<RankingLoadingPanel>(true).IsShowing);

		BattleManager.Instance.Controller.ExitGame(1, true);
		ConfirmedMatch();
	}

	// The player logs in with a run of map 1 in progress (its other values set by run): the map loads.
	private void ResumeRun(Action<Base.player_base_info> run)
	{
		var player = EmptyPlayer();
		FillPlayer(player);
		player.adventure_map_tag = 1;
		player.adventure_map_id = 1;
		run(player);
		PushPlayer(peer, player);
		Kernel.Instance.EnterGameScene(false);
		RunUntil(() => USingleton<ExploreMapController>.Instance != null && SceneManager.Instance.LoadingScene == "None");
	}

	// The map's search answered, then the server's call to confirm the match: the confirm screen.
	private RankingSuccessPanel ConfirmedMatch()
	{
		peer.Reply(Next<Protocol.c2s.adventure_begin_match>(), new c2s.adventure_begin_match.response { result = true });
		peer.Push<Protocol.s2c.matchmaking_normal_require_confirm_match>(new s2c.matchmaking_normal_require_confirm_match.request { timeout = 12 });
		RunUntil(() => UnityEngine.Object.FindObjectOfType<RankingSuccessPanel>()?.IsShowing == true);
		return UnityEngine.Object.FindObjectOfType<RankingSuccessPanel>();
	}

	// The session of the game's next request of protocol T (the others it sends meanwhile go unanswered).
	private long Next<T>()
	{
		while (true)
		{
			RunUntil(() => peer.HasRequest);
			var (tag, session, _) = peer.Read();
			if (tag == Protocol.Instance.Protocol[typeof(T)]) return session;
		}
	}

	// The main screen's adventure button opens the level select; its level's detail panel starts
	// the run with the stored team, and the start reply (three matches, two power rewards, 10
	// power a bar) loads the map with them.
	[Fact]
	public void MainButtonStartsARunThroughTheLevelSelect()
	{
		Enter("MainScene");
		Singleton<SiginResetManager>.Instance.SaveAdventureTeamData(new List<int> { 101, 102, 103 });
		UnityEngine.Object.FindObjectOfType<MainScenePanel>().BtnEnterTestGameScene.onClick.Invoke();
		RunUntil(() => UnityEngine.Object.FindObjectOfType<ExploreLevelSelectPanel>()?.IsShowing == true);
		UnityEngine.Object.FindObjectOfType<ExploreLevelSelectPanel>().LevelConfigs[0].levelBtn.onClick.Invoke();
		UnityEngine.Object.FindObjectOfType<ExploreLevelDetailPanel>().ExploreSureBtn.onClick.Invoke();
		LoadMap(1);

		Assert.Equal(10, ExploreModel.Instance.MaxPower);
		RunUntil(() => USingleton<ExploreMapController>.Instance.BasePanel.PowerItems.Count == 2);
	}

	// An event's reward of a power bar: its light flies to the first power item, which is
	// checked once it lands.
	[Fact]
	public void PowerRewardLightsItsItem()
	{
		StartAdventure(1);
		var panel = USingleton<ExploreMapController>.Instance.BasePanel;
		RunUntil(() => panel.PowerItems.Count == 2);
		USingleton<ExploreMapController>.Instance.CurEventTrigger = UnityEngine.Object.FindObjectOfType<ExploreEventTrigger>();
		var reward = new s2c.adventure_notify_event_reward.request { event_id = 101, event_reward = new s2c.adventure_notify_event_reward.request.event_reward_info { reward_power = 10 } };
		peer.Push<Protocol.s2c.adventure_notify_event_reward>(reward);

		RunUntil(() => panel.PowerItems[0].IsChecked);
		Assert.False(panel.PowerItems[1].IsChecked);
	}

	// Two event rewards of half a bar each: together they make a bar, and the first power item
	// is checked.
	[Fact]
	public void HalfBarRewardsAddUpToABar()
	{
		StartAdventure(1);
		var panel = USingleton<ExploreMapController>.Instance.BasePanel;
		RunUntil(() => panel.PowerItems.Count == 2);
		var trigger = UnityEngine.Object.FindObjectOfType<ExploreEventTrigger>();
		USingleton<ExploreMapController>.Instance.CurEventTrigger = trigger;
		var reward = new s2c.adventure_notify_event_reward.request { event_id = 101, event_reward = new s2c.adventure_notify_event_reward.request.event_reward_info { reward_power = 5 } };
		peer.Push<Protocol.s2c.adventure_notify_event_reward>(reward);
		RunUntil(() => USingleton<ExploreMapController>.Instance.CurEventTrigger == null);
		USingleton<ExploreMapController>.Instance.CurEventTrigger = trigger;
		peer.Push<Protocol.s2c.adventure_notify_event_reward>(reward);

		RunUntil(() => panel.PowerItems[0].IsChecked);
		Assert.False(panel.PowerItems[1].IsChecked);
	}

	// A run resumed at login holds no max power and no power rewards: its event's power reward is
	// no bar, and the event is marked done on the map.
	[Fact]
	public void ResumedRunsPowerEventIsMarkedDone()
	{
		ResumeRun(player => player.adventure_event_list = new List<Base.adventure_event_info> { new Base.adventure_event_info { event_tag = 1, event_id = 101, event_position = "1", event_patrol = "" } });
		var trigger = UnityEngine.Object.FindObjectOfType<ExploreEventTrigger>();
		USingleton<ExploreMapController>.Instance.CurEventTrigger = trigger;
		var reward = new s2c.adventure_notify_event_reward.request { event_id = 101, event_reward = new s2c.adventure_notify_event_reward.request.event_reward_info { reward_power = 10 } };
		peer.Push<Protocol.s2c.adventure_notify_event_reward>(reward);

		RunUntil(() => !trigger.GetComponent<BoxCollider>().enabled);
		Assert.Equal(0, ExploreModel.Instance.CurBuffRewardCount);
	}

	// A run resumed with its three matches played ends at once; the reply ranks it 1 with a
	// reward for ranks 0 and 1: the finish panel's button opens the star reward cards, those of
	// ranks 0 and 1 hold the reply's items and turn when tapped, the one of rank 2 stays locked.
	[Fact]
	public void FinishedRunsStarRewardShowsTheRepliesItems()
	{
		ResumeRun(player => { player.adventure_random_reward = 3; player.adventure_current_random_reward = 3; });
		var done = new c2s.adventure_complete_game.response { result = true, rank = 1, update_status = new c2s.adventure_complete_game.response.complete_status_info() };
		done.finial_reward = new List<c2s.adventure_complete_game.response.complete_reward_info> { new c2s.adventure_complete_game.response.complete_reward_info { item_tag = 3, item_count = 5, rank = 1 }, new c2s.adventure_complete_game.response.complete_reward_info { item_tag = 1, item_count = 100, rank = 0 } };
		peer.Reply(Next<Protocol.c2s.adventure_complete_game>(), done);
		RunUntil(() => UnityEngine.Object.FindObjectOfType<ExploreFinishPanel>()?.IsShowing == true);

		UnityEngine.Object.FindObjectOfType<ExploreFinishPanel>().FinishBtn.onClick.Invoke();
		ExploreStarRewardItem[] cards = UnityEngine.Object.FindObjectOfType<ExploreStarRewardPanel>().starItems;
		Assert.Equal("x100", cards[0].RewardSubContainer.GetComponentInChildren<ExploreStarRewardSubItem>(true).StarSubItemText.text);
		Assert.Equal("x5", cards[1].RewardSubContainer.GetComponentInChildren<ExploreStarRewardSubItem>(true).StarSubItemText.text);
		Assert.True(cards[2].IsLocked);
		cards[1].GetRewardBtn.onClick.Invoke();
		RunUntil(() => cards[1].IsOpened);
	}

	private void StartAdventure(long eventTag)
	{
		Enter("MainScene");
		Singleton<SiginResetManager>.Instance.SaveAdventureTeamData(new List<int> { 101, 102, 103 });
		UIManager.Instance.ShowUI<ExploreLevelDetailPanel>(true).ExploreSureBtn.onClick.Invoke();
		LoadMap(eventTag);
	}

	// The start request answered: map 1 of three matches, two power rewards at 10 power a bar,
	// its event of this tag.
	private void LoadMap(long eventTag)
	{
		var (tag, session, _) = peer.Read();
		Assert.Equal(Protocol.Instance.Protocol[typeof(Protocol.c2s.adventure_start_game)], tag);
		var map = new c2s.adventure_start_game.response { result = true, map_tag = 1, map_id = 1, random_reward_num = 3, max_strength = 10, adventure_max_power = 10 };
		map.power_reward_list = new List<c2s.adventure_start_game.response.power_reward> { new c2s.adventure_start_game.response.power_reward { reward_id = 1, reward_tag = 1 }, new c2s.adventure_start_game.response.power_reward { reward_id = 2, reward_tag = 1 } };
		map.adventure_event_list = new List<c2s.adventure_start_game.response.event_info> { new c2s.adventure_start_game.response.event_info { event_tag = eventTag, event_id = 101, event_position = "1", event_patrol = "", event_type = 1 } };
		peer.Reply(session, map);
		RunUntil(() => USingleton<ExploreMapController>.Instance != null && SceneManager.Instance.LoadingScene == "None");
	}

	// A battle the server starts on the map, won.
	private void FightBattle()
	{
		peer.Push<Protocol.s2c.gameplay_startup>(BattleTests.StartBattle(1, 7));
		RunUntil(() => BattleManager.Instance.Controller != null);
		BattleManager.Instance.Controller.ExitGame(1, true);
	}

	// The shell game's first level, entered from its map: the battle plays its rounds to the win
	// (its enemies fall to any hit of the player), which pays the level's gold and diamonds once
	// and opens the next level.
	[Fact]
	public void ShellLevelWonPaysItsRewardOnce()
	{
		Sh_CompletePanel result = PlayShellLevel(1).CompletePanel.GetComponent<Sh_CompletePanel>();
		for (int second = 0; second < 600; second++) // rounds of 30 s, and as long again after the win
			StandInEngine.RunFrame(1f);

		Assert.True(result.WinGO.activeSelf);
		Assert.Equal(200, Sh_Mg.Ins.GoldNum);
		Assert.Equal(20, Sh_Mg.Ins.DiamondNum);
		Assert.Equal(2, Sh_Mg.Ins.CurCanPlayLvID);
	}

	// The shell game's level of this ID, entered from its map: the battle it opens.
	private static Sh_BattleCtr PlayShellLevel(int lvID)
	{
		Enter("ShellScene");
		Sh_LvItem[] levels = Sh_Mg.Ins.CurSheScCtr.MapLayoutTrans.GetComponentsInChildren<Sh_LvItem>();
		Array.Find(levels, level => level.CurLvID == lvID).BtnItem.onClick.Invoke();
		RunUntil(() => Loaded("ShellBattleScene"));
		return Sh_Mg.Ins.CurBatlCtr;
	}

	// Level 1 picked again once level 2 is open, with ten armor items: the battle is level 1's,
	// and the armor lowers this battle's enemies alone (5 to 3), not the level's table.
	[Fact]
	public void ALowerShellLevelIsReplayedWithItsOwnEnemies()
	{
		Sh_Mg.Ins.CurCanPlayLvID = 2;
		Sh_Mg.Ins.ItemArmorNum = 10;
		Sh_BattleCtr battle = PlayShellLevel(1);

		Assert.Equal(1, battle.CurSltData.LvID);
		Assert.Equal(3, battle.CurSltData.EneryDatas[0].MaxDmg);
		Assert.Equal(5, battle.CurConfig.GetDataByLvID(1).EneryDatas[0].MaxDmg);
	}

	// The last enemy falls between two rounds: the battle is won on that frame, before the next
	// round.
	[Fact]
	public void AShellBattleIsWonAsItsLastEnemyFalls()
	{
		Sh_BattleCtr battle = PlayShellLevel(1);
		foreach (Sh_chara enemy in battle.CurEnemys)
			enemy.GetDmg(100);
		StandInEngine.RunFrame();

		Assert.True(battle.CompletePanel.activeSelf);
		Assert.True(battle.CompletePanel.GetComponent<Sh_CompletePanel>().WinGO.activeSelf);
	}
}
