using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SprotoType;
using UnityEngine;
using Xunit;
using MailBox = SprotoType.s2c.system_notify_player_mail_box.request;

// The game as Kernel.Init and EnterGameScene set it up, connected as the login connects, with
// player 7 made from the base info the server pushes.
public abstract class ConnectedGame : IDisposable
{
	private readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	protected readonly TestPeer peer = new TestPeer();

	protected ConnectedGame()
	{
		StandInEngine.Reset();
		StandInEngine.PersistentDataPath = dataDir;
		bool ready = false;
		ResourceManager.Instance.Init(() => ready = true);
		RunUntil(() => ready);
		NetworkManager.Instance.Init();
		UIManager.Instance.Init().Reset();
		LanguageManager.Instance.Init();
		InfoManager.Instance.Init();
		MailManager.Instance.Init();
		RelationManager.Instance.Init();
		ready = false;
		Loom.Instance.StartCoroutine(ResourceManager.Instance.LoadInitialResource(() =>
		{
			UIManager.Instance.InitGlobalCanvas();
			GenericResourceManager.Init();
			ready = true;
		}));
		RunUntil(() => ready);
		new GameObject("MainScene").AddComponent<RedPointController>().enabled = false;

		NetworkManager.Instance.ConnectServer("127.0.0.1", peer.Port, null);
		peer.Accept();
		var push = new s2c.system_notify_player_base_info.request();
		push.base_info = new s2c.system_notify_player_base_info.request.player_base_info();
		push.base_info.player_id = 7;
		push.base_info.pokemon_list = new List<s2c.system_notify_player_base_info.request.pokemon_info>();
		push.base_info.item_box = new List<s2c.system_notify_player_base_info.request.player_item_info>();
		push.base_info.item_buff = new List<s2c.system_notify_player_base_info.request.item_buff_info>();
		push.base_info.pokemon_awake_quest = new List<s2c.awake_quest_info>();
		Player(push.base_info);
		PlayerInfo before = InfoManager.Instance.CurPlayerInfo;
		peer.Push<Protocol.s2c.system_notify_player_base_info>(push);
		RunUntil(() => InfoManager.Instance.CurPlayerInfo != before);
	}

	// What a job needs of the player besides, set on the base info before it is pushed.
	protected virtual void Player(s2c.system_notify_player_base_info.request.player_base_info player)
	{
	}

	public void Dispose()
	{
		NetworkManager.Instance.Disconnect();
		peer.Dispose();
		StandInEngine.PersistentDataPath = null;
		if (Directory.Exists(dataDir))
			Directory.Delete(dataDir, true);
	}

	// Frames, paced so that the game's network thread keeps up.
	protected static void RunUntil(Func<bool> done)
	{
		var clock = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(clock.ElapsedMilliseconds < 5000, "timed out");
			StandInEngine.RunFrame();
			Thread.Sleep(1);
		}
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
