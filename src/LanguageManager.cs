/*
 * Loads a per-language JSON message table and serves strings from it by dictionary name and key,
 * with an optional middle tag. The lazily created singleton is switched to a language through
 * Init, which builds the file path and reads the file. In the editor it reads from disk; elsewhere
 * it reads an asset fetched from ResourceManager under "allconfig". The text is parsed with
 * LitJson, every registered LanguageText is refreshed, and event 10004 is dispatched. LanguageText
 * objects join and leave the refresh list through RegistLanguageText and UnregistLanguageText.
 */
using UnityEngine;
using System.IO;
using System.Text;
using LitJson;
using System;
using System.Collections.Generic;

/// <summary>
/// 语言管理器
/// </summary>
public class LanguageManager : Manager
{
  /// <summary>
  /// Created on first read of Instance; the null check and assignment are not locked.
  /// </summary>
  private static LanguageManager _instance;

  private LanguageManager()
  {

  }

  public static LanguageManager Instance
  {
    get
    {
      if (_instance == null)
      {
        _instance = new LanguageManager();
      }
      return _instance;
    }
  }

  /// <summary>
  /// Set before the file is read, so it changes even when loading fails.
  /// </summary>
  private LanguageType _curLanguageType;

  private bool _inited;

  /// <summary>
  /// Keeps the previous table when a newly read file has empty content.
  /// </summary>
  private JsonData _messageData;

  /// <summary>
  /// Created on first registration; null entries are pruned during UpdateLanguageText.
  /// </summary>
  private List<LanguageText> _cachedLanguageTextList;

  public LanguageType CurLanguageType
  {
    get
    {
      return _curLanguageType;
    }
  }

  public JsonData MessageData
  {
    get
    {
      return _messageData;
    }
  }

  /// <summary>
  /// The parameterless Init always loads English before running the base initialisation.
  /// </summary>
  public override IManager Init()
  {
    Init(LanguageType.ENG);
    return base.Init();
  }

  /// <summary>
  /// 初始化语言管理器
  /// </summary>
  /// <param name="languageType">语言类型</param>
  /// <returns>初始化是否成功</returns>
  public bool Init(LanguageType languageType)
  {
    return Init(languageType, false);
  }

  /// <summary>
  /// The current scene is reloaded only when the caller asks and the load succeeded.
  /// </summary>
  public bool Init(LanguageType languageType, bool reloadScene)
  {
    bool loadRet = Init(GetLanguageFilePath(languageType), languageType);
    if (reloadScene && loadRet)
    {
      SceneManager.Instance.LoadSceneAsync(SceneManager.Instance.CurrentScene, null);
    }
    return loadRet;
  }

  /// <summary>
  /// Order matters: the table is replaced before registered texts refresh and before event 10004
  /// goes out, so both see the new language.
  /// </summary>
  private bool Init(string languageFilePath, LanguageType languageType)
  {
    _curLanguageType = languageType;

    if (LoadLanguageFile(languageFilePath))
    {
      _inited = true;

      UpdateLanguageText();

      EventDispatcher.Instance.DispatchEvent(10004, null, new object[0]);
    }
    else
    {
      _inited = false;

      DYLogger.LogError("init languagefile fail!!");
    }

    return _inited;
  }

  /// <summary>
  /// Reads _messageData[dict][tag][key], e.g. ("ui","login","title"). Returns an empty string when
  /// no table is loaded, and null without logging for any empty argument or failed lookup.
  /// </summary>
  public string GetMessageData(string messageDictName, string tag, string key)
  {
    string result = string.Empty;
    if (_messageData == null)
      return result;

    if (string.IsNullOrEmpty(messageDictName) || string.IsNullOrEmpty(tag) || string.IsNullOrEmpty(key))
      return null;

    try
    {
      result = _messageData[messageDictName][tag][key].ToString();
    }
    catch (Exception)
    {
      return null;
    }

    return result;
  }

