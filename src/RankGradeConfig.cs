/*
 * Maps a score to a rank grade using adventure_reward_rank.json, read as an array where index i
 * holds the minimum score for grade i. It can also return a grade's minimum score.
 */
using UnityEngine;

public class RankGradeConfig : JsonConfig
{
    private static RankGradeConfig _instance;

    public RankGradeConfig(string configFileName) : base(configFileName)
    {
    }

	public RankGradeConfig(string configAB,string assetName) : base(configAB,assetName){
		this._loadBundleAsync=false;
	}

    public static RankGradeConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new RankGradeConfig("allconfig", "adventure_reward_rank.json");
            }
            return _instance;
        }
    }

    public int GetCurrentRankGrade(int score)
    {
        // With no current season info the cap is 0, so scores at or above the last threshold give
        // grade 0.
        int curHighLevel = Singleton<RankModel>.Instance.CurRankSeasonInfo == null ? 0 : Singleton<RankModel>.Instance.CurRankSeasonInfo.SeasonLimitHighLevel;

        if (score < int.Parse(this.ConfigData[1].ToString()))
        {
            return 0;
        }
        else if (score >= int.Parse(this.ConfigData[this.ConfigData.Count - 1].ToString()))
        {
            return this.ConfigData.Count - 1 >= curHighLevel ? curHighLevel : this.ConfigData.Count - 1;
        }

        // Returns one less than the first index whose threshold exceeds the score. With thresholds
        // [0, 100, 300, 600], a score of 250 first falls below 300 at index 2, giving grade 1.
        for (int i = 0; i < this.ConfigData.Count; i++)
        {
            int preTag = i;
            int curTag = int.Parse(this.ConfigData[i].ToString());
            if (score < curTag)
            {
                return preTag - 1;
            }
        }
        return 0;
    }

    public int GetCurrentRankScore(int grade)
    {
        return int.Parse(this.ConfigData[grade].ToString());
    }
}
