using System;
using System.Collections.Generic;
using System.Reflection;
using SprotoType;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Player = SprotoType.s2c.system_notify_player_base_info.request;

// The game as Main and Kernel.Init set it up: the Facebook SDK, Kernel's managers and its own push
// handlers, called as Init calls them (Init itself runs once a process, and ReconnectTests' is that
// once).
public abstract class KernelGame : ConnectedGame
{
	protected override void InitMore()
	{
		FBSdkHelper.Ins.InitFB(null);
		foreach (string step in new[] { "InitGameManagers", "InitEvent" })
			typeof(Kernel).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Kernel.Instance, null);
	}

	// A level-1 player as the server sends it at login, lists empty, guide done.
	protected static Player.player_base_info NewPlayer()
	{
		Player.player_base_info p = EmptyPlayer();
		p.player_id = 7;
		p.name = "seven";
		p.copper = 5000;
		p.guide_all_finished = true;
		p.equipment_box = new List<Player.equipment_info>();
		AddMainScreenLists(p);
		return p;
	}

	// The server pushes the player, its offers and its friends (none); the game then enters the
	// main scene (with the panels it makes a moment later).
	protected MainScenePanel EnterMainScene(Player.player_base_info player)
	{
		peer.Push<Protocol.s2c.system_notify_player_avilable_payment>(new s2c.system_notify_player_avilable_payment.request());
		var self = new s2c.relation_init_friend_info.request.relation_player_info { player_id = player.player_id, status = "online" };
		peer.Push<Protocol.s2c.relation_init_friend_info>(new s2c.relation_init_friend_info.request { player_info = self });
		PushPlayer(peer, player);
		bool loaded = false;
		SceneManager.Instance.LoadSceneAsync("MainScene", null, () => loaded = true);
		RunUntil(() => loaded);
		StandInEngine.RunFrame(0.5f);
		return InfoManager.Instance.CurMainScCtr.MainScenePanel;
	}

	// The first T on screen, once there is one.
	protected static T Shown<T>() where T : Component
	{
		T shown = null;
		RunUntil(() => (shown = UnityEngine.Object.FindObjectOfType<T>()) != null);
		return shown;
	}

	// Taps a button of the main screen: the panel it opens.
	protected static T Open<T>(Button button) where T : Component
	{
		button.onClick.Invoke();
		return Shown<T>();
	}
}

public class MetaTests : KernelGame
{
	// Level 2 (150 exp, 100 a level-1 needs, 300 level 2) and 60 achievement points: the
	// profile shows the level, the exp within it and the achievement level and points.
	[Fact]
	public void ProfileOpensWithTheLevelAndAchievementValues()
	{
		Player.player_base_info player = NewPlayer();
		player.game_exp = 150;
		player.task_achievement_score = 60;
		EnterMainScene(player);

		PlayerInfoPanel profile = Open<PlayerInfoPanel>(Shown<TopInfoBannerPanel>().BtnPlayerInfo);

		Assert.Equal("2", profile.TextLv.text);
		Assert.Equal("50/200", profile.TextExp.text);
		Assert.Equal("Achievement Lv.2", profile.TextAchiLv.text);
		Assert.Equal("60/100", profile.TextSliderValue.text);
	}