  /// <summary>
  /// Two-level form of the lookup that logs an error before returning null for empty arguments or a
  /// failed lookup.
  /// </summary>
  public string GetMessageData(string messageDictName, string key)
  {
    string result = string.Empty;
    if (_messageData == null)
      return result;

    if (string.IsNullOrEmpty(messageDictName) || string.IsNullOrEmpty(key))
    {
      DYLogger.LogError(string.Format("can not have null key!!\nmessageDictName ={0}\nkey = {1}", messageDictName, key));
      return null;
    }

    try
    {
      result = _messageData[messageDictName][key].ToString();
    }
    catch (Exception e)
    {
      DYLogger.LogError(string.Format("get messageData fail !!\nmessageDictName = {0}\nkey = {1}\nexception mesg = {2}\ntracback = {3}", messageDictName, key, e.Message, e.StackTrace));
      return null;
    }

    return result;
  }

  /// <summary>
  /// No duplicate check; a text added twice is refreshed twice, and each List.Remove call takes out
  /// only its first occurrence.
  /// </summary>
  public void RegistLanguageText(LanguageText text)
  {
    if (_cachedLanguageTextList == null)
      _cachedLanguageTextList = new List<LanguageText>();

    _cachedLanguageTextList.Add(text);

  }

  public void UnregistLanguageText(LanguageText text)
  {
    if (_cachedLanguageTextList == null)
      return;

    _cachedLanguageTextList.Remove(text);
  }

  /// <summary>
  /// CHT gives "zh-HK" and JAP gives "ja-JP"; CHS, ENG and any other type fall through to "zh-CN".
  /// </summary>
  public string GetCultureInfoLanguageName(LanguageType type)
  {
    string result = "zh-CN";
    switch (type)
    {
      case LanguageType.CHS:
        result = "zh-CN";
        break;
      case LanguageType.CHT:
        result = "zh-HK";
        break;
      case LanguageType.JAP:
        result = "ja-JP";
        break;
    }
    return result;
  }

  private void UpdateLanguageText()
  {
    if (_cachedLanguageTextList == null)
      return;

    // Walks backwards so RemoveAt does not shift entries that are still to be visited.
    for (int i = _cachedLanguageTextList.Count - 1; i > -1; --i)
    {
      if (_cachedLanguageTextList[i] == null)
        _cachedLanguageTextList.RemoveAt(i);
      else
        _cachedLanguageTextList[i].UpdateText();
    }
  }

  /// <summary>
  /// Returns false only when the read text is null or empty, leaving the current table in place.
  /// </summary>
  private bool LoadLanguageFile(string LanguageFilePath)
  {
    string fileContent;
    if (Application.isEditor)
    {
      using (FileStream fs = new FileStream(LanguageFilePath, FileMode.Open))
      {
        byte[] datas = new byte[fs.Length];
        fs.Read(datas, 0, datas.Length);
        fs.Close();

        fileContent = Encoding.UTF8.GetString(datas);
      }
    }
    else
    {
      // For example, ".../language_chs.json" becomes the asset name "language_chs".
      string fileName = Path.GetFileNameWithoutExtension(LanguageFilePath);
      UnityEngine.Object obj = ResourceManager.Instance.GetLoadedAsset("allconfig", fileName);
      TextAsset txt = obj as TextAsset;
      fileContent = txt.text;
      // The asset is unloaded once its text has been copied into fileContent.
      Resources.UnloadAsset(txt);
    }

    if (string.IsNullOrEmpty(fileContent))
      return false;

    _messageData = JsonMapper.ToObject(fileContent);

    return true;
  }

  public static string GetLanguageFileName(LanguageType languageType)
  {
    // For example, LanguageType.CHS becomes "language_chs.json".
    return string.Format("{0}_{1}.json", "language", languageType.ToString().ToLower());
  }

  public static string GetLanguageFilePath(LanguageType languageType)
  {
    // For example, CHS gives "<dataPath>/Game/Config/Language/language_chs.json"; the folder
    // string ends in a slash, so the name is joined directly.
    return string.Format("{0}/{1}{2}", Application.dataPath, "Game/Config/Language/", LanguageManager.GetLanguageFileName(languageType));
  }
}
