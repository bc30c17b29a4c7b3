using System;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The game's log: the static methods write through UnityEngine.Debug. After Instance.Init, every
/// log line of the engine, from any thread, is also kept, except the types in UnLog2FileType, and
/// SaveLog2File appends the kept lines to the day's log file under persistentDataPath/Log.
/// </summary>
public class DYLogger
{
    private static DYLogger _instance;

    public static DYLogger Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DYLogger();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Log types that are not kept for the log file.
    /// </summary>
    public static LogType[] UnLog2FileType = new LogType[0];

    private readonly object _lock = new object();
    private StringBuilder _cachedLog = new StringBuilder();
    private string _logDir;
    private string _platform;
    private bool _inited;

    private DYLogger()
    {
    }

    /// <summary>
    /// Starts keeping log lines; platform goes into the log file name. Only the first call counts.
    /// </summary>
    public void Init(string platform)
    {
        if (_inited)
        {
            return;
        }
        _inited = true;
        _platform = platform;
        _logDir = Path.Combine(Application.persistentDataPath, "Log");
        Application.logMessageReceivedThreaded += OnLogMessageReceived;
    }

    /// <summary>
    /// Appends the lines kept since the last save to persistentDataPath/Log/log_[platform]_[yyyyMMdd].txt.
    /// </summary>
    public void SaveLog2File()
    {
        if (!_inited)
        {
            return;
        }
        string content;
        lock (_lock)
        {
            if (_cachedLog.Length == 0)
            {
                return;
            }
            content = _cachedLog.ToString();
            _cachedLog.Length = 0;
        }
        try
        {
            if (!Directory.Exists(_logDir))
            {
                Directory.CreateDirectory(_logDir);
            }
            string filePath = Path.Combine(_logDir, string.Format("log_{0}_{1}.txt", _platform, DateTime.Now.ToString("yyyyMMdd")));
            File.AppendAllText(filePath, content, Encoding.UTF8);
        }
        catch (Exception e)
        {
            // Written straight to the console: a log call here would be kept for the file again.
            Console.Error.WriteLine("SaveLog2File fail: " + e.Message);
        }
    }

    private void OnLogMessageReceived(string condition, string stackTrace, LogType type)
    {
        if (Array.IndexOf(UnLog2FileType, type) >= 0)
        {
            return;
        }
        lock (_lock)
        {
            _cachedLog.AppendFormat("[{0}][{1}] {2}\n", DateTime.Now.ToString("HH:mm:ss.fff"), type, condition);
            if (!string.IsNullOrEmpty(stackTrace))
            {
                _cachedLog.Append(stackTrace).Append('\n');
            }
        }
    }

    #region Log
    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void LogFormat(string format, params object[] args)
    {
        Debug.LogFormat(format, args);
    }

    public static void LogFormat(UnityEngine.Object context, string format, params object[] args)
    {
        Debug.LogFormat(context, format, args);
    }

    public static void LogWarning(object message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarning(object message, UnityEngine.Object context)
    {
        Debug.LogWarning(message, context);
    }

    public static void LogWarningFormat(string format, params object[] args)
    {
        Debug.LogWarningFormat(format, args);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    public static void LogError(object message, UnityEngine.Object context)
    {
        Debug.LogError(message, context);
    }

    public static void LogErrorFormat(string format, params object[] args)
    {
        Debug.LogErrorFormat(format, args);
    }

    public static void LogException(Exception exception)
    {
        Debug.LogException(exception);
    }
    #endregion
}
