// The player that stands in for Unity's start-up: points the stand-in engine at StreamingAssets and a data
// folder, loads the first scene (StartScene: a GameObject carrying Main, its inspector references filled with blank
// objects by the engine) and runs the frame loop until the game quits; typed commands on stdin stand in for
// touches (see Commands.cs).
//   dotnet run --project stubs/Player -- [--assets STREAMING_ASSETS_DIR] [--data DATA_DIR] [--fps 30] [--fast]
// Defaults: the engine's (env GAME_STREAMING_ASSETS / GAME_DATA_PATH, else StreamingAssets found walking up
// from the current folder and a folder under the temp folder). Frames run at --fps frames a game second, paced
// to the wall clock unless --fast. End of stdin counts as "quit".
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

namespace StandInPlayer
{
	static class Program
	{
		static int Main(string[] args)
		{
			int fps = 30;
			bool fast = false;
			for (int i = 0; i < args.Length; i++)
			{
				string value = i + 1 < args.Length ? args[i + 1] : null;
				switch (args[i])
				{
					case "--assets": StandInEngine.StreamingAssetsPath = value; i++; break;
					case "--data": StandInEngine.PersistentDataPath = value; i++; break;
					case "--fps": fps = int.Parse(value); i++; break;
					case "--fast": fast = true; break;
					default:
						Console.Error.WriteLine("player: unknown option " + args[i]);
						return 1;
				}
			}
			Console.WriteLine("[player] StreamingAssets " + StandInEngine.StreamingAssetsPath + ", data " + StandInEngine.PersistentDataPath);

			// stdin is read on its own thread; the lines are taken between frames.
			BlockingCollection<string> lines = new BlockingCollection<string>();
			new System.Threading.Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null) lines.Add(line);
				lines.Add("quit");
			}) { IsBackground = true, Name = "stdin" }.Start();

			// The game's scripts, then the first scene, built into the player: one object carrying Main (the scene
			// table), with its values.
			System.Reflection.Assembly.Load("Game");
			UnityEngine.SceneManagement.SceneManager.LoadScene("StartScene");

			float deltaTime = 1f / fps;
			Commands commands = new Commands();
			Stopwatch clock = Stopwatch.StartNew();
			long frames = 0;
			while (!StandInEngine.QuitRequested && !commands.QuitAsked)
			{
				string line;
				if (!commands.Busy && lines.TryTake(out line)) commands.Run(line);
				if (commands.QuitAsked) break;

				if (!fast)
				{
					double due = frames * (double)deltaTime - clock.Elapsed.TotalSeconds;
					if (due > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(due));
				}
				StandInEngine.RunFrame(deltaTime);
				frames++;
				commands.AfterFrame(deltaTime);
			}

			Console.WriteLine("[player] quit after " + frames + " frames" + (StandInEngine.QuitRequested ? " (the game quit)" : ""));
			// Unity tells every behaviour that the application quits.
			if (!StandInEngine.QuitRequested) Application.Quit();
			foreach (GameObject root in StandInEngine.RootObjects())
			{
				root.BroadcastMessage("OnApplicationQuit", null);
			}
			Console.Out.Flush();
			// Game threads (network loop, workers) end with the process.
			Environment.Exit(0);
			return 0;
		}
	}
}
