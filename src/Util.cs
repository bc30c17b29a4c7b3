using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using DG.Tweening;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using LitJson;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The game's helpers: saved settings, file paths, HTTP, hashes, compression, time and the small
/// UI jobs the screens share.
/// </summary>
public static class Util
{
    /// <summary>
    /// The program's version, as the server list and login send it.
    /// </summary>
    public const string kAppVersion = "1.0.0";

    /// <summary>
    /// Requests that pass no timeout wait this many milliseconds.
    /// </summary>
    private const int kDefaultHttpTimeout = 10000;

    /// <summary>
    /// Reads the engine's paths once on the main thread, so the background threads of the
    /// resource update can build paths.
    /// </summary>
    public static void Init()
    {
        GetDownloadedFilePath(string.Empty);
        GetStreamingAssetsFilePath(string.Empty);
    }

    #region PlayerPrefs
    // A key saved with bindPlayer belongs to the logged-in player: it is stored as
    // "<player id>_<key>", so each account on the device keeps its own value (before login the id
    // is 0). Without bindPlayer the key is the device's.

    public static int GetInt(string key, int defaultValue, bool bindPlayer = true)
    {
        return PlayerPrefs.GetInt(GetPrefsKey(key, bindPlayer), defaultValue);
    }

    public static void SetInt(string key, int value, bool bindPlayer = true)
    {
        PlayerPrefs.SetInt(GetPrefsKey(key, bindPlayer), value);
        PlayerPrefs.Save();
    }

    public static string GetString(string key, string defaultValue, bool bindPlayer = true)
    {
        return PlayerPrefs.GetString(GetPrefsKey(key, bindPlayer), defaultValue);
    }

    public static void SetString(string key, string value, bool bindPlayer = true)
    {
        PlayerPrefs.SetString(GetPrefsKey(key, bindPlayer), value);
        PlayerPrefs.Save();
    }

    public static bool GetBool(string key, bool defaultValue = false, bool bindPlayer = true)
    {
        return PlayerPrefs.GetInt(GetPrefsKey(key, bindPlayer), defaultValue ? 1 : 0) != 0;
    }

    public static void SetBool(string key, bool value, bool bindPlayer = true)
    {
        PlayerPrefs.SetInt(GetPrefsKey(key, bindPlayer), value ? 1 : 0);
        PlayerPrefs.Save();
    }

    private static string GetPrefsKey(string key, bool bindPlayer)
    {
        if (!bindPlayer)
        {
            return key;
        }
        PlayerInfo playerInfo = InfoManager.Instance.CurPlayerInfo;
        return string.Format("{0}_{1}", playerInfo != null ? playerInfo.PlayerID : 0, key);
    }
    #endregion

    #region Path
    private static string _persistentDataPath;
    private static string _streamingAssetsPath;