	// Two days signed in a row, the last yesterday: the seven days show their rewards, the third
	// is today's; signing in credits its 500 coins.
	[Fact]
	public void SignInShowsTheDaysAndCreditsTodaysReward()
	{
		Player.player_base_info player = NewPlayer();
		player.continue_sign_reward = 2;
		player.last_sign_time = Util.GetLoclUnixTimeStamp() - 86400;
		SignInPanelNew panel = Open<SignInPanelNew>(EnterMainScene(player).BtnSigin);

		Assert.Equal(new List<string> { "500", "20", "500", "20", "500", "20", "500" }, panel.AllSignInItems.ConvertAll(day => day.CommonRewardCount.text));
		Assert.Equal(new[] { true, true, false }, panel.AllSignInItems.GetRange(0, 3).ConvertAll(day => day.AlredaySign));
		Assert.True(panel.AllSignInItems[2].IsSelected);

		panel.SignInBtn.onClick.Invoke();
		var (tag, session, _) = peer.Read();
		Assert.Equal(Protocol.Instance.Protocol[typeof(Protocol.c2s.system_earn_sign_reward)], tag);
		peer.Reply(session, new c2s.system_earn_sign_reward.response { result = true });
		Shown<GeneralAwardPanel>();
		Assert.Equal(5500, InfoManager.Instance.CurPlayerInfo.Copper);
		Assert.False(panel.SignInBtn.interactable);
	}

	// A finished daily mission's reward is claimed from its row: the request names the mission,
	// and the reply's reward is shown and credited, the mission marked claimed.
	[Fact]
	public void ADailyMissionsRewardIsClaimedFromItsRow()
	{
		Player.player_base_info player = NewPlayer();
		player.game_exp = 100; // level 2, where daily missions open
		player.daily_mission_list.Add(new s2c.daily_mission_info { daily_mission_id = 5, daily_mission_tag = 1, progress = 1, total_progress = 1 });
		player.daily_mission_active_reward.Add(new Player.daily_active_reward_info { active_reward_id = 1, active = 50 });
		Open<DailyMissionPanel>(EnterMainScene(player).BtnTask);
		DailyMissionListItem row = Shown<DailyMissionListItem>();

		row.RewardButton.onClick.Invoke();
		var (_, session, request) = peer.Read();
		Assert.Equal(5, ((c2s.task_earn_daily_mission_reward.request)request).daily_mission_id);
		peer.Reply(session, new c2s.task_earn_daily_mission_reward.response { result = true, reward = new List<c2s.item_info> { new c2s.item_info { item_tag = 1, item_count = 300 } } });
		Shown<GeneralAwardPanel>();
		Assert.Equal(5300, InfoManager.Instance.CurPlayerInfo.Copper);
		Assert.True(row.AlredayGetReward);
	}

	// A seven-day task done on its day: its reward is claimed from its row and shown, and the
	// task shows claimed.
	[Fact]
	public void ASevenDayTasksRewardIsClaimedFromItsRow()
	{
		Player.player_base_info player = NewPlayer();
		player.profile_create_time = Util.GetLoclUnixTimeStamp();
		player.active_task_list = new List<s2c.active_task_info> { new s2c.active_task_info { active_task_tag = 3, progress = 2, goal = 2, available_day = 1, reward_item = new List<s2c.item_info> { new s2c.item_info { item_tag = 1, item_count = 200 } } } };
		Open<SevenDayMissionPanel>(EnterMainScene(player).BtnActivity);
		SevenDayMissionItem row = Shown<SevenDayMissionItem>();

		row.BtnGetReward.onClick.Invoke();
		var (_, session, request) = peer.Read();
		Assert.Equal(3, ((c2s.task_earn_active_task_reward.request)request).active_task_id);
		peer.Reply(session, new c2s.task_earn_active_task_reward.response { result = true });
		Shown<GeneralAwardPanel>();
		Assert.Equal(5200, InfoManager.Instance.CurPlayerInfo.Copper);
		Assert.True(Shown<SevenDayMissionItem>().AlredayGetGO.activeSelf);
	}

