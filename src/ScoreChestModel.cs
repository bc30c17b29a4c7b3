/*
 * Tracks the day's score chests: the running score and, for each score threshold, whether that
 * chest has been opened. Construction resets both and records the current day through
 * SiginResetManager. InitChestStatus can be called again to clear the score and every opened flag.
 * GetChestShowInfoByID turns a threshold and an arena level into display data from the reward
 * config.
 */
using System.Collections.Generic;
using UnityEngine;

/**
 * 分值宝箱(当日)的数据类
 **/
public class ScoreChestModel : Singleton<ScoreChestModel>
{
    /// <summary>
    /// The thresholds 4, 8 and 16 also become the status dictionary keys, so they must stay
    /// distinct, since Dictionary.Add throws on a duplicate key.
    /// </summary>
    public int[] OpenScoreChestsNeed =
        {
            MinScoreChestOpenCounts, 8, MaxScoreChestOpenCounts
        };

    public const int MinScoreChestOpenCounts = 4;
    public const int MaxScoreChestOpenCounts = 16;

    // 当前的总分值
    private int curScore;

    // 每个分值宝箱是否开出的状态记录字典(键为需要打开宝箱的分数)
    private Dictionary<int, bool> scoreChestStatus = new Dictionary<int, bool>();

    public ScoreChestModel()
    {
        curScore = 0;
        // 初始化每个分值宝箱的爆箱状态
        InitChestStatus();
        //保存当天时间 便于跨天计算
        Singleton<SiginResetManager>.Instance.SaveScoreChestGetTime();
    }

    /// <summary>
    /// 当前的总分值
    /// </summary>
    public int CurTotalScore
    {
        get { return curScore; }
        set { curScore = value; }
    }

    public Dictionary<int, bool> ScoreChestStatus
    {
        get { return scoreChestStatus; }
    }

    public void InitChestStatus()
    {
        curScore = 0;
        // The dictionary is cleared before refilling, so calling this more than once does not add
        // keys twice.
        scoreChestStatus.Clear();
        for (int i = 0; i < OpenScoreChestsNeed.Length; i++)
        {
            scoreChestStatus.Add(OpenScoreChestsNeed[i], false);
        }
    }

    /// <summary>
    /// 更新当前分值宝箱点击状态的接口,点击一个，更新一个
    /// </summary>
    public void UpdateScoreChestStatus(int checkID)
    {
        // An id that is not a threshold is ignored, and marking the same chest twice leaves it
        // true.
        if (scoreChestStatus.ContainsKey(checkID))
        {
            scoreChestStatus[checkID] = true;
        }
    }

    /// <summary>
    /// 根据需求分值，竞技场等级获取当前分值宝箱开出的内容信息
    /// </summary>
    public GeneralChestShowInfo GetChestShowInfoByID(int needsScore, int arenaLev)
    {
        GeneralChestShowInfo chestShowInfo = null;
        // 根据等级去获取对应的配置数据模型
        BaseChestRewardConfigData chestConfigData =
            BaseDataConfig.Instance.GetScoreChestRewardDataByID(needsScore, arenaLev);
        // No null check is made on the config, so the threshold and level pair must have an entry.
        chestShowInfo = new GeneralChestShowInfo(chestConfigData.ChestIconName, chestConfigData.CopperMin,
            chestConfigData.CopperMax, chestConfigData.CardNum, chestConfigData.BlueCardMinNum,
            chestConfigData.PurCardMinNum, chestConfigData.GoldCardMinNum);
        return chestShowInfo;
    }
}