    /// <summary>
    /// "Android", "iOS", or "Standalone" on every other platform; the name of the platform folder
    /// under StreamingAssets and the download folder.
    /// </summary>
    public static string GetPlatformString()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                return "Android";
            case RuntimePlatform.IPhonePlayer:
                return "iOS";
            default:
                return "Standalone";
        }
    }

    /// <summary>
    /// The path of a file in the download folder, persistentDataPath/[platform]/[relativePath];
    /// with an empty relativePath, the folder itself ending with '/'.
    /// </summary>
    public static string GetDownloadedFilePath(string relativePath)
    {
        return string.Format("{0}/{1}/{2}", PersistentDataPath, GetPlatformString(), relativePath);
    }

    /// <summary>
    /// The URL (file:// on this platform) of a file shipped in StreamingAssets/[platform]/, for WWW.
    /// </summary>
    public static string GetStreamingAssetsFilePath(string relativePath)
    {
        string path = string.Format("{0}/{1}/{2}", StreamingAssetsPath, GetPlatformString(), relativePath);
        // On Android the path is already a jar:file:// URL.
        return path.Contains("://") ? path : "file://" + path;
    }

    /// <summary>
    /// The URL of an asset bundle (a bundle's folder here) for WWW: the downloaded one when the
    /// download folder holds it, otherwise the one in StreamingAssets. The manifest bundle is
    /// named after the platform. The update downloads single files of a bundle, so the shipped
    /// files that were not downloaded join them there first.
    /// </summary>
    public static string GetAssetBundleFilePath(string bundleName)
    {
        string downloadedPath = GetDownloadedFilePath(bundleName);
        string shippedPath = GetStreamingAssetsFilePath(bundleName);
        if (Directory.Exists(downloadedPath) && Directory.Exists(shippedPath.Substring("file://".Length)))
        {
            foreach (string file in Directory.GetFiles(shippedPath.Substring("file://".Length)))
            {
                string downloadedFile = Path.Combine(downloadedPath, Path.GetFileName(file));
                if (!File.Exists(downloadedFile))
                    File.Copy(file, downloadedFile);
            }
        }
        if (File.Exists(downloadedPath) || Directory.Exists(downloadedPath))
        {
            return "file://" + downloadedPath;
        }
        return shippedPath;
    }

    /// <summary>
    /// Where a new kernel (program) is downloaded to.
    /// </summary>
    public static string GetKernelFilePath()
    {
        return string.Format("{0}/kernel/{1}", PersistentDataPath, GetPlatformString());
    }

    /// <summary>
    /// Creates the folder, with any missing parent folders, when it does not exist yet.
    /// </summary>
    public static void CreateDir(string dirPath, bool recursive = true)
    {
        if (!Directory.Exists(dirPath))
        {
            Directory.CreateDirectory(dirPath);
        }
    }

    // The engine hands out its paths only on the main thread; another thread gets the path read
    // last on the main thread.
    private static string PersistentDataPath
    {
        get
        {
            try
            {
                _persistentDataPath = Application.persistentDataPath;
            }
            catch (Exception)
            {
            }
            return _persistentDataPath;
        }
    }

    private static string StreamingAssetsPath
    {
        get
        {
            try
            {
                _streamingAssetsPath = Application.streamingAssetsPath;
            }
            catch (Exception)
            {
            }
            return _streamingAssetsPath;
        }
    }
    #endregion

    #region Http
    /// <summary>
    /// Sends a GET and returns the response. timeout is in milliseconds (0 for the default);
    /// rangeFrom above 0 asks only for the bytes from that offset on, to resume a download.
    /// Throws WebException when there is no answer or the status is not a success.
    /// </summary>
    public static HttpWebResponse CreateGetHttpResponse(string url, int timeout = 0, int rangeFrom = 0)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
        request.Method = "GET";
        request.Timeout = timeout > 0 ? timeout : kDefaultHttpTimeout;
        request.ReadWriteTimeout = request.Timeout;
        if (rangeFrom > 0)
        {
            request.AddRange(rangeFrom);
        }
        return (HttpWebResponse)request.GetResponse();
    }

    /// <summary>
    /// A coroutine that loads url with WWW, reporting progress, and hands the finished WWW to
    /// loadDone.
    /// </summary>
    public static IEnumerator GetWWWFile(string url, Action<float> progressHandle, Action<WWW> loadDone)
    {
        WWW www = new WWW(url);
        while (!www.isDone)
        {
            if (progressHandle != null)
            {
                progressHandle(www.progress);
            }
            yield return null;
        }
        if (progressHandle != null)
        {
            progressHandle(1f);
        }
        if (loadDone != null)
        {
            loadDone(www);
        }
    }
    #endregion

    #region Hash
    /// <summary>
    /// MD5 of the file's bytes, lower-case hex.
    /// </summary>
    public static string md5file(string file)
    {
        using (FileStream fs = File.OpenRead(file))
        using (MD5 md5 = MD5.Create())
        {
            return ToHexString(md5.ComputeHash(fs));
        }
    }

    /// <summary>
    /// SHA-1 of the bytes, lower-case hex (the "hash" of the resource index).
    /// </summary>
    public static string SHA1HashString(byte[] data)
    {
        using (SHA1 sha1 = SHA1.Create())
        {
            return ToHexString(sha1.ComputeHash(data));
        }
    }

    private static string ToHexString(byte[] bytes)
    {
        StringBuilder sb = new StringBuilder(bytes.Length * 2);
        for (int i = 0; i < bytes.Length; i++)
        {
            sb.Append(bytes[i].ToString("x2"));
        }
        return sb.ToString();
    }
    #endregion

    #region Compress
    /// <summary>
    /// Extracts the zip archive zipFilePath into targetDir.
    /// </summary>
    public static void Decompress(string zipFilePath, string targetDir)
    {
        FastZip fastZip = new FastZip();
        fastZip.ExtractZip(zipFilePath, targetDir, null);
    }

    /// <summary>
    /// Inflates zlib data (the resource index, battle records).
    /// </summary>
    public static byte[] DecompressData(byte[] data, int offset, int length)
    {
        using (MemoryStream input = new MemoryStream(data, offset, length))
        using (InflaterInputStream inflater = new InflaterInputStream(input))
        using (MemoryStream output = new MemoryStream())
        {
            inflater.CopyTo(output);
            return output.ToArray();
        }
    }

    /// <summary>
    /// Deflates to zlib data, as DecompressData reads it.
    /// </summary>
    public static byte[] CompressData(byte[] data, int offset, int length)
    {
        using (MemoryStream output = new MemoryStream())
        {
            using (DeflaterOutputStream deflater = new DeflaterOutputStream(output))
            {
                deflater.IsStreamOwner = false;
                deflater.Write(data, offset, length);
                deflater.Finish();
            }
            return output.ToArray();
        }
    }
    #endregion

    #region Version
    /// <summary>
    /// "a.b.c" as a number that orders versions: a * 1000000 + b * 1000 + c. Parts that are not
    /// numbers count as 0; null or empty gives 0.
    /// </summary>
    public static int GetVersionValue(string version)
    {
        if (string.IsNullOrEmpty(version))
        {
            return 0;
        }
        string[] parts = version.Trim().Split('.');
        int value = 0;
        for (int i = 0; i < parts.Length; i++)
        {
            int part;
            int.TryParse(parts[i], out part);
            value = value * 1000 + part;
        }
        return value;
    }

    /// <summary>
    /// A byte count as text: 512 is "512B", 1536 is "1.5KB", then MB and GB.
    /// </summary>
    public static string GetFormatFileSize(int size)
    {
        string[] units = { "B", "KB", "MB", "GB" };
        double value = size;
        int unit = 0;
        while (Math.Abs(value) >= 1024 && unit < units.Length - 1)
        {
            value /= 1024;
            unit++;
        }
        return value.ToString("0.##") + units[unit];
    }
    #endregion

    #region Time
    /// <summary>
    /// The local clock as a Unix timestamp in seconds.
    /// </summary>
    public static int GetLoclUnixTimeStamp()
    {
        return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// 1970-01-01 00:00 UTC in local time, so that DateTime.Now minus it gives the Unix time.
    /// </summary>
    public static DateTime GetUnixBaseDateTime()
    {
        return TimeZoneInfo.ConvertTimeFromUtc(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc), TimeZoneInfo.Local);
    }

    /// <summary>
    /// A Unix timestamp in seconds as local time.
    /// </summary>
    public static DateTime GetUnixDateTime(long timeStamp)
    {
        return GetUnixBaseDateTime().AddSeconds(timeStamp);
    }

    /// <summary>
    /// Today's weekday by the game's clock, 0 for Sunday to 6 for Saturday.
    /// </summary>
    public static int GetDayOfWeek()
    {
        return (int)GetUnixDateTime(Kernel.Instance.LogicTime).DayOfWeek;
    }

    /// <summary>
    /// The number of days in the current month by the game's clock.
    /// </summary>
    public static int GetMaxDayOfMonth()
    {
        DateTime now = GetUnixDateTime(Kernel.Instance.LogicTime);
        return DateTime.DaysInMonth(now.Year, now.Month);
    }

    /// <summary>
    /// Seconds as a clock, "hh:mm:ss", with only the parts asked for. The first part shown takes
    /// the whole of the larger parts left out: 3725 s without hours is "62:05".
    /// </summary>
    public static string GetFormatTime(int seconds, bool hour = true, bool minute = true, bool second = true)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        List<string> parts = new List<string>();
        int rest = seconds;
        if (hour)
        {
            parts.Add((rest / 3600).ToString("00"));
            rest %= 3600;
        }
        if (minute)
        {
            parts.Add((rest / 60).ToString("00"));
            rest %= 60;
        }
        if (second)
        {
            parts.Add(rest.ToString("00"));
        }
        return string.Join(":", parts.ToArray());
    }

    /// <summary>
    /// Seconds as a count in words from the language table (time_unit_day/hour/minute/second),
    /// largest unit first, leaving out the units that are 0 or not asked for: 90061 s gives the
    /// day, hour, minute and second texts for 1 each. Zero shows as 0 seconds.
    /// </summary>
    public static string GetFormatTimeForCounting(int seconds, bool hour = true, bool minute = true, bool second = true)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        StringBuilder sb = new StringBuilder();
        int rest = seconds;
        int days = rest / 86400;
        rest %= 86400;
        if (days > 0)
        {
            sb.Append(string.Format(GameMsgManager.GetMsg("common", "time_unit_day"), days));
        }
        if (hour && rest / 3600 > 0)
        {
            sb.Append(string.Format(GameMsgManager.GetMsg("common", "time_unit_hour"), rest / 3600));
        }
        rest %= 3600;
        if (minute && rest / 60 > 0)
        {
            sb.Append(string.Format(GameMsgManager.GetMsg("common", "time_unit_minute"), rest / 60));
        }
        rest %= 60;
        if (second && (rest > 0 || sb.Length == 0))
        {
            sb.Append(string.Format(GameMsgManager.GetMsg("common", "time_unit_second"), rest));
        }
        return sb.ToString();
    }

    /// <summary>
    /// How long ago timeStamp was by the game's clock, in its largest whole unit, and in
    /// updateGap the seconds after which that text should be redrawn: every second in the first
    /// minute, every minute in the first hour, then every hour, then every day.
    /// </summary>
    public static string GetTimeMsg(int timeStamp, out int updateGap)
    {
        int passed = Mathf.Max(Kernel.Instance.LogicTime - timeStamp, 0);
        if (passed < 60)
        {
            updateGap = 1;
            return string.Format(GameMsgManager.GetMsg("common", "time_unit_second"), passed);
        }
        if (passed < 3600)
        {
            updateGap = 60;
            return string.Format(GameMsgManager.GetMsg("common", "time_unit_minute"), passed / 60);
        }
        if (passed < 86400)
        {
            updateGap = 3600;
            return string.Format(GameMsgManager.GetMsg("common", "time_unit_hour"), passed / 3600);
        }
        updateGap = 86400;
        return string.Format(GameMsgManager.GetMsg("common", "time_unit_day"), passed / 86400);
    }
    #endregion

    #region Data
    /// <summary>
    /// data[key] as text (numbers too), or defaultValue when the key is missing or null.
    /// </summary>
    public static string GetJsonData(JsonData data, string key, string defaultValue)
    {
        JsonData value = GetJsonValue(data, key);
        return value == null ? defaultValue : value.ToString();
    }

    /// <summary>
    /// data[key] as a whole number (a number or numeric text), or defaultValue.
    /// </summary>
    public static int GetJsonData(JsonData data, string key, int defaultValue)
    {
        JsonData value = GetJsonValue(data, key);
        if (value == null)
        {
            return defaultValue;
        }
        if (value.IsInt)
        {
            return (int)value;
        }
        if (value.IsLong)
        {
            return (int)(long)value;
        }
        if (value.IsDouble)
        {
            return (int)(double)value;
        }
        int result;
        return int.TryParse(value.ToString(), out result) ? result : defaultValue;
    }

    /// <summary>
    /// data[key] as a number (a number or numeric text), or defaultValue.
    /// </summary>
    public static float GetJsonData(JsonData data, string key, float defaultValue)
    {
        JsonData value = GetJsonValue(data, key);
        if (value == null)
        {
            return defaultValue;
        }
        if (value.IsDouble)
        {
            return (float)(double)value;
        }
        if (value.IsInt)
        {
            return (int)value;
        }
        if (value.IsLong)
        {
            return (long)value;
        }
        float result;
        return float.TryParse(value.ToString(), System.Globalization.NumberStyles.Float,
            System.Globalization.CultureInfo.InvariantCulture, out result) ? result : defaultValue;
    }

    private static JsonData GetJsonValue(JsonData data, string key)
    {
        if (data == null || !data.IsObject || !data.Keys.Contains(key))
        {
            return null;
        }
        return data[key];
    }

    /// <summary>
    /// The server's integer list as ints. A null list gives an empty one when emptyIfNull.
    /// </summary>
    public static List<int> ConvertList(List<long> list, bool emptyIfNull = true)
    {
        if (list == null)
        {
            return emptyIfNull ? new List<int>() : null;
        }
        List<int> result = new List<int>(list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            result.Add((int)list[i]);
        }
        return result;
    }

    /// <summary>
    /// Ints as the server's integer list. A null list gives an empty one when emptyIfNull.
    /// </summary>
    public static List<long> ConvertList(List<int> list, bool emptyIfNull = true)
    {
        if (list == null)
        {
            return emptyIfNull ? new List<long>() : null;
        }
        List<long> result = new List<long>(list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            result.Add(list[i]);
        }
        return result;
    }

    /// <summary>
    /// Whether the field's text is a whole number that fits an int.
    /// </summary>
    public static bool IsInteger(InputField input)
    {
        int value;
        return int.TryParse(input.text, out value);
    }

    /// <summary>
    /// All the digits of text read as one number: "pokemon_101(Clone)" gives 101; no digits give 0.
    /// </summary>
    public static int GetAllNumberOfStr(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return 0;
        }
        string digits = Regex.Replace(text, @"[^0-9]", string.Empty);
        int value;
        return int.TryParse(digits, out value) ? value : 0;
    }

    /// <summary>
    /// A random name for a new player, short enough for the name panel's 7 characters.
    /// </summary>
    public static string GetRandomName()
    {
        string[] consonants = { "b", "d", "g", "k", "l", "m", "n", "p", "r", "s", "t", "z" };
        string[] vowels = { "a", "e", "i", "o", "u" };
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < 2; i++)
        {
            sb.Append(consonants[UnityEngine.Random.Range(0, consonants.Length)]);
            sb.Append(vowels[UnityEngine.Random.Range(0, vowels.Length)]);
        }
        sb[0] = char.ToUpper(sb[0]);
        sb.Append(UnityEngine.Random.Range(10, 100));
        return sb.ToString();
    }

    /// <summary>
    /// The battle arenas of the scene table (scenes named BattleScene3D...), or null when it
    /// holds none.
    /// </summary>
    public static string[] GetAvailableBattleScene()
    {
        List<string> scenes = new List<string>();
        foreach (string sceneName in SceneConfig.Ins.GetAllSceneConfigData().Keys)
        {
            if (sceneName.StartsWith("BattleScene3D", StringComparison.Ordinal))
            {
                scenes.Add(sceneName);
            }
        }
        return scenes.Count > 0 ? scenes.ToArray() : null;
    }

    /// <summary>
    /// Runs action and logs what it throws instead of passing it on.
    /// </summary>
    public static void TryInvoke(Action action)
    {
        try
        {
            if (action != null)
            {
                action();
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }
    #endregion

    #region Dialog
    public static void ShowDialogTips(string content)
    {
        UIManager.Instance.ShowDialogTips(content);
    }

    /// <summary>
    /// The text of key in the language table's tag group, in a tip.
    /// </summary>
    public static void ShowDialogTips(string tag, string key)
    {
        UIManager.Instance.ShowDialogTips(tag, key);
    }

    /// <summary>
    /// A yes/no dialog: onConfirm runs on yes, onCancel on no.
    /// </summary>
    public static void ShowDialogConfirmable(string content, Action onConfirm, Action onCancel = null)
    {
        UIManager.Instance.ShowDialogConfirmable(content, (DialogBase.DialogResult result, object[] args) =>
        {
            if (result == DialogBase.DialogResult.Yes)
            {
                if (onConfirm != null)
                {
                    onConfirm();
                }
            }
            else if (onCancel != null)
            {
                onCancel();
            }
        });
    }

    /// <summary>
    /// Not enough gold: asks whether to buy gold; yes runs onConfirm and opens the gold purchase.
    /// </summary>
    public static void BuyGoldHint(Action onConfirm = null)
    {
        ShowDialogConfirmable(GameMsgManager.GetMsg("common", "purchus_fail_desc_gold"), () =>
        {
            if (onConfirm != null)
            {
                onConfirm();
            }
            MallManager.Instance.BuyGold();
        });
    }

    /// <summary>
    /// Not enough copper: asks whether to get copper; yes runs onConfirm and opens the mall on its
    /// copper page.
    /// </summary>
    public static void BuyCopperHint(Action onConfirm = null)
    {
        ShowDialogConfirmable(GameMsgManager.GetMsg("common", "purchus_fail_desc_copper"), () =>
        {
            if (onConfirm != null)
            {
                onConfirm();
            }
            EventDispatcher.Instance.DispatchEvent(15001);
            EventDispatcher.Instance.DispatchEvent(EventEnum.OnUpdateMallBuyGold, null, (int)GameConst.MallPageType.CopperOrder);
        });
    }
    #endregion

    #region GameObject
    /// <summary>
    /// An instance of prefab under parent, keeping the prefab's local position, rotation and
    /// scale. A null prefab gives null.
    /// </summary>
    public static GameObject Instantiate(GameObject prefab, Transform parent)
    {
        if (prefab == null)
        {
            DYLogger.LogError("Util.Instantiate: prefab is null");
            return null;
        }
        GameObject go = Object.Instantiate(prefab) as GameObject;
        go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// Instantiate, then the instance's T.
    /// </summary>
    public static T Instantiate<T>(GameObject prefab, Transform parent) where T : Component
    {
        GameObject go = Instantiate(prefab, parent);
        return go == null ? null : go.GetComponent<T>();
    }

    /// <summary>
    /// go's T; with addIfMissing a T is added when go has none. Also called as
    /// go.GetComponent&lt;T&gt;(true).
    /// </summary>
    public static T GetComponent<T>(this GameObject go, bool addIfMissing = false) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null && addIfMissing)
        {
            component = go.AddComponent<T>();
        }
        return component;
    }

    public static T GetComponentInChild<T>(GameObject go, bool includeInactive) where T : Component
    {
        return go.GetComponentInChildren<T>(includeInactive);
    }

    /// <summary>
    /// The direct children of parent.
    /// </summary>
    public static Transform[] GetChildren(Transform parent)
    {
        Transform[] children = new Transform[parent.childCount];
        for (int i = 0; i < children.Length; i++)
        {
            children[i] = parent.GetChild(i);
        }
        return children;
    }

    /// <summary>
    /// Destroys every child of parent.
    /// </summary>
    public static void ClearChild(Transform parent)
    {
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(parent.GetChild(i).gameObject);
        }
    }
    #endregion

    #region UI
    private static Material _greyMaterial;

    /// <summary>
    /// Greys go's graphics (and its children's with includeChildren; texts only with includeText)
    /// with the grey UI material, or gives them back their own material.
    /// </summary>
    public static void SetUIWidgetGrey(GameObject go, bool grey, bool includeChildren = true, bool includeText = true)
    {
        if (go == null)
        {
            return;
        }
        if (grey && _greyMaterial == null)
        {
            _greyMaterial = new Material(Shader.Find("UI/Grey"));
        }
        Graphic[] graphics = includeChildren ? go.GetComponentsInChildren<Graphic>(true) : go.GetComponents<Graphic>();
        for (int i = 0; i < graphics.Length; i++)
        {
            if (!includeText && graphics[i] is Text)
            {
                continue;
            }
            graphics[i].material = grey ? _greyMaterial : null;
        }
    }

    /// <summary>
    /// Sets go's alpha, with its CanvasGroup (added when missing).
    /// </summary>
    public static void SetWidgetAlpha(GameObject go, float alpha)
    {
        GetComponent<CanvasGroup>(go, true).alpha = alpha;
    }

    /// <summary>
    /// Draws go at sortingOrder in the sorting layer: its Canvas (added when missing) overrides
    /// the sorting, and its renderers (effects) follow.
    /// </summary>
    public static void SetWidgetRenderOrder(GameObject go, int sortingOrder, string sortingLayerName)
    {
        Canvas canvas = GetComponent<Canvas>(go, true);
        canvas.overrideSorting = true;
        canvas.sortingLayerName = sortingLayerName;
        canvas.sortingOrder = sortingOrder;
        Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].sortingLayerName = sortingLayerName;
            renderers[i].sortingOrder = sortingOrder;
        }
    }

    /// <summary>
    /// The hex "RRGGBB" (upper case) of a colour, for rich text.
    /// </summary>
    public static string RGBColorToHex(Color color)
    {
        int r = Mathf.RoundToInt(Mathf.Clamp01(color.r) * 255);
        int g = Mathf.RoundToInt(Mathf.Clamp01(color.g) * 255);
        int b = Mathf.RoundToInt(Mathf.Clamp01(color.b) * 255);
        return string.Format("{0:X2}{1:X2}{2:X2}", r, g, b);
    }

    /// <summary>
    /// A world position in relativeTo's local space.
    /// </summary>
    public static Vector3 GetRelativeRectTransPoint(RectTransform relativeTo, Vector3 worldPos)
    {
        return relativeTo.InverseTransformPoint(worldPos);
    }

    /// <summary>
    /// The centre of target's rect in relativeTo's local space.
    /// </summary>
    public static Vector3 GetRelativeRectTransPoint(RectTransform relativeTo, RectTransform target)
    {
        return relativeTo.InverseTransformPoint(target.TransformPoint(target.rect.center));
    }

    /// <summary>
    /// The point at value (0 to 1) along a horizontal bar of the given width centred on
    /// barPosition, raised by yOffset.
    /// </summary>
    public static Vector3 GetItemPositionByValue(Vector3 barPosition, float width, float value, float yOffset)
    {
        return new Vector3(barPosition.x - width / 2 + width * value, barPosition.y + yOffset, barPosition.z);
    }

    /// <summary>
    /// The length of the state the animator is playing now, in seconds.
    /// </summary>
    public static float GetAnimLength(Animator animator)
    {
        if (animator == null)
        {
            return 0f;
        }
        return animator.GetCurrentAnimatorStateInfo(0).length;
    }

    public static void SetTimeScale(float timeScale)
    {
        Time.timeScale = timeScale;
    }

    public static void SetSystemCopyBuffer(string text)
    {
        GUIUtility.systemCopyBuffer = text;
    }

    /// <summary>
    /// Punches the camera's position by force, then calls onComplete with the camera.
    /// </summary>
    public static void PunchCam(Camera cam, float duration, Vector3 force, int vibrato, float elasticity, Action<Camera> onComplete)
    {
        cam.transform.DOPunchPosition(force, duration, vibrato, elasticity).OnComplete(() =>
        {
            if (onComplete != null)
            {
                onComplete(cam);
            }
        });
    }

    /// <summary>
    /// Renders the cameras (all cameras, by depth, when none are given) into a screen-sized
    /// texture.
    /// </summary>
    public static Texture2D CaptureScreenshot(List<Camera> cameras = null)
    {
        if (cameras == null)
        {
            cameras = new List<Camera>(Camera.allCameras);
            cameras.Sort((a, b) => a.depth.CompareTo(b.depth));
        }
        int width = Screen.width;
        int height = Screen.height;
        RenderTexture renderTexture = new RenderTexture(width, height, 24);
        for (int i = 0; i < cameras.Count; i++)
        {
            RenderTexture cachedTarget = cameras[i].targetTexture;
            cameras[i].targetTexture = renderTexture;
            cameras[i].Render();
            cameras[i].targetTexture = cachedTarget;
        }
        RenderTexture cachedActive = RenderTexture.active;
        RenderTexture.active = renderTexture;
        Texture2D texture = new Texture2D(width, height, TextureFormat.RGB24, false);
        texture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        texture.Apply();
        RenderTexture.active = cachedActive;
        Object.Destroy(renderTexture);
        return texture;
    }
    #endregion

    #region Input
    /// <summary>
    /// The screen position of the first touch, or of the mouse.
    /// </summary>
    public static Vector3 GetPointerPos()
    {
        if (Input.touchCount > 0)
        {
            return Input.GetTouch(0).position;
        }
        return Input.mousePosition;
    }

    public static bool GetPointerDown()
    {
        if (Input.touchCount > 0)
        {
            return Input.GetTouch(0).phase == TouchPhase.Began;
        }
        return Input.GetMouseButtonDown(0);
    }

    public static bool GetPointerUp()
    {
        if (Input.touchCount > 0)
        {
            TouchPhase phase = Input.GetTouch(0).phase;
            return phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
        }
        return Input.GetMouseButtonUp(0);
    }

    /// <summary>
    /// Whether the pointer is over UI.
    /// </summary>
    public static bool IsTouchedUI()
    {
        if (EventSystem.current == null)
        {
            return false;
        }
        if (Input.touchCount > 0)
        {
            return EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId);
        }
        return EventSystem.current.IsPointerOverGameObject();
    }
    #endregion
}
