using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SprotoType;
using UnityEngine;
using Xunit;

public class ReconnectTests : IDisposable
{
	private readonly string dataDir = Path.Combine(Path.GetTempPath(), "reconnect-tests-" + Guid.NewGuid().ToString("N"));
	private readonly TestPeer peer = new TestPeer();

	// The game as Kernel.Init sets it up, its server at the peer.
	public ReconnectTests()
	{
		StandInEngine.Reset();
		StandInEngine.PersistentDataPath = dataDir;
		bool ready = false;
		Kernel.Instance.Init(() => ready = true);
		RunUntil(() => ready);
		Const.kServerHost = "127.0.0.1";
		Const.kServerPort = peer.Port;
	}

	public void Dispose()
	{
		LogIn(101); // a refused login, so that no login is left for the other tests
		NetworkManager.Instance.Reset();
		peer.Dispose();
		Const.Init(); // the settings' host and port again
		StandInEngine.PersistentDataPath = null;
		if (Directory.Exists(dataDir))
			Directory.Delete(dataDir, true);
	}

	private static void RunUntil(Func<bool> done)
	{
		var clock = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(clock.ElapsedMilliseconds < 5000, "timed out");
			StandInEngine.RunFrame();
			Thread.Sleep(1);
		}
	}

	// The login as the game makes it; the peer takes its connection and answers with result.
	private void LogIn(long result)
	{
		Kernel.Instance.LoginSystem("tester01", string.Empty, null, true);
		peer.Accept();
		peer.Reply(peer.Read().session, new c2s.system_login.response { result = result });
		RunUntil(() => Kernel.Instance.IsPlayerLogined == (result == 100));
	}

	// No heartbeat for 30 s after a login (and the player the server sends after it): the game
	// reconnects and logs in again, once.
	[Fact]
	public void AReconnectLogsInOnce()
	{
		LogIn(100);
		var push = new s2c.system_notify_player_base_info.request();
		push.base_info = new s2c.system_notify_player_base_info.request.player_base_info();
		push.base_info.pokemon_list = new List<s2c.system_notify_player_base_info.request.pokemon_info>();
		push.base_info.item_box = new List<s2c.system_notify_player_base_info.request.player_item_info>();
		push.base_info.item_buff = new List<s2c.system_notify_player_base_info.request.item_buff_info>();
		push.base_info.pokemon_awake_quest = new List<s2c.awake_quest_info>();
		PlayerInfo before = InfoManager.Instance.CurPlayerInfo;
		peer.Push<Protocol.s2c.system_notify_player_base_info>(push);
		RunUntil(() => InfoManager.Instance.CurPlayerInfo != before);
		StandInEngine.RunFrame(31f); // a frame 31 s on, and no heartbeat came
		Assert.True(Kernel.Instance.IsReconnecting);

		peer.Accept();
		peer.Reply(peer.Read().session, new c2s.system_login.response { result = 100, in_battle = true }); // no scene load
		Thread.Sleep(100); // the reply waits for the main thread, as a quick server's does
		StandInEngine.RunFrames(3);

		Assert.True(Kernel.Instance.IsPlayerLogined);
		Assert.False(Kernel.Instance.IsReconnecting);
	}
}
