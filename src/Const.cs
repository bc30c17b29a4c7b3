using System;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// Hosts, ports, channel and the HTTP addresses the game talks to. The values come from the
/// settings file gameconfig.json in the "gameconfig" bundle folder (the downloaded one when there
/// is one), a JSON object whose keys are these members' names. The file is read directly, so Init
/// works before ResourceManager has loaded anything. A key missing from the file leaves its member
/// as it was.
/// </summary>
public class Const
{
    private const string kSettingsBundleName = "gameconfig";
    private const string kSettingsFileName = "gameconfig.json";

    /// <summary>
    /// The game server (TCP). Kernel replaces both with the address the balancer gives.
    /// </summary>
    public static string kServerHost = string.Empty;
    public static int kServerPort;

    public static string kChannelName = string.Empty;

    /// <summary>
    /// The balancer that tells where the game server is; Kernel sets it to the address of the
    /// server chosen from the server list.
    /// </summary>
    public static string kAgentBalancerServerUrl = string.Empty;

    /// <summary>
    /// Base of the resource index, version and kernel info URLs.
    /// </summary>
    public static string kRemoteResInfoFileUrl = string.Empty;

    /// <summary>
    /// Base of the resource file URLs.
    /// </summary>
    public static string kRemoteResUrl = string.Empty;

    /// <summary>
    /// Base of the server list URL, ending with '/'.
    /// </summary>
    public static string kHavenServerUrl = string.Empty;

    /// <summary>
    /// The balancer's address look-up for this platform and channel, built from
    /// kAgentBalancerServerUrl.
    /// </summary>
    public static string UpdateServerAddressReqUrl
    {
        get
        {
            return string.Format("{0}/fetch_server_address?platform={1}&channel={2}",
                (kAgentBalancerServerUrl ?? string.Empty).TrimEnd('/'),
                Util.GetPlatformString().ToLower(), (kChannelName ?? string.Empty).ToLower());
        }
    }

    /// <summary>
    /// Reads the settings file now.
    /// </summary>
    public static void Init()
    {
        string filePath = GetSettingsFilePath();
        string text;
        try
        {
            text = File.ReadAllText(filePath);
        }
        catch (Exception e)
        {
            DYLogger.LogErrorFormat("Const: can not read settings {0}: {1}", filePath, e.Message);
            return;
        }
        ApplySettings(filePath, text);
    }

    /// <summary>
    /// Reads the settings file, then calls onInit (also when the file could not be read).
    /// </summary>
    public static void Init(Action onInit)
    {
        Init();
        if (onInit != null)
        {
            onInit();
        }
    }

    /// <summary>
    /// The downloaded settings file when there is one, otherwise the one in StreamingAssets.
    /// </summary>
    private static string GetSettingsFilePath()
    {
        string relativePath = kSettingsBundleName + "/" + kSettingsFileName;
        string downloadedPath = Util.GetDownloadedFilePath(relativePath);
        if (File.Exists(downloadedPath))
        {
            return downloadedPath;
        }
        return string.Format("{0}/{1}/{2}", Application.streamingAssetsPath, Util.GetPlatformString(), relativePath);
    }

    private static void ApplySettings(string filePath, string text)
    {
        JsonData settings = null;
        try
        {
            settings = JsonMapper.ToObject(text);
        }
        catch (Exception e)
        {
            DYLogger.LogErrorFormat("Const: bad settings {0}: {1}", filePath, e.Message);
            return;
        }
        if (settings == null || !settings.IsObject)
        {
            DYLogger.LogErrorFormat("Const: settings {0} is not a JSON object", filePath);
            return;
        }

        kServerHost = GetString(settings, "kServerHost", kServerHost);
        kServerPort = GetInt(settings, "kServerPort", kServerPort);
        kChannelName = GetString(settings, "kChannelName", kChannelName);
        kAgentBalancerServerUrl = GetString(settings, "kAgentBalancerServerUrl", kAgentBalancerServerUrl);
        kRemoteResInfoFileUrl = GetString(settings, "kRemoteResInfoFileUrl", kRemoteResInfoFileUrl);
        kRemoteResUrl = GetString(settings, "kRemoteResUrl", kRemoteResUrl);
        kHavenServerUrl = GetString(settings, "kHavenServerUrl", kHavenServerUrl);
        DYLogger.LogFormat("Const: server {0}:{1}, channel {2}", kServerHost, kServerPort, kChannelName);
    }

    private static string GetString(JsonData settings, string key, string current)
    {
        if (!settings.Keys.Contains(key) || settings[key] == null)
        {
            return current;
        }
        return settings[key].ToString();
    }

    private static int GetInt(JsonData settings, string key, int current)
    {
        if (!settings.Keys.Contains(key) || settings[key] == null)
        {
            return current;
        }
        JsonData value = settings[key];
        if (value.IsInt)
        {
            return (int)value;
        }
        int result;
        return int.TryParse(value.ToString(), out result) ? result : current;
    }
}
