/*
 * Exercises the three jobs of a creature's page in the collection: unlocking, upgrading a skill
 * card and strengthening. FillPlayer gives the player exactly what each job costs, and Open walks
 * from the main screen's creature button to the chosen creature's page. Each test presses the
 * job's button, reads the request the game sent, checks its fields and replies with success. It
 * then waits for the page to change and checks that the cost was taken.
 */
using System;
using System.Collections.Generic;
using SprotoType;
using Xunit;
using Player = SprotoType.s2c.system_notify_player_base_info.request;

public class CollectionTests : MainSceneGame
{
	// A player of level 3 with 1000 copper, creature 103 still locked, and what each job costs:
	// 10 of 103's card (unlock), 2 of skill 10101's book (its level 2), 2 of 101's stone (strength 1).
	protected override void FillPlayer(Player.player_base_info player)
	{
		base.FillPlayer(player);
		player.game_exp = 600;
		player.copper = 1000;
		player.pokemon_list[2].pokemon_level = -1;
		// Tag 1003 gets 10 and the other two get 2 each: exactly one job's price, so each test can
		// check the count falls to 0.
		foreach (int tag in new[] { 1003, 10101, 1011 })
			player.item_box.Add(new Player.player_item_info { item_tag = tag, num = tag == 1003 ? 10 : 2 });
	}

	// The creature's page, opened from its card in the collection.
	private PokemonUpgreatePanel Open(int tag)
	{
		UnityEngine.Object.FindObjectOfType<MainScenePanel>().BtnPokemon.onClick.Invoke();
		RunUntil(() => Shown<PokemonPanel>() != null);
		var cards = Shown<PokemonPanel>().PokeLayout.GetComponentsInChildren<PokemonObject>();
		// If no card has the tag, Find gives null and the click throws, failing the test.
		Array.Find(cards, card => card.CurInfo.PokemonTag == tag).BtnPokeClick.onClick.Invoke();
		RunUntil(() => Shown<PokemonUpgreatePanel>() != null);
		return Shown<PokemonUpgreatePanel>();
	}

	[Fact]
	public void ALockedCreatureIsUnlockedWithItsCards()
	{
		PokemonUpgreatePanel page = Open(103);
		Assert.True(page.BtnUnClock.interactable);

		page.BtnUnClock.onClick.Invoke();
		var (_, session, request) = peer.Read();
		Assert.Equal(103, Assert.IsType<c2s.general_unlock_pokemon.request>(request).pokemon_tag);
		peer.Reply(session, new c2s.general_unlock_pokemon.response { result = true });
		// The power object shows only once the page has redrawn the creature as unlocked.
		RunUntil(() => page.PowerObjGO.activeSelf);

		Assert.False(page.PokeUnLockGO.activeSelf);
		// The 10 cards were spent on the unlock: 10 - 10 = 0.
		Assert.Equal(0, InfoManager.Instance.GetPlayerItemByTag(1003).ItemNum);
	}

	[Fact]
	public void ASkillCardIsUpgradedAtItsPrice()
	{
		PokemonUpgreatePanel page = Open(101);
		var cards = page.CardContainer.GetComponentsInChildren<PokemonCardUpItem>();
		PokemonCardUpItem card = Array.Find(cards, c => c.CacheInfo.SkillTag == 10101);
		card.BtnCard.onClick.Invoke();
		PopCardUpPanelNew upgrade = Shown<PopCardUpPanelNew>();
		Assert.True(upgrade.BtnUpgrate.interactable);

		upgrade.BtnUpgrate.onClick.Invoke();
		var (_, session, request) = peer.Read();
		var sent = Assert.IsType<c2s.general_upgrade_pokemon_skill.request>(request);
		// The two fields are compared as one tuple; the L literals match their long type.
		Assert.Equal((101L, 10101L), (sent.pokemon_tag, sent.skill_tag));
		peer.Reply(session, new c2s.general_upgrade_pokemon_skill.response { result = true });
		// Level 1 from the base player, raised by one once the reply is handled.
		RunUntil(() => card.CacheInfo.SkillLevel == 2);

		// 1000 - 200: the upgrade's copper price, with both books spent.
		Assert.Equal(800, InfoManager.Instance.CurPlayerInfo.Copper);
		Assert.Equal(0, InfoManager.Instance.GetPlayerItemByTag(10101).ItemNum);
	}

	[Fact]
	public void ACreatureIsStrengthenedOnItsStrengthTab()
	{
		PokemonUpgreatePanel page = Open(101);
		// Turning the toggle on is what shows the strength tab.
		page.TglPokeStrengh.isOn = true;
		PockStrenPanelNew strength = page.PockStrenPanelNew;
		Assert.True(strength.BtnStrenth.interactable);

		strength.BtnStrenth.onClick.Invoke();
		var (_, session, request) = peer.Read();
		Assert.Equal(101, Assert.IsType<c2s.general_upgrade_pokemon_strength.request>(request).pokemon_tag);
		peer.Reply(session, new c2s.general_upgrade_pokemon_strength.response { result = true });
		RunUntil(() => strength.TextLeftLv.text == "Lv.1");

		// The strengthening costs the same 200 copper: 1000 - 200 = 800.
		Assert.Equal(800, InfoManager.Instance.CurPlayerInfo.Copper);
	}
}
