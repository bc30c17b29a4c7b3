using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class UpdateTests : FreshGame
{
	private readonly HttpListener server = new HttpListener();

	public UpdateTests()
	{
		UpdateManager.Instance.Init();
		_ = Loom.Instance;
	}

	public override void Dispose()
	{
		if (server.IsListening)
			server.Stop();
		Const.Init(); // the settings' addresses again
		base.Dispose();
	}

	// The update server on a free port of this machine, where the settings send the game: each
	// path of files (filled in before the game asks) answered with its bytes.
	private string Serve(Dictionary<string, byte[]> files)
	{
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		server.Prefixes.Add(url);
		server.Start();
		Task.Run(() =>
		{
			try
			{
				while (true)
				{
					HttpListenerContext ask = server.GetContext();
					byte[] body;
					if (files.TryGetValue(ask.Request.Url.AbsolutePath, out body))
						ask.Response.OutputStream.Write(body, 0, body.Length);
					else
						ask.Response.StatusCode = 404;
					ask.Response.Close();
				}
			}
			catch (HttpListenerException) { } // stopped
		});
		Const.kChannelName = "official";
		Const.kRemoteResInfoFileUrl = url + "resinfo";
		return url;
	}

	// A new kernel of 3000 bytes, 1000 of them on disk from a broken download: the update server
	// sends the rest, and the progress the start screen shows ends at the whole.
	[Fact]
	public void KernelDownloadProgressEndsAtTheWhole()
	{
		Directory.CreateDirectory(Path.GetDirectoryName(Util.GetKernelFilePath()));
		File.WriteAllBytes(Util.GetKernelFilePath(), new byte[1000]);
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		using (var server = new HttpListener())
		{
			server.Prefixes.Add(url);
			server.Start();
			Task.Run(() =>
			{
				HttpListenerResponse answer = server.GetContext().Response;
				answer.OutputStream.Write(new byte[2000], 0, 2000);
				answer.Close();
			});
			var progress = new List<float>();
			bool done = false;
			UpdateManager.Instance.UpdateKernel("1.0.1", url + "kernel", 3000, null, progress.Add, ok => done = true);
			RunUntil(() => done);
			Thread.Sleep(100);
			StandInEngine.RunFrames(2); // the progress still queued for the main thread

			Assert.Equal(1f, progress[progress.Count - 1]);
		}
	}

	// A resource update downloaded one config table of the allconfig bundle: the bundle gives
	// that file as downloaded and the others as shipped (the scene table among them).
	[Fact]
	public void ADownloadedFileTakesThePlaceOfItsShippedOneAlone()
	{
		Directory.CreateDirectory(Path.Combine(dataDir, "Standalone", "allconfig"));
		File.WriteAllText(Path.Combine(dataDir, "Standalone", "allconfig", "legue_define.json"), "[]");
		bool ready = false;
		ResourceManager.Instance.Init(() => ready = true);
		RunUntil(() => ready);

		Assert.Equal("[]", ((TextAsset)ResourceManager.Instance.GetLoadedAsset("allconfig", "legue_define.json")).text);
		Assert.Equal("scene/mainscene", new SceneConfig("allconfig", "SceneConfig.json").GetAssetBundleName("MainScene"));
	}

	// The kernel info gives the new program's MD5: a download of other bytes is refused and
	// removed, and the program itself is then taken.
	[Fact]
	public void TheKernelDownloadIsCheckedAgainstItsMd5()
	{
		byte[] kernel = new byte[3000];
		kernel[0] = 1;
		var files = new Dictionary<string, byte[]>();
		string url = Serve(files);
		string hash = Convert.ToHexString(MD5.HashData(kernel)).ToLowerInvariant();
		files["/resinfo/official/standalone/kernel_info"] = JsonSerializer.SerializeToUtf8Bytes(new { version = "1.0.1", url = url + "kernel", length = 3000, hash });
		files["/kernel"] = new byte[3000];
		string version = null, kernelUrl = null;
		UpdateManager.Instance.InitKernelInfo((v, u, length) => { version = v; kernelUrl = u; });
		RunUntil(() => version != null);

		var results = new List<bool>();
		UpdateManager.Instance.UpdateKernel(version, kernelUrl, 3000, null, null, results.Add);
		RunUntil(() => results.Count == 1);
		Assert.False(results[0]);
		Assert.False(File.Exists(Util.GetKernelFilePath()));
		files["/kernel"] = kernel;
		UpdateManager.Instance.UpdateKernel(version, kernelUrl, 3000, null, null, results.Add);
		RunUntil(() => results.Count == 2);
		Assert.True(results[1]);
	}

	// Asked through the overload that reads the kernel info itself, a download of other bytes is
	// refused and removed too, so the next attempt downloads again.
	[Fact]
	public void AKernelRefusedByItsMd5IsRemovedWhicheverWayItIsAsked()
	{
		var files = new Dictionary<string, byte[]>();
		string url = Serve(files);
		files["/resinfo/official/standalone/kernel_info"] = JsonSerializer.SerializeToUtf8Bytes(new { version = "1.0.1", url = url + "kernel", length = 3000, hash = "0" });
		files["/kernel"] = new byte[3000];
		var results = new List<bool>();

		UpdateManager.Instance.UpdateKernel(null, null, results.Add);
		RunUntil(() => results.Count == 1);

		Assert.False(results[0]);
		Assert.False(File.Exists(Util.GetKernelFilePath()));
	}

	// The kernel's request fails (the server has no such file): the update ends as failed instead
	// of waiting for ever.
	[Fact]
	public void AFailedKernelRequestEndsTheUpdateAsFailed()
	{
		string url = Serve(new Dictionary<string, byte[]>());
		var results = new List<bool>();

		UpdateManager.Instance.UpdateKernel("1.0.1", url + "kernel", 3000, null, null, results.Add);
		RunUntil(() => results.Count == 1);

		Assert.False(results[0]);
	}

	// A new program is offered at start-up and the player declines it: the game quits, as it does
	// when the resource download is declined.
	[Fact]
	public void DecliningTheNewProgramQuitsTheGame()
	{
		var files = new Dictionary<string, byte[]>();
		string url = Serve(files);
		files["/resinfo/official/standalone/kernel_info"] = JsonSerializer.SerializeToUtf8Bytes(new { version = "1.0.1", url = url + "kernel", length = 3000, hash = "" });
		string settings = Util.GetDownloadedFilePath("gameconfig/gameconfig.json");
		Directory.CreateDirectory(Path.GetDirectoryName(settings));
		File.WriteAllText(settings, "{\"kRemoteResInfoFileUrl\": \"" + url + "resinfo\"}");
		try
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene("StartScene");
			DialogConfirmDownload confirm = null;
			RunUntil(() => (confirm = UnityEngine.Object.FindObjectOfType<DialogConfirmDownload>()) != null && confirm.IsShowing);
			confirm.BtnNo.onClick.Invoke();
			RunUntil(() => StandInEngine.QuitRequested);
		}
		finally
		{
			File.Delete(settings); // Dispose reads the settings again
		}
	}
}