	// Achievement 101 has reached its first tier (5 of 5): its row offers the claim, which names
	// the tier; the tier's reward shows and its 10 points are added.
	[Fact]
	public void AnAchievementsTierIsClaimedFromItsRow()
	{
		Player.player_base_info player = NewPlayer();
		player.task_achievement_list.Add(new s2c.achievement_info { achievement_tag = 101, current_difficulty = 1, current_process = 5 });
		Open<AchiPanelNew>(EnterMainScene(player).BtnAchievement);
		AchiPanelItem row = Array.Find(UnityEngine.Object.FindObjectsOfType<AchiPanelItem>(), r => r.CacheInfo.AchiTag == 101);
		Assert.True(row.BtnRewardGet.gameObject.activeSelf);

		row.BtnRewardGet.onClick.Invoke();
		var (_, session, sent) = peer.Read();
		var request = (c2s.task_earn_achievement_reward.request)sent;
		Assert.Equal(new long[] { 101, 1 }, new[] { request.achievement_tag, request.difficulty_tag });
		peer.Reply(session, new c2s.task_earn_achievement_reward.response { result = true });
		Shown<GeneralAwardPanel>();
		Assert.Equal(10, InfoManager.Instance.CurPlayerInfo.TaslAchievementScore);
	}

	// A new player (guide on, at step 0): the guide's first step opens the naming panel with a
	// name filled in; the chosen name goes out, and once accepted the player has it and the guide
	// index 1 goes out; the next step shows the level guide card and, its animation ended, index 2
	// goes out.
	[Fact]
	public void TheFirstGuideStepAsksForANameAndTheAcceptedNameMovesTheGuideOn()
	{
		Player.player_base_info player = NewPlayer();
		player.guide_all_finished = false;
		player.guide_enable = true;
		EnterMainScene(player);
		NamePanel panel = UnityEngine.Object.FindObjectOfType<NamePanel>();
		RunUntil(() => panel.IsShowing);
		Assert.NotEmpty(panel.NameInputField.text);

		panel.NameInputField.text = "Ash";
		panel.BtnConfirm.onClick.Invoke();
		var (_, session, request) = peer.Read();
		Assert.Equal("Ash", ((c2s.system_update_player_name.request)request).player_name);
		peer.Reply(session, new c2s.system_update_player_name.response { result = (long)GameConst.UpdatePlayerNameResult.RenameSuccess });
		RunUntil(() => !panel.IsShowing);

		Assert.Equal("Ash", InfoManager.Instance.CurPlayerInfo.PlayerName);
		Assert.Equal(1, ((c2s.guide_set_guide_index.request)peer.Read().request).guide_index);
		Assert.Equal(1, GuideManager.Instance.CurGuideIndex);

		Assert.True(UnityEngine.Object.FindObjectOfType<NewPlayerLvGuidePanel>().IsShowing);
		RunUntil(() => GuideManager.Instance.CurGuideIndex == 2);
		Assert.Equal(2, ((c2s.guide_set_guide_index.request)peer.Read().request).guide_index);
	}

	// Daily missions open at level 2. A level-1 player with a finished mission: the missions'
	// button is locked and shows no red point; a reward of 100 exp (level 2) is closed, the
	// unlock plays, and the button opens with its red point.
	[Fact]
	public void ALevelUpUnlocksDailyMissionsAndTheirRedPointShows()
	{
		Player.player_base_info player = NewPlayer();
		player.daily_mission_list.Add(new s2c.daily_mission_info { daily_mission_id = 5, daily_mission_tag = 1, progress = 1, total_progress = 1 });
		MainScenePanel main = EnterMainScene(player);
		Assert.False(main.BtnTask.interactable);
		Assert.False(main.TaskRedPointGO.activeSelf);

		// The reward shows as a reply's reward shows.
		GeneralAwardPanel award = UIManager.Instance.ShowUI<GeneralAwardPanel>(true, new List<SystemItemInfo> { new SystemItemInfo(201, 100) });
		RunUntil(() => award.EscGO.activeSelf);
		award.EscGO.GetComponentInChildren<Button>().onClick.Invoke();
		RunUntil(() => InfoManager.Instance.CurSysUnlockPanel.IsShowing);
		RunUntil(() => !InfoManager.Instance.CurSysUnlockPanel.IsShowing);

		Assert.True(main.BtnTask.interactable);
		Assert.True(main.TaskRedPointGO.activeSelf);
	}
}
