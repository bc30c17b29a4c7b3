/*
 * Keeps an ordered table of achievement tiers and maps a score to a tier's level, its upper score
 * bound or its icon. All three lookups share one rule: take the first entry whose MaxScore is
 * above the score, and clamp scores at or past the last entry's MaxScore to that last entry, so
 * entries are expected in ascending MaxScore order.
 */
using UnityEngine;

/// <summary>
/// 成就配置文件~
/// </summary>
public class AchiClientData : ScriptableObject
{
    [Header("成就等级分数对应关系~")]
    public AchiItem[] AllDatas;


    /// <summary>
    /// 通过当前成就值获取等级数值
    /// </summary>
    /// <param name="score"></param>
    public int GetLvByScore(int score)
    {
        // Entries are scanned in array order; with MaxScore 100 (level 1) and 300 (level 2), a
        // score of 150 skips the first and stops at level 2.
        int _CurLv = 0;
        for (int i = 0; i < AllDatas.Length; i++)
        {
            if (score < AllDatas[i].MaxScore)
            {
                _CurLv = AllDatas[i].Level;
                break;
            }
        }

        // Scores past the table clamp to the last tier, so 500 gives level 2; AllDatas needs at
        // least one entry or this index throws.
        if (score >= AllDatas[AllDatas.Length - 1].MaxScore)
        {
            _CurLv = AllDatas[AllDatas.Length - 1].Level;
        }
        return _CurLv;
    }

    /// <summary>
    /// 通过当前成就值获取对应等级的分数上限
    /// </summary>
    /// <param name="score"></param>
    public int GetNearScore(int score)
    {
        // Returns the bound of the tier the score falls in, so 150 gives 300 with the table above,
        // while a score past the end returns the last MaxScore itself.
        int _MaxScore = 0;
        for (int i = 0; i < AllDatas.Length; i++)
        {
            if (score < AllDatas[i].MaxScore)
            {
                _MaxScore = AllDatas[i].MaxScore;
                break;
            }
        }

        if (score >= AllDatas[AllDatas.Length - 1].MaxScore)
        {
            _MaxScore = AllDatas[AllDatas.Length - 1].MaxScore;
        }
        return _MaxScore;
    }

    /// <summary>
    /// 根据当前分数获取精灵ICON
    /// </summary>
    /// <param name="score"></param>
    public Sprite GetSpriteByScore(int score)
    { 
        Sprite _CurDes = null;
        for (int i = 0; i < AllDatas.Length; i++)
        {
            if (score < AllDatas[i].MaxScore)
            {
                _CurDes = AllDatas[i].CurSprite;
                break;
            }
        }

        if (score >= AllDatas[AllDatas.Length - 1].MaxScore)
        {
            _CurDes = AllDatas[AllDatas.Length - 1].CurSprite;
        }

        return _CurDes;
    }

    /// <summary>
    /// 单个成就数据模型
    /// </summary>
    [System.Serializable]
    public class AchiItem
    {
        public int Level;
        public int MaxScore;
        public Sprite CurSprite;
    }
}
