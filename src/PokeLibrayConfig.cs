/*
 * Holds two lookup tables: display settings for each library search type, and the maximum
 * equipment level for each rarity. Both lookups scan linearly and return the first match, and each
 * falls back to a default value when nothing matches.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 精英兽图鉴中检索的数据模型
/// </summary>
public class PokeLibrayConfig : ScriptableObject
{
    [Header("精灵技能特效与动画配置")]
    public LibraItemData[] AllLibDatas;

    [Header("装备稀有度等级对应表")]
    public List<EquipLvLimitData> AllEquipLvLmtDatas;

    [Header("伤害目标文字颜色")]
    public Color DmgTexColor=Color.red;

    /// <summary>
    /// 根据类型获取对于检索类型的配置
    /// </summary>
    /// <param name="type"></param>
    public LibraItemData GetItemDataByLibrType(GameConst.PokeLibIType type)
    {
        for (int i = 0; i < AllLibDatas.Length; i++)
        {
            if (AllLibDatas[i].CurType == type)
            {
                return AllLibDatas[i];
            }
        }

        // A missing type yields a fresh LibraItemData with empty strings and its default colors
        // instead of null, so callers can read its fields without a null check.
        return new LibraItemData();
    }

    /// <summary>
    /// 单个图鉴检索配置
    /// </summary>
    [System.Serializable]
    public class LibraItemData
    {
        [Tooltip("对应检索类型~")]
        public GameConst.PokeLibIType CurType;

        [Tooltip("图标Icon名称")]
        public string SpriteName = string.Empty;

        [Tooltip("描述")]
        public string ParDesStr = string.Empty;

        [Tooltip("数字颜色")]
        public Color NumTextColor = new Color(0,0,0,255);

        [Tooltip("数字描边颜色")]
        public Color NumTextOutlineColor = Color.red;
    }

    /// <summary>
    /// 装备稀有度等级对应表
    /// </summary>
    [System.Serializable]
    public class EquipLvLimitData
    {
        //1-5依次:普通，稀有，精英，史诗，神话
        public int equipRarity;
        public int equipMaxLv;
    }

    /// <summary>
    /// 根据装备稀有度获取对应的装备等级限制
    /// </summary>
    /// <param name="rarity"></param>
    /// <returns></returns>
    public int GetEquipRarityLimit(int rarity)
    {
        int _val = 0;

        for (int i = 0; i < AllEquipLvLmtDatas.Count; i++)
        {
            if (AllEquipLvLmtDatas[i].equipRarity== rarity)
            {
                return AllEquipLvLmtDatas[i].equipMaxLv;
            }
        }

        // A rarity with no row returns 0 as its level cap, and a rarity listed twice uses its
        // first row.
        return _val;
    }

}
