using System;
using System.Diagnostics;
using System.Threading;
using Sproto;
using SprotoType;
using UnityEngine;
using Xunit;

public class ReconnectTests : IDisposable
{
	private readonly TestPeer peer = new TestPeer();
	private readonly string host = Const.kServerHost;
	private readonly int port = Const.kServerPort;

	public ReconnectTests()
	{
		StandInEngine.Reset();
		NetworkManager.Instance.Init();
		Const.kServerHost = "127.0.0.1";
		Const.kServerPort = peer.Port;
	}

	public void Dispose()
	{
		LogIn(101); // a refused login, so that no login is left for the other tests
		NetworkManager.Instance.Reset();
		peer.Dispose();
		Const.kServerHost = host;
		Const.kServerPort = port;
	}

	// The login of the game's reconnect (at the known address); the peer answers with result.
	private void LogIn(long result)
	{
		SprotoTypeBase answer = null;
		Kernel.Instance.LoginSystem("tester01", string.Empty, rsp => answer = rsp, true);
		peer.Accept();
		peer.Reply(peer.Read().session, new c2s.system_login.response { result = result });
		var clock = Stopwatch.StartNew();
		while (answer == null)
		{
			Assert.True(clock.ElapsedMilliseconds < 5000, "timed out");
			StandInEngine.RunFrame();
			Thread.Sleep(1);
		}
	}

	// A login more than 30 s after the last heartbeat: the heartbeat clock starts at the login,
	// so no second login follows it.
	[Fact]
	public void ALoginLateAfterTheLastHeartbeatIsNotFollowedByAReconnect()
	{
		StandInEngine.RunSeconds(31);
		LogIn(100);

		StandInEngine.RunFrames(3);
		Assert.True(Kernel.Instance.IsPlayerLogined);
		Assert.False(Kernel.Instance.IsReconnecting);
	}
}
