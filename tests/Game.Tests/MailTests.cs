using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SprotoType;
using UnityEngine;
using Xunit;
using MailBox = SprotoType.s2c.system_notify_player_mail_box.request;
using Player = SprotoType.s2c.system_notify_player_base_info.request;

// The game on a fresh stand-in engine, with a data folder of its own.
public abstract class FreshGame : IDisposable
{
	protected readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected FreshGame()
	{
		StandInEngine.Reset();
		StandInEngine.PersistentDataPath = dataDir;
		NewNetwork();
		NewMainThreadQueue();
	}

	// Each test's game is a new run: the game starts its network's dispatch loop once (Kernel.Init)
	// and ends it at the quit, so the last test's loop ends as at a quit and the network manager is
	// a new one, whose Init starts the only loop. Two loops would hand one burst of pushes on in two
	// interleaved parts, out of order (a drawn card after the turn's start).
	internal static void NewNetwork()
	{
		EventDispatcher.Instance.DispatchEvent(10001);
		typeof(NetworkManager).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
	}

	// A new run's main-thread queue (Loom's, which outlives the engine's reset) is empty: what the
	// last test's game queued, such as a map's delayed request, does not run in this test's game.
	internal static void NewMainThreadQueue()
	{
		var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
		lock (typeof(Loom).GetField("_queueLock", flags).GetValue(null))
		{
			foreach (string queue in new[] { "_queuedActions", "_queuedDelayedActions" })
				((System.Collections.IList)typeof(Loom).GetField(queue, flags).GetValue(null)).Clear();
		}
	}

	public virtual void Dispose()
	{
		StandInEngine.PersistentDataPath = null; // back to the default, so later tests don't remake this folder
		if (Directory.Exists(dataDir))
			Directory.Delete(dataDir, true);
	}

	// Frames, paced so that the game's network thread keeps up.
	internal static void RunUntil(Func<bool> done)
	{
		var clock = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(clock.ElapsedMilliseconds < 5000, "timed out");
			StandInEngine.RunFrame();
			Thread.Sleep(1);
		}
	}

	// A player as the server sends it, with the lists it always sends, empty.
	protected static Player.player_base_info EmptyPlayer()
	{
		var player = new Player.player_base_info();
		player.pokemon_list = new List<Player.pokemon_info>();
		player.item_box = new List<Player.player_item_info>();
		player.item_buff = new List<Player.item_buff_info>();
		player.pokemon_awake_quest = new List<s2c.awake_quest_info>();
		return player;
	}

	// The server pushes the player; the game makes it.
	protected static void PushPlayer(TestPeer peer, Player.player_base_info player)
	{
		PlayerInfo before = InfoManager.Instance.CurPlayerInfo;
		peer.Push<Protocol.s2c.system_notify_player_base_info>(new Player { base_info = player });
		RunUntil(() => InfoManager.Instance.CurPlayerInfo != before);
	}
}

// The game as Kernel.Init and EnterGameScene set it up, connected as the login connects, with
// player 7 made from the base info the server pushes.
public abstract class ConnectedGame : FreshGame
{
	protected readonly TestPeer peer = new TestPeer();

	protected ConnectedGame()
	{
		bool ready = false;
		ResourceManager.Instance.Init(() => ready = true);
		RunUntil(() => ready);
		NetworkManager.Instance.Init();
		UIManager.Instance.Init().Reset(); // no tip keys left by earlier tests
		LanguageManager.Instance.Init();
		InfoManager.Instance.Init();
		MailManager.Instance.Init();
		RelationManager.Instance.Init();
		InitMore();
		ready = false;
		Loom.Instance.StartCoroutine(ResourceManager.Instance.LoadInitialResource(() =>
		{
			UIManager.Instance.InitGlobalCanvas();
			GenericResourceManager.Init();
			ready = true;
		}));
		RunUntil(() => ready);
		// The main scene's red-dot keeper, which reward screens call; its dots (Start) need the
		// main screen, so it stays disabled.
		new GameObject("MainScene").AddComponent<RedPointController>().enabled = false;

		NetworkManager.Instance.ConnectServer("127.0.0.1", peer.Port, null);
		peer.Accept();
		Player.player_base_info player = EmptyPlayer();
		player.player_id = 7;
		FillPlayer(player);
		PushPlayer(peer, player);
	}

	// The rest of the game's set-up that a job needs, before the connection is made.
	protected virtual void InitMore() { }

	// What a test class's player holds besides the empty lists.
	protected virtual void FillPlayer(Player.player_base_info player)
	{
	}

	// The lists the main screen reads, empty, and the four research slots, empty.
	protected static void AddMainScreenLists(Player.player_base_info player)
	{
		player.board_quest_list = new List<Player.board_quest_info>();
		player.daily_mission_list = new List<s2c.daily_mission_info>();
		player.daily_mission_active_reward = new List<Player.daily_active_reward_info>();
		player.task_achievement_list = new List<s2c.achievement_info>();
		player.player_research_solt = new List<s2c.research_solt_info>();
		for (int i = 0; i < 4; i++)
			player.player_research_solt.Add(new s2c.research_solt_info { solt_index = i });
	}

	public override void Dispose()
	{
		NetworkManager.Instance.Disconnect();
		peer.Dispose();
		base.Dispose();
	}
}

public class MailTests : ConnectedGame
{
	// An unread mail with 100 gold; claim-all goes out as its own request, and its reply opens
	// the award screen.
	[Fact]
	public void ClaimAllSendsItsRequestAndItsReplyShowsTheRewards()
	{
		var mail = new MailBox.mail_item { mail_id = 1, mail_title = "t", mail_content = "c" };
		mail.mail_reward_item = new List<s2c.system_item_info> { new s2c.system_item_info { item_tag = 2, num = 100 } };
		peer.Push<Protocol.s2c.system_notify_player_mail_box>(new MailBox { mail_box = new List<MailBox.mail_item> { mail } });
		RunUntil(() => MailManager.Instance.AllMailItemList.Count == 1);
		var panel = new GameObject("mail").AddComponent<MailPanel>();
		panel.Show(true);

		panel.BtnGetAllMailReward.onClick.Invoke();
		var (tag, session, _) = peer.Read();
		Assert.Equal(Protocol.Instance.Protocol[typeof(Protocol.c2s.system_read_all_player_mail)], tag);
		peer.Reply(session, new c2s.system_read_all_player_mail.response { result = true });

		var screens = UIManager.Instance.GlobalCanvas.Root;
		RunUntil(() => Array.Exists(screens.GetComponentsInChildren<GeneralAwardPanel>(true), award => award.IsShowing));
	}
}
