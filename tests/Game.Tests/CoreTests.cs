/*
 * Tests the core services. These are the event dispatcher and its keys, network pushes handed to
 * the main thread, scene loading, per-player prefs, and downloaded settings taking over from
 * shipped ones. Compression, hashing and Loom's delayed main-thread queue are tested too. The
 * constructor makes the data folder, inits NetReceiver and touches Loom. Push encodes a protocol
 * body and dispatches it under its protocol tag, then runs one frame so the handler runs. LogIn
 * uses Push to make a player with a given id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SprotoType;
using UnityEngine;
using Xunit;

public class CoreTests : FreshGame
{
	public CoreTests()
	{
		// The per-test data folder is created before anything writes under it.
		Directory.CreateDirectory(dataDir);
		NetReceiver.Init();
		// Reading Loom.Instance makes sure the Loom object exists before any test queues work
		// through it.
		_ = Loom.Instance;
	}

	// A server push of T, handed to the main thread as NetworkManager does.
	private static void Push<T>(Sproto.SprotoTypeBase body)
	{
		// The protocol tag is looked up by the protocol type T, and the body is encoded to bytes
		// as it would arrive from the server.
		NetReceiver.Dispatch(Protocol.Instance.Protocol[typeof(T)], body.encode(), 0);
		StandInEngine.RunFrame();
	}

	private static void LogIn(long playerId)
	{
		// InfoManager is inited before the push, so that the pushed base info makes the current
		// player.
		InfoManager.Instance.Init();
		var push = new s2c.system_notify_player_base_info.request { base_info = EmptyPlayer() };
		push.base_info.player_id = playerId;
		Push<Protocol.s2c.system_notify_player_base_info>(push);
	}

	[Fact]
	public void NumberedEventsReachTheListenersOfEveryKeyThatNamesThem()
	{
		var heard = new List<string>();
		// Each listener records its own label and returns null.
		EventDispatcherDelegate Hear(string what) { return (name, args) => { heard.Add(what); return null; }; }
		// Seven listeners are registered, each under a different key, and each must hear the
		// actions below.
		EventDispatcher.Instance.RegistEvent(13033, Hear("primary"));
		EventDispatcher.Instance.RegistEvent((int)EventID.kUpdatePlayerInfo, Hear("EventID"));
		EventDispatcher.Instance.RegistEvent((int)EventEnum.eUpdatePlayerInfo, Hear("EventEnum"));
		EventDispatcher.Instance.RegistEvent((int)LocalEvent.UpdatePlayerInfo, Hear("LocalEvent"));
		EventDispatcher.Instance.RegistEvent((int)EGameEvent.Att_Change, Hear("EGameEvent"));
		EventDispatcher.Instance.RegistEvent((int)NotifyTypes.SingleGymUpdatePlayerConfirmSlt, Hear("single"));
		EventDispatcher.Instance.RegistEvent(GameEventConst.kComfirmSlt, Hear("train"));

		InfoManager.Instance.SetMSPrimaryGO(true);
		LogIn(1);
		InfoManager.Instance.CurPlayerInfo.PokePlayerItemCost(1, 1);
		new GameObject("models").AddComponent<MainSceneModelController>();
		var confirm = new GameObject("confirm").AddComponent<ExploreConfirmPanel>();
		// The confirm type set before each click decides which kind of confirm the same button
		// sends: single first, then train.
		ExploreManager.Instance.CurConfirmType = ConfirmSltPanelType.kSinglePanel;
		confirm.ConfirmBtn.onClick.Invoke();
		ExploreManager.Instance.CurConfirmType = ConfirmSltPanelType.kTrain;
		confirm.ConfirmBtn.onClick.Invoke();

		// The list equals all seven labels in registration order, so each key was reached exactly
		// once.
		Assert.Equal(new[] { "primary", "EventID", "EventEnum", "LocalEvent", "EGameEvent", "single", "train" }, heard);
	}

	[Fact]
	public void PushDispatchedAsProtocolTypeReachesSprotoTypeListener()
	{
		object heard = null;
		EventDispatcher.Instance.RegistEvent<s2c.gameplay_startup>((name, args) => heard = args[0]);
		// A null handler is registered for the protocol, and the push must still reach the
		// listener registered under the Sproto request type.
		NetworkManager.Instance.AddRpcHandler<Protocol.s2c.gameplay_startup>(null);

		Push<Protocol.s2c.gameplay_startup>(new s2c.gameplay_startup.request());

		// The listener gets the decoded request object as its first argument.
		Assert.IsType<s2c.gameplay_startup.request>(heard);
	}

	[Fact]
	public void RemovedHandlerIsNotCalledAndStringKeysAreTheirOwnSpace()
	{
		int calls = 0;
		EventDispatcherDelegate handler = (name, args) => calls++;
		EventDispatcher.Instance.RegistEvent(13033, handler);
		// The handler is removed before the numeric event can fire, then registered again under
		// the string "13033".
		EventDispatcher.Instance.RemoveEvent(13033, handler);
		EventDispatcher.Instance.RegistEvent("13033", handler);

		InfoManager.Instance.SetMSPrimaryGO(true);
		// The numeric event that SetMSPrimaryGO fires does not reach the string key; only
		// dispatching the string does.
		Assert.Equal(0, calls);
		EventDispatcher.Instance.DispatchEvent("13033");
		Assert.Equal(1, calls);
	}

	// The first bundles, which a scene load needs, loaded as Kernel starts.
	private static void LoadFirstBundles()
	{
		bool ready = false;
		ResourceManager.Instance.Init(() => ready = true);
		RunUntil(() => ready);
	}

	[Fact]
	public void SceneLoadEndReachesBothSceneLoadedKeys()
	{
		LoadFirstBundles();
		var loaded = new List<object>();
		// Two listeners, one on the enum key and one on the EventDefine key, each record the scene
		// name passed as the first argument.
		EventDispatcher.Instance.RegistEvent(EventEnum.OnFinishSceneLoad, (name, args) => { loaded.Add(args[0]); return null; });
		EventDispatcher.Instance.RegistEvent(EventDefine.EVENT_ON_FINISH_LOAD_SCENE, (name, args) => { loaded.Add(args[0]); return null; });

		SceneManager.Instance.LoadSceneSync("BattleScene3DBeach", null, false, null);
		RunUntil(() => loaded.Count == 2);

		Assert.Equal(new object[] { "BattleScene3DBeach", "BattleScene3DBeach" }, loaded);
	}

	// The loading scene is unloaded only by a load that used it: a load without it logs no error.
	[Fact]
	public void ALoadWithoutTheLoadingSceneLogsNoError()
	{
		LoadFirstBundles();
		var errors = new List<string>();
		// Only Error-type log messages are collected.
		Application.LogCallback log = (text, trace, type) => { if (type == LogType.Error) errors.Add(text); };
		Application.logMessageReceived += log;

		bool loaded = false;
		SceneManager.Instance.LoadSceneSync("BattleScene3DBeach", null, false, () => loaded = true);
		// LoadingScene reads "None" once no loading scene is in use, and the extra frame lets a
		// late unload log an error if it makes one.
		RunUntil(() => loaded && SceneManager.Instance.LoadingScene == "None");
		StandInEngine.RunFrame();
		// The log hook is removed so that later tests' errors do not reach this list.
		Application.logMessageReceived -= log;

		Assert.Empty(errors);
	}

	[Fact]
	public void PlayerBoundPrefsAreEachPlayersOwnAndDeviceKeysAreShared()
	{
		LogIn(1);
		// The default call binds the key to the logged-in player, while passing false stores the
		// key for the device.
		Util.SetInt("volume", 5);
		Util.SetInt("device", 7, false);
		LogIn(2);

		// Player 2 gets the default -1 for player 1's volume but sees the device value 7.
		Assert.Equal(-1, Util.GetInt("volume", -1));
		Assert.Equal(7, Util.GetInt("device", -1, false));
		// A key that was never set returns the default that is passed in.
		Assert.True(Util.GetBool("never_set", true));
		LogIn(1);
		// Logging back in as player 1 finds the volume of 5 again.
		Assert.Equal(5, Util.GetInt("volume", -1));
	}

	// A player with no item buffs, whose base info leaves that list out, is made all the same.
	[Fact]
	public void APlayerSentWithoutItemBuffsIsMade()
	{
		InfoManager.Instance.Init();
		// The base info is built without EmptyPlayer, so all of its lists, item buffs among them,
		// are null.
		var player = new s2c.system_notify_player_base_info.request.player_base_info { player_id = 3 };
		Push<Protocol.s2c.system_notify_player_base_info>(new s2c.system_notify_player_base_info.request { base_info = player });

		Assert.Equal(3, InfoManager.Instance.CurPlayerInfo.PlayerID);
	}

	[Fact]
	public void DownloadedCopyWinsOverTheShippedBundleAndSettings()
	{
		// With no downloaded copy, the path is a file URL into the shipped Standalone folder.
		Assert.Equal("file://" + Application.streamingAssetsPath + "/Standalone/gameconfig", Util.GetAssetBundleFilePath("gameconfig"));
		Const.Init();
		Assert.Equal("127.0.0.1", Const.kServerHost);
		Assert.Equal(18888, Const.kServerPort);

		string downloaded = Path.Combine(dataDir, "Standalone", "gameconfig");
		Directory.CreateDirectory(downloaded);
		// The downloaded settings set only the port, so the host must still come from the shipped
		// values.
		File.WriteAllText(Path.Combine(downloaded, "gameconfig.json"), "{\"kServerPort\": 18999}");
		Const.Init();

		// After a second Init, the bundle path is the downloaded folder and the port is 18999,
		// while the host stays 127.0.0.1.
		Assert.Equal("file://" + downloaded, Util.GetAssetBundleFilePath("gameconfig"));
		Assert.Equal(18999, Const.kServerPort);
		Assert.Equal("127.0.0.1", Const.kServerHost);
	}

	[Fact]
	public void RecordDataRoundTripsAndUpdateExtractsDownloadedZip()
	{
		byte[] record = Encoding.UTF8.GetBytes("{\"actions\":[1,2,3]}");
		// Compressing and then decompressing must give back the original bytes.
		byte[] packed = Util.CompressData(record, 0, record.Length);
		Assert.Equal(record, Util.DecompressData(packed, 0, packed.Length));

		string folder = Path.Combine(dataDir, "Standalone");
		Directory.CreateDirectory(folder);
		// A patch.zip with one entry is put in the data folder's Standalone directory.
		using (ZipArchive zip = ZipFile.Open(Path.Combine(folder, "patch.zip"), ZipArchiveMode.Create))
		using (StreamWriter w = new StreamWriter(zip.CreateEntry("allconfig/extra.json").Open()))
			w.Write("{}");
		// No update server answers: the update ends at once and unpacks what was downloaded.
		var closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		Const.kRemoteResInfoFileUrl = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port;
		// Once the listener is stopped, nothing listens on that port, so the update request fails
		// at once.
		closed.Stop();
		bool? result = null;

		UpdateManager.Instance.Init();
		// No download-map callback is given; only the end result is awaited.
		UpdateManager.Instance.InitDownloadInfo(null, ok => result = ok);
		RunUntil(() => result != null);

		// The entry has been unpacked under Standalone, and the zip has been deleted.
		Assert.Equal("{}", File.ReadAllText(Path.Combine(folder, "allconfig", "extra.json")));
		Assert.False(File.Exists(Path.Combine(folder, "patch.zip")));
	}

	[Fact]
	public void HashesAreLowerCaseHex()
	{
		string file = Path.Combine(dataDir, "abc.txt");
		File.WriteAllText(file, "abc");

		// The expected digests are 40 and 32 lowercase hex characters, so both helpers write bytes
		// in lower case with no separators.
		Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", Util.SHA1HashString(Encoding.ASCII.GetBytes("abc")));
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Util.md5file(file));
	}

	[Fact]
	public void DelayedActionFromAnotherThreadRunsOnMainThreadAfterItsDelay()
	{
		int mainThread = Environment.CurrentManagedThreadId, ranOn = 0;
		var queued = new ManualResetEventSlim();
		// The queueing runs on a Loom worker thread, and the event shows it was queued before any
		// frames run.
		Loom.RunAsync(() =>
		{
			Loom.QueueOnMainThreadWithDely(() => ranOn = Environment.CurrentManagedThreadId, 1f);
			queued.Set();
		});
		Assert.True(queued.Wait(5000));

		// At 0.9 s the 1 s delay has not passed. After 1.1 s in all it has run, on the test's
		// thread, which is the one pumping frames.
		StandInEngine.RunSeconds(0.9f);
		Assert.Equal(0, ranOn);
		StandInEngine.RunSeconds(0.2f);
		Assert.Equal(mainThread, ranOn);
	}
}
