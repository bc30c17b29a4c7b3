/*
 * Inspector-filled list of special model offsets, looked up by pokemon tag and evolution rank;
 * pairs with no entry get a zero offset.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 精灵形象偏移配置
/// </summary>
public class PokeModelEftData : ImplMonoBehaviour
{
    [System.Serializable]
    public class PockModelOftData
    {
        [Header("精灵 Tag + 进化等级")]
        public int PokeTag;                      //精灵Tag进化等级
        public Vector3 OffsetData;              //精灵形象偏移量
    }

    [Header("特别精灵偏移数据")]
    public List<PockModelOftData> OffDatas;     //特别数据 精灵偏移配置

    /// <summary>
    /// 获取模型偏移数据
    /// </summary>
    /// <param name="tag"></param>
    /// <param name="rank"></param>
    /// <returns></returns>
    public Vector3 GetModelOftData(int tag, int rank)
    {
        // Tag and rank are packed as tag*10+rank, so tag 25 at rank 3 matches an entry with
        // PokeTag 253; this only stays unique while rank is below 10.
        int pokeTag = tag * 10 + rank;

        // Linear scan in list order; when keys repeat, the first matching entry wins.
        for (int i = 0; i < OffDatas.Count; i++)
        {
            if (OffDatas[i].PokeTag == pokeTag)
            {
                return OffDatas[i].OffsetData;
            }
        }
        return Vector3.zero;               
    }
}
