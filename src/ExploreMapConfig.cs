/*
 * Reads the explore map JSON, whose four sections (Power_reward, Question, Level, task) are keyed
 * by a tag written as a string. Each getter indexes the section and then the tag, and hands the
 * node to a small data class that copies out the fields it needs. The question class also takes an
 * answer order supplied by the caller. Getters return null when ConfigData is not loaded.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine.EventSystems;

public class MapTargetConfigData
{
    public const string TargetTitlePrefex = "title";
    public const string TargetDescPrefex = "desc";

    public string TargetTitle;
    public string TargetDesc;

    public MapTargetConfigData(JsonData data)
    {
        TargetTitle = Util.GetJsonData(data, TargetTitlePrefex, string.Empty);
        TargetDesc = Util.GetJsonData(data, TargetDescPrefex, string.Empty);
    }
}

public class MapLevelConfigData
{
    public const string LevelSceneIDPrefex = "scene";
    public const string LevelChapterPrefex = "chapter";
    public const string LevelTitlePrefex = "title";

    public int SceneID;
    public string LevelChapter;
    public string LevelTitle;

    public MapLevelConfigData(JsonData data)
    {
        // The scene value must be a numeric string. int.Parse throws FormatException on anything
        // else, including the empty-string default passed here.
        SceneID = int.Parse(Util.GetJsonData(data, LevelSceneIDPrefex, string.Empty));
        LevelChapter = Util.GetJsonData(data, LevelChapterPrefex, string.Empty);
        LevelTitle = Util.GetJsonData(data, LevelTitlePrefex, string.Empty);
    }
}

public class MapPowerConfigData
{
    public const string namePrefex = "name";
    public const string descPrefex = "desc";

    public int PowerTag;
    public string PowerName;
    public string PowerDescription;

    /// <summary>
    /// PowerTag is not read from the JSON; it repeats the tag the caller looked up.
    /// </summary>
    public MapPowerConfigData(JsonData data, int powerTag)
    {
        PowerTag = powerTag;
        PowerName = Util.GetJsonData(data, namePrefex, string.Empty);
        PowerDescription = Util.GetJsonData(data, descPrefex, string.Empty);
    }
}

public class MapQuestionConfigData
{
    public const string questionPrefex = "question";
    public const string answerPrefex = "answer";

    public string QuestionName;
    public List<string> AnswerOptions = new List<string>();

    /// <summary>
    /// answers maps each display position to an answer key, and it needs at least as many entries
    /// as the answer object has.
    /// </summary>
    public MapQuestionConfigData(JsonData data, List<int> answers)
    {
        QuestionName = Util.GetJsonData(data, questionPrefex, string.Empty);
        // With answers [2,0,1] over three answers, AnswerOptions becomes answer "2", "0", "1" in
        // that order. A shorter list makes answers[i] throw ArgumentOutOfRangeException.
        for (int i = 0; i < data[answerPrefex].Count; i++)
        {
            string a = data[answerPrefex][string.Format("{0}", answers[i])].ToString();
            AnswerOptions.Add(a);
        }
    }
}

public class ExploreMapConfig : JsonConfig
{
    private const string MapPowerHead = "Power_reward";
    private const string MapQstHead = "Question";
    private const string MapLevelHead = "Level";
    private const string MapTargetHead = "task";

    private static ExploreMapConfig _instance = null;

    public ExploreMapConfig(string configFilePath)
        : base(configFilePath)
    {
    }

    /// <summary>
    /// The singleton uses this constructor, which also turns off _loadBundleAsync for this
    /// instance.
    /// </summary>
    public ExploreMapConfig(string configAB, string assetName)
        : base(configAB, assetName)
    {
        _loadBundleAsync = false;
    }

    public static ExploreMapConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ExploreMapConfig("allconfig", "ExploreConfig.json");
            }
            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    public MapPowerConfigData GetMapPowerConfigDataByTag(int powerTag)
    {
        MapPowerConfigData configData = null;

        if (ConfigData != null)
        {
            JsonData jd = ConfigData[MapPowerHead][string.Format("{0}", powerTag)];

            configData = new MapPowerConfigData(jd, powerTag);
        }
        return configData;
    }

    /// <summary>
    /// answerList is passed through unchanged; its order sets the order of the answer options in
    /// MapQuestionConfigData.
    /// </summary>
    public MapQuestionConfigData GetMapQuestionConfigDataByTag(int qstTag, List<int> answerList)
    {
        MapQuestionConfigData configData = null;
        if (ConfigData != null)
        {
            JsonData jd = ConfigData[MapQstHead][string.Format("{0}", qstTag)];
            configData = new MapQuestionConfigData(jd, answerList);
        }
        return configData;
    }

    public MapLevelConfigData GetMapLevelConfigDataByTag(int levelTag)
    {
        MapLevelConfigData configData = null;

        if (ConfigData != null)
        {
            JsonData jd = ConfigData[MapLevelHead][string.Format("{0}", levelTag)];

            configData = new MapLevelConfigData(jd);
        }
        return configData;
    }

    /// <summary>
    /// Takes the tag as a string, so non-numeric task keys can be looked up, and the format call
    /// leaves the tag unchanged.
    /// </summary>
    public MapTargetConfigData GetMapTargetConfigDataByTag(string targetTag)
    {
        MapTargetConfigData configData = null;

        if (ConfigData != null)
        {
            JsonData jd = ConfigData[MapTargetHead][string.Format("{0}", targetTag)];
            configData = new MapTargetConfigData(jd);
        }
        return configData;
    }
}
