using System.Threading;
using SprotoType;
using UnityEngine;
using Xunit;

public class ReconnectTests : FreshGame
{
	private readonly TestPeer peer = new TestPeer();

	// The game as Kernel.Init sets it up, its server at the peer.
	public ReconnectTests()
	{
		bool ready = false;
		Kernel.Instance.Init(() => ready = true);
		RunUntil(() => ready);
		Const.kServerHost = "127.0.0.1";
		Const.kServerPort = peer.Port;
	}

	public override void Dispose()
	{
		LogIn(101); // a refused login, so that no login is left for the other tests
		NetworkManager.Instance.Reset();
		peer.Dispose();
		Const.Init(); // the settings' host and port again
		base.Dispose();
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
		PushPlayer(peer, EmptyPlayer());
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
