/*
 * Keeps the training ground's difficulty entries, each with a level range, a reward count and a
 * prefab, and finds an entry by its difficulty tag.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 训练场不同难度配置数据
/// </summary>
public class TrainDifConfig : ScriptableObject
{
    public List<TrainDifInfo> CurDifInfo;

    /// <summary>
    /// 通过难度标识获取难度配置
    /// </summary>
    /// <param name="difTag"></param>
    /// <returns></returns>
    public TrainDifInfo GetDifInfoByDifTag(int difTag)
    {
        // The result stays null when no entry has a matching DifTag, and callers must check for
        // this before they use it.
        TrainDifInfo _CurInfo = null;
        for (int i = 0; i < CurDifInfo.Count; i++)
        {
            // The first matching entry is returned, so if tags repeat, the entries after it are
            // never reached.
            if (CurDifInfo[i].DifTag == difTag)
            {
                return CurDifInfo[i];
            }
        }

        return _CurInfo;
    }

    /// <summary>
    /// 单个难度的配置数据
    /// </summary>
    [System.Serializable]
    public class TrainDifInfo
    {
        //难度标签
        public int DifTag;

        //难度描述~
        public string DifDes;

        //满足当前难度的，误你当前人物的最小等级
        public int MinLv;

        //当前难度的最大建立
        public int MaxLv;

        public int RewardCount;

        //对应死亡领地prefab
        public GameObject ItemPrefGO;
    }
}
