/*
 * Tests the debug login against a local peer. The constructor resets the engine and network,
 * points the balancer URL at a free loopback port, and serves a JSON address naming the peer
 * there. LogIn starts Kernel's login, accepts the connection, checks that the request is the login
 * protocol, replies with the given result and runs frames until the callback fires. Dispose
 * restores the balancer URL.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Sproto;
using SprotoType;
using UnityEngine;
using Xunit;

public class LoginTests : IDisposable
{
	private readonly TestPeer peer = new TestPeer();
	private readonly HttpListener lookup = new HttpListener();
	private readonly string balancer = Const.kAgentBalancerServerUrl;

	// Kernel's network as InitGameManagers joins it; the balancer's address look-up answers the peer.
	public LoginTests()
	{
		StandInEngine.Reset();
		FreshGame.NewNetwork();
		FreshGame.NewMainThreadQueue();
		NetworkManager.Instance.Init();
		// Port 0 lets the system pick a free loopback port, which then becomes the balancer's
		// address.
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		Const.kAgentBalancerServerUrl = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		lookup.Prefixes.Add(Const.kAgentBalancerServerUrl);
		lookup.Start();
		byte[] address = Encoding.UTF8.GetBytes("{\"default\":\"127.0.0.1:" + peer.Port + "\"}");
		Task.Run(() =>
		{
			// Every look-up gets the same body, pointing the game at the peer.
			while (lookup.IsListening)
			{
				HttpListenerResponse answer = lookup.GetContext().Response;
				answer.OutputStream.Write(address, 0, address.Length);
				answer.Close();
			}
		});
	}

	public void Dispose()
	{
		NetworkManager.Instance.Reset();
		lookup.Close();
		peer.Dispose();
		Const.kAgentBalancerServerUrl = balancer;
	}

	// The debug login's call; the peer answers the login request with result.
	private c2s.system_login.request LogIn(long result)
	{
		SprotoTypeBase answer = null;
		Kernel.Instance.LoginSystem("tester01", string.Empty, rsp => answer = rsp);
		peer.Accept();
		var request = peer.Read();
		Assert.Equal(Protocol.Instance.Protocol[typeof(Protocol.c2s.system_login)], request.tag);
		var reply = new c2s.system_login.response();
		reply.result = result;
		peer.Reply(request.session, reply);
		// The callback sets answer, so frames run until the login reply has been handled.
		FreshGame.RunUntil(() => answer != null);
		return (c2s.system_login.request)request.request;
	}

	[Fact]
	public void LoginCarriesTheAccountAndOnlyResult100LogsIn()
	{
		Assert.Equal("tester01", LogIn(100).account_id);
		Assert.True(Kernel.Instance.IsPlayerLogined);

		// A result of 101 on the same kernel leaves the player logged out.
		LogIn(101);
		Assert.False(Kernel.Instance.IsPlayerLogined);
	}
}
