using System.Collections.Generic;
using SprotoType;
using Xunit;
using Player = SprotoType.s2c.system_notify_player_base_info.request;

public class EntrustTests : MainSceneGame
{
	// Three teams, and quest 5 (tag 1: two free slots, and a third for creature 103) on the board.
	protected override void FillPlayer(Player.player_base_info player)
	{
		base.FillPlayer(player);
		player.max_process_quest_num = 3;
		var slots = new List<Player.board_quest_info.reward_slot_info>();
		for (int i = 1; i <= 3; i++)
			slots.Add(new Player.board_quest_info.reward_slot_info { reward_num = 10 * i });
		player.board_quest_list.Add(new Player.board_quest_info { quest_id = 5, quest_tag = 1, quest_pokemon_tag = new List<long>(), reward_slot = slots });
	}

	// The player picks the quest on the board, puts a creature in each of the three slots and
	// sends the team: the request names the quest and the three, and once the server has taken it
	// the quest shows as under way and one team fewer is free.
	[Fact]
	public void AQuestIsSentWithThreeCreatures()
	{
		UnityEngine.Object.FindObjectOfType<MainScenePanel>().BtnEntrusBoard.onClick.Invoke();
		RunUntil(() => Shown<AnnouncementPanel>() != null);
		AnnouncementPanel board = Shown<AnnouncementPanel>();
		AnnounceItem quest = board.AnnounceItemContainer.GetComponentInChildren<AnnounceItem>();
		quest.StartEntrustBtn.onClick.Invoke();
		EntrusPanel panel = Shown<EntrusPanel>();
		foreach (EntrusPokemonItem creature in panel.EntrusPokemonContainer.GetComponentsInChildren<EntrusPokemonItem>())
			creature.EntrusSelectBtn.onClick.Invoke();

		panel.SendPartyBtn.onClick.Invoke();
		var (_, session, request) = peer.Read();
		var sent = Assert.IsType<c2s.general_process_new_quest.request>(request);
		Assert.Equal(5, sent.quest_id);
		Assert.Equal(new long[] { 101, 102, 103 }, sent.pokemon_tag_list);
		peer.Reply(session, new c2s.general_process_new_quest.response { result = true });
		RunUntil(() => !panel.IsShowing);

		Assert.True(quest.IsEntrust);
		Assert.Equal("Teams: 2/3", board.PartyDetailsText.text);
	}
}

public class UnstaffedQuestTests : MainSceneGame
{
	// Quest 5 with nobody on it, sent without its creature list.
	protected override void FillPlayer(Player.player_base_info player)
	{
		base.FillPlayer(player);
		player.max_process_quest_num = 3;
		var slots = new List<Player.board_quest_info.reward_slot_info> { new Player.board_quest_info.reward_slot_info { reward_num = 10 } };
		player.board_quest_list.Add(new Player.board_quest_info { quest_id = 5, quest_tag = 1, reward_slot = slots });
	}

	// The board shows the quest waiting for a team, and every team free.
	[Fact]
	public void AQuestWithoutItsCreatureListWaitsForATeam()
	{
		UnityEngine.Object.FindObjectOfType<MainScenePanel>().BtnEntrusBoard.onClick.Invoke();
		RunUntil(() => Shown<AnnouncementPanel>() != null);
		AnnouncementPanel board = Shown<AnnouncementPanel>();

		Assert.True(board.AnnounceItemContainer.GetComponentInChildren<AnnounceItem>().IsNeedSend);
		Assert.Equal("Teams: 3/3", board.PartyDetailsText.text);
	}
}
