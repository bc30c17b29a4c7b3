/*
 * Tests the game's JSON config tables and its update check against a local HTTP server. The
 * constructor loads the first bundles and then the language table before each test, and Loaded
 * pumps frames until a table reports itself inited. The update tests zlib-pack a resource index,
 * serve it with a version file through Serve, and then run UpdateManager's check. Serve binds a
 * free loopback port and writes its URL into Const. Each update test then inspects the map of
 * files the check offers for download, or that none was offered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class ConfigTests : FreshGame
{
	// As Kernel starts: the first bundles (allconfig among them) load, then the language table.
	public ConfigTests()
	{
		bool ready = false;
		ResourceManager.Instance.Init(() => ready = true);
		// RunUntil pumps frames until the Init callback has set ready, and fails the test after 5
		// seconds.
		RunUntil(() => ready);
		LanguageManager.Instance.Init();
	}

	/// <summary>
	/// Pumps frames until the table's IsInited flag is set, then returns the same instance, so a
	/// test can take a loaded table in one expression.
	/// </summary>
	private static T Loaded<T>(T config) where T : JsonConfig
	{
		RunUntil(() => config.IsInited);
		return config;
	}

	[Fact]
	public void SceneConfigGivesEachSceneItsBundle()
	{
		SceneConfig config = Loaded(SceneConfig.Ins);

		// A known scene maps to its bundle path, and an unknown name gives null rather than
		// throwing.
		Assert.Equal("scene/mainscene", config.GetAssetBundleName("MainScene"));
		Assert.Null(config.GetAssetBundleName("NoSuchScene"));
	}

	[Fact]
	public void PlayerLevelComesFromExpAndStopsAtTheLastRow()
	{
		PlayerLevelConfig config = Loaded(PlayerLevelConfig.Instance);

		// Exp 0 gives level 1 and 100 exp gives level 2. An exp far past the table stays at 20,
		// the last row's level.
		Assert.Equal(1, config.GetCurrentPlayerLevel(0));
		Assert.Equal(2, config.GetCurrentPlayerLevel(100));
		Assert.Equal(20, config.GetCurrentPlayerLevel(1000000));
	}

	[Fact]
	public void ItemConfigCarriesItsIconAndTranslatedName()
	{
		BaseDataConfig config = Loaded(BaseDataConfig.Instance);

		SysItemConfigData coins = config.GetSysItemConfigDataByID(1);
		Assert.Equal("item_1", coins.ItemIconName);
		Assert.Equal("Coins", coins.ItemName);
		// An item id with no row gives null.
		Assert.Null(config.GetSysItemConfigDataByID(999999));
	}

	[Fact]
	public void SignInDayGivesItsRewardsAndADayPastTheTableNone()
	{
		SignInConfig config = Loaded(SignInConfig.Instance);

		SignInConfigData day1 = config.GetSignInDataByDay(1);
		// Each reward is compared as a tag and count pair: day 1 gives 500 of item 1 as its base
		// reward and 10 of item 2 as its VIP reward.
		Assert.Equal(new[] { 1, 500 }, new[] { day1.BaseSignRewards[0].ItemTag, day1.BaseSignRewards[0].Num });
		Assert.Equal(new[] { 2, 10 }, new[] { day1.VipSignRewards[0].ItemTag, day1.VipSignRewards[0].Num });
		// Day 8 lies past the table and gives null.
		Assert.Null(config.GetSignInDataByDay(8));
	}

	[Fact]
	public void CreatureConfigGivesHpByLevelAndSkillValues()
	{
		PokemonDataConfig config = Loaded(PokemonDataConfig.Instance);

		PokemonConfigData creature = config.GetPokemonConfigDataByPokeTag(101);
		// HP grows from 100 at level 1 to 110 at level 2, and skill 10101 at level 2 deals 14 in
		// its first damage entry.
		Assert.Equal(new[] { 100, 110 }, new[] { creature.GetPokeHpByLv(1), creature.GetPokeHpByLv(2) });
		Assert.Equal(14, creature.GetSkillValByTagLv(10101, 2).DmgListValues[0].dmg);
		Assert.Null(config.GetPokemonConfigDataByPokeTag(999));
	}

	// A table whose file is missing holds no data: the ranking's reward rate is then 0.
	[Fact]
	public void ATableWithoutItsFileHasNoData()
	{
		Assert.Equal(0, new RankRewardConfig("no_such_table.json").GetCurrentRateByDay(1, 1));
	}

	[Fact]
	public void ResearchTimeComesByRankAndARankPastTheTopIsZero()
	{
		TimeChestConfigData ball = Loaded(TimeChestConfig.Ins).GetTimeChestConfigData(1);

		// Rank 1 takes 1800 of research time, and rank 6 is past the top rank, so it gives 0.
		Assert.Equal(1800, ball.GetResearchTimeByRank(1));
		Assert.Equal(0, ball.GetResearchTimeByRank(6));
	}

	[Fact]
	public void UpdateDownloadsOnlyFilesWhoseHashDiffersFromThePackagedIndex()
	{
		// The shipped SceneConfig.json unchanged on the server, player_level_data.json changed.
		string channel = Const.kChannelName = "official";
		// The SHA-1 of the packaged SceneConfig.json, so the server index lists that file with the
		// hash the game already has.
		string shipped = Util.SHA1HashString(File.ReadAllBytes(Application.streamingAssetsPath + "/Standalone/allconfig/SceneConfig.json"));
		// A format template for one index entry; the doubled braces come out as literal JSON
		// braces from string.Format.
		string entry = "{{\"path\":\"allconfig/{0}\",\"hash\":\"{1}\",\"length\":9,\"skippable\":false,\"bundle_version\":\"0.0.3\"}}";
		// An index at version 0.0.3 with two entries: the unchanged scene config, and the level
		// table with a hash that cannot match.
		string info = "{\"version\":\"0.0.3\",\"file_list\":[" + string.Format(entry, "SceneConfig.json", shipped) + "," + string.Format(entry, "player_level_data.json", "changed") + "]}";
		// The paths the local server answers, under the channel and platform: a plain-text version
		// and the zlib-packed index.
		var files = new Dictionary<string, byte[]>
		{
			{ "/" + channel + "/standalone/version", Encoding.UTF8.GetBytes("0.0.3") },
			{ "/" + channel + "/standalone/information", Packed(info) },
		};
		Dictionary<string, string> download = null;

		// Disposing the listener at the end of the block stops it, which ends Serve's loop.
		using (HttpListener http = Serve(files))
		{
			UpdateManager.Instance.Init();
			UpdateManager.Instance.InitDownloadInfo(map => download = map, null);
			RunUntil(() => download != null);
			download = null; // the check run again on the same manager offers the same file
			UpdateManager.Instance.InitDownloadInfo(map => download = map, null);
			RunUntil(() => download != null);
		}

		// Only the changed file is offered, keyed by its path.
		Assert.Equal(new[] { "allconfig/player_level_data.json" }, download.Keys);
	}

	// A game whose packaged index says 0.0.5, and a server at 0.0.4 listing a file the game lacks:
	// the packaged version is the local one, so the older server offers no download.
	[Fact]
	public void AServerBehindThePackagedVersionOffersNoDownload()
	{
		// A packaged index at 0.0.5 is written into the test's own data folder, and that folder
		// then becomes the streaming-assets path.
		string assets = Path.Combine(dataDir, "assets");
		Directory.CreateDirectory(Path.Combine(assets, "Standalone"));
		File.WriteAllBytes(Path.Combine(assets, "Standalone", "information"), Packed("{\"version\":\"0.0.5\",\"file_list\":[]}"));
		string channel = Const.kChannelName = "official";
		string info = "{\"version\":\"0.0.4\",\"file_list\":[{\"path\":\"allconfig/new.json\",\"hash\":\"new\",\"length\":9,\"skippable\":false,\"bundle_version\":\"0.0.4\"}]}";
		var files = new Dictionary<string, byte[]>
		{
			{ "/" + channel + "/standalone/version", Encoding.UTF8.GetBytes("0.0.4") },
			{ "/" + channel + "/standalone/information", Packed(info) },
		};
		Dictionary<string, string> download = null;
		bool done = false;

		StandInEngine.StreamingAssetsPath = assets;
		try
		{
			using (HttpListener http = Serve(files))
			{
				UpdateManager.Instance.Init();
				UpdateManager.Instance.InitDownloadInfo(map => download = map, ok => done = ok);
				// Either the completion callback or a download map ends the wait; a map would mean
				// that a download was offered.
				RunUntil(() => done || download != null);
			}
		}
		finally
		{
			// The path is reset in finally, so later tests read the normal packaged assets even if
			// this test fails.
			StandInEngine.StreamingAssetsPath = null;
		}

		Assert.Null(download);
	}

	// A resource index as the server sends it: zlib-compressed UTF-8 JSON.
	private static byte[] Packed(string json)
	{
		// The ZLibStream is made with leaveOpen true, so the memory stream can still be read after
		// disposing flushes the compressed tail.
		var packed = new MemoryStream();
		using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true))
			z.Write(Encoding.UTF8.GetBytes(json));
		return packed.ToArray();
	}

	// Serves files on a free port of this machine; Const's resource URLs point at it.
	private static HttpListener Serve(Dictionary<string, byte[]> files)
	{
		// Port 0 makes the OS pick a free port. The probe is stopped again so that HttpListener
		// can bind that same port.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		// Both the index URL and the resource URL point at this server.
		Const.kRemoteResInfoFileUrl = Const.kRemoteResUrl = url;
		var http = new HttpListener();
		http.Prefixes.Add(url + "/");
		http.Start();
		// Requests are served on a pool thread; a path missing from the dictionary gets a 404.
		Task.Run(() =>
		{
			while (http.IsListening)
			{
				try
				{
					// GetContext blocks until a request arrives. It throws once the listener is
					// stopped, and the catch then ends the loop.
					HttpListenerContext c = http.GetContext();
					byte[] body;
					if (files.TryGetValue(c.Request.Url.AbsolutePath, out body))
						c.Response.OutputStream.Write(body);
					else
						c.Response.StatusCode = 404;
					// Close sends the response, either with the body or as the empty 404.
					c.Response.Close();
				}
				catch (Exception)
				{
					return;
				}
			}
		});
		return http;
	}
}
