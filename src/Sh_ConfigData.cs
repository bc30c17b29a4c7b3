/*
 * ScriptableObject asset holding the battle level list; each LvData carries its ID, its rewards,
 * the player's stats and a list of enemy stats. Lookups are linear scans over AllDatas by LvID.
 * GetDataByLvID returns the first match, or logs an error and returns null. GetMaxLvID returns the
 * largest LvID, or 0 on an empty list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sh_ConfigData : ScriptableObject
{
    public List<LvData> AllDatas;

    /// <summary>
    /// With duplicate IDs the earliest entry wins; callers such as Sh_LvItem test for null before
    /// entering a level.
    /// </summary>
    public LvData GetDataByLvID(int lvID)
    {
        for (int i = 0; i < AllDatas.Count; i++)
        {
            if (AllDatas[i].LvID == lvID)
            {
                return AllDatas[i];
            }
        }
        Debug.LogError("can not find the config data!!!!");
        return null;
    }

    /// <summary>
    /// IDs need not be sorted or contiguous; e.g. IDs 1, 3, 2 give 3.
    /// </summary>
    public int GetMaxLvID()
    {
        if (AllDatas.Count <= 0)
        {
            Debug.LogError("can not find the config data");
            return 0;
        }
        // Seeding with the first entry rather than 0 keeps the result correct even when every ID
        // is negative.
        int result = AllDatas[0].LvID;
        for (int i = 0; i < AllDatas.Count; i++)
        {
            if (AllDatas[i].LvID > result)
            {
                result = AllDatas[i].LvID;
            }
        }
        return result;
    }

    /* 
     * battle场景关卡数据
     */

    [System.Serializable]
    public class LvData
    {
        public string LvName;
        public int LvID;
        /// <summary>
        /// These reward amounts are added to the stored totals by Sh_CompletePanel on a win.
        /// </summary>
        public int GoldGetNum;
        public int DiamondGetNum;

        /// <summary>
        /// One stat block type serves both the player (SelfData) and each enemy; Sh_chara copies
        /// Health, MaxDmg and MinDmg from it, and Sh_Mg.CoppyData copies all six fields.
        /// </summary>
        [System.Serializable]
        public class EneryData
        {
            /// <summary>
            /// self lv
            /// </summary>
            public int Lv;

            /// <summary>
            /// self name
            /// </summary>
            public string Name;

            /// <summary>
            /// self sprite image
            /// </summary>
            public Sprite CurSprite;

            /// <summary>
            /// self health
            /// </summary>
            public int Health;

            /// <summary>
            /// self dmg
            /// </summary>
            public int MaxDmg;

            /// <summary>
            /// self dmg
            /// </summary>
            public int MinDmg;
        }

        /// <summary>
        /// 角色
        /// </summary>
        public EneryData SelfData = new EneryData();

        /// <summary>
        /// 敌人的游戏数据
        /// </summary>
        public List<EneryData> EneryDatas = new List<EneryData>();
    }
}
