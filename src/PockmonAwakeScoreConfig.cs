using System.Collections.Generic;

/// <summary>
/// pokemon_awake_score.json: awake level (decimal text) to the awake score that reaches it.
/// </summary>
public class PockmonAwakeScoreConfig : JsonConfig
{
    private static PockmonAwakeScoreConfig _instance;

    public PockmonAwakeScoreConfig(string configFilePath) : base(configFilePath)
    {
    }

    public PockmonAwakeScoreConfig(string configAB, string assetName) : base(configAB, assetName)
    {
        _loadBundleAsync = false;
    }

    public static PockmonAwakeScoreConfig Ins
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PockmonAwakeScoreConfig("allconfig", "pokemon_awake_score.json");
            }
            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    /// <summary>
    /// Every configured score, ascending; a new list on each call.
    /// </summary>
    public List<int> GetAllScores()
    {
        List<int> scores = new List<int>();
        var table = GenerProp.AsTable();
        foreach (string key in table.Keys)
        {
            scores.Add(table[key].AsInt());
        }
        scores.Sort();
        return scores;
    }

    /// <summary>
    /// The score of an awake level; a level with no entry (awake 0) gives 0.
    /// </summary>
    public int GetAwakeScoreByAwakeLv(int awakeLv)
    {
        return GenerProp[awakeLv.ToString()].AsInt();
    }
}
