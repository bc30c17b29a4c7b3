// Stands in for the Google Play OBB downloader plugin (GooglePlayDownloader): finds and fetches an Android app's expansion (.obb) files.
using System.IO;
using UnityEngine;

/// <summary>
/// Expansion files exist only on Android; elsewhere (as here, where the engine reports
/// RuntimePlatform.LinuxPlayer) there is no expansion path, so start-up skips the OBB wait.
/// </summary>
public static class GooglePlayDownloader
{
	public static bool RunningOnAndroid()
	{
		return Application.platform == RuntimePlatform.Android;
	}

	/// <summary>The folder holding the app's expansion files, or null off Android.</summary>
	public static string GetExpansionFilePath()
	{
		if (!RunningOnAndroid()) return null;
		return Path.Combine(Application.persistentDataPath, "obb");
	}

	public static string GetMainOBBPath(string expansionFilePath)
	{
		return FindObb(expansionFilePath, "main.");
	}

	public static string GetPatchOBBPath(string expansionFilePath)
	{
		return FindObb(expansionFilePath, "patch.");
	}

	/// <summary>Off Android there is no store to fetch from.</summary>
	public static void FetchOBB()
	{
		Debug.Log("GooglePlayDownloader: no expansion files to fetch on " + Application.platform);
	}

	/// <summary>The first "main.*.obb" / "patch.*.obb" file in the folder, or null.</summary>
	static string FindObb(string expansionFilePath, string prefix)
	{
		if (string.IsNullOrEmpty(expansionFilePath) || !Directory.Exists(expansionFilePath)) return null;
		string[] found = Directory.GetFiles(expansionFilePath, prefix + "*.obb");
		return found.Length > 0 ? found[0] : null;
	}
}
