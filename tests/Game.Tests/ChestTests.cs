using System;
using System.Collections.Generic;
using SprotoType;
using UnityEngine;
using Xunit;
using Player = SprotoType.s2c.system_notify_player_base_info.request;

// The game on its main screen, as it stands after the login: the managers of Kernel.Init that the
// screen's jobs use, the payments and the player the server sends (four empty research slots, the
// three creatures of the config tables with their two skills each, the lists it always sends),
// then the main scene loaded.
public abstract class MainSceneGame : ConnectedGame
{
	protected MainSceneGame()
	{
		SceneManager.Instance.Init();
		AudioManager.Instance.Init();
		FBSdkHelper.Ins.InitFB(null);
		TimeChestManager.Ins.Init();
		PockmonManager.Ins.Init();
		peer.Push<Protocol.s2c.system_notify_player_avilable_payment>(new s2c.system_notify_player_avilable_payment.request { available_payment = new List<s2c.system_notify_player_avilable_payment.request.payment_info>() });
		bool loaded = false;
		SceneManager.Instance.LoadSceneAsync("MainScene", null, () => loaded = true);
		RunUntil(() => loaded);
		StandInEngine.RunFrames(3, 0.5f); // the panels its controller makes 0.1 and 0.3 s later
	}

	protected override void FillPlayer(Player.player_base_info player)
	{
		AddMainScreenLists(player);
		foreach (int tag in new[] { 101, 102, 103 })
		{
			var skills = new List<Player.pokemon_skill_info>();
			for (int skill = 1; skill <= 2; skill++)
				skills.Add(new Player.pokemon_skill_info { skill_tag = tag * 100 + skill, skill_level = 1, skill_max_level = 10 });
			player.pokemon_list.Add(new Player.pokemon_info { pokemon_tag = tag, pokemon_level = 2, skill_info = skills, pokemon_equipment = new List<Player.equipment_info>() });
		}
	}

	// The screen of type T that is up, or null.
	protected static T Shown<T>() where T : BaseUI
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<T>(), ui => ui.IsShowing);
	}
}

public class ChestTests : MainSceneGame
{
	// A chest the server puts in slot 0 shows there; its panel starts the research, and once the
	// research has ended a click on the slot opens the chest, plays its reveal and shows what it held.
	[Fact]
	public void AChestInASlotIsResearchedThenOpened()
	{
		var slot = new s2c.research_solt_info { solt_index = 0, poke_ball_tag = 1, poke_ball_rank = 1 };
		TimeChestItem item = OpenChestPanel(slot);
		Shown<TimeChestPanel>().BtnStartUnLock.onClick.Invoke();
		var (_, session, request) = peer.Read();
		Assert.Equal(0, Assert.IsType<c2s.general_start_pokemon_ball_research.request>(request).solt_index);
		peer.Reply(session, new c2s.general_start_pokemon_ball_research.response { result = true });
		slot.research_finish_time = Util.GetLoclUnixTimeStamp() - 1;
		peer.Push<Protocol.s2c.general_notify_research_solt_update>(new s2c.general_notify_research_solt_update.request { update_list = new List<s2c.research_solt_info> { slot } });
		RunUntil(() => item.DoneImageGO.activeSelf);

		item.BtnSlt.onClick.Invoke();
		(_, session, request) = peer.Read();
		Assert.Equal(0, Assert.IsType<c2s.general_normal_earn_poke_ball_reward.request>(request).solt_index);
		var reward = new c2s.research_reward_info { rarity = 1, reward_item = new List<c2s.item_info> { new c2s.item_info { item_tag = 1, item_count = 150 } } };
		peer.Reply(session, new c2s.general_normal_earn_poke_ball_reward.response { result = true, reward = new List<c2s.research_reward_info> { reward } });
		RunUntil(() => Shown<GeneralChestOpenPanel>() != null);
		GeneralAwardPanel award = null;
		RunUntil(() => (award = Shown<GeneralAwardPanel>()) != null && award.GeneralAwardLayout.childCount > 0);
		Assert.Equal("x150", award.GeneralAwardLayout.GetComponentInChildren<GenerAwardSysItem>().TextItemNum.text);
	}

	// The chest panel's upgrade button shows the next rank beside this one (the tables' cost and
	// research time), and its upgrade asks the server to raise this slot's chest.
	[Fact]
	public void TheUpgradeButtonComparesTheNextRankAndAsksForIt()
	{
		OpenChestPanel(new s2c.research_solt_info { solt_index = 2, poke_ball_tag = 1, poke_ball_rank = 1 });
		Shown<TimeChestPanel>().BtnUp.onClick.Invoke();
		TimeChestUpScanPanel scan = Shown<TimeChestUpScanPanel>();
		Assert.Equal("x10", scan.TextUpNeed.text);
		Assert.Equal(Util.GetFormatTime(3600), scan.TextTimeRig.text);
		scan.BtnUpGra.onClick.Invoke();
		Assert.Equal(2, Assert.IsType<c2s.general_improve_poke_ball_rank.request>(peer.Read().request).solt_index);
	}

	// Both auto chests are ready (the player's start time is long past); claiming one leaves the
	// other ready to claim.
	[Fact]
	public void ClaimingOneOfTwoAutoChestsLeavesTheOther()
	{
		AutoChestCV chest = UnityEngine.Object.FindObjectOfType<AutoChestCV>();
		Assert.Equal(2, Singleton<AutoChestModel>.Instance.CanOpenChestCounts);
		chest.BtnPress.onClick.Invoke();
		var (tag, session, _) = peer.Read();
		Assert.Equal(Protocol.Instance.Protocol[typeof(Protocol.c2s.system_earn_auto_reward_box)], tag);
		peer.Reply(session, new c2s.system_earn_auto_reward_box.response { result = true });
		RunUntil(() => chest.HideChestGOII.activeSelf);

		Assert.Equal(1, Singleton<AutoChestModel>.Instance.CanOpenChestCounts);
	}

	// The server puts the chest in its slot; once it shows there, a click on the slot opens the chest's panel.
	private TimeChestItem OpenChestPanel(s2c.research_solt_info slot)
	{
		peer.Push<Protocol.s2c.general_notify_research_solt_update>(new s2c.general_notify_research_solt_update.request { update_list = new List<s2c.research_solt_info> { slot } });
		TimeChestItem item = GameObject.Find("MainScTimeChestPanel").GetComponentsInChildren<TimeChestItem>()[(int)slot.solt_index];
		RunUntil(() => item.TimeChestImage.gameObject.activeSelf);
		item.BtnSlt.onClick.Invoke();
		RunUntil(() => Shown<TimeChestPanel>() != null);
		return item;
	}
}
