/*
 * Builds league info from legue_define.json, whose top-level keys are league tags as strings. Each
 * league has nested badges, and each badge has mission tags and item rewards. Every query rebuilds
 * fresh SigLegueInfo objects from the parsed table, and none are cached. GetMaxIndexLegueInfo
 * combines this with the player's league tags from InfoManager. GetNextLegutInfo then looks for
 * the league whose Index is one higher. GetMissionBelongBadge scans every league's badges to map a
 * mission tag back to its badge.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class SigMLegueConfig : JsonConfig
{
    private static SigMLegueConfig _instance;

    public SigMLegueConfig(string configFilePath) : base(configFilePath)
    {
    }

    public SigMLegueConfig(string configAB, string assetName) : base(configAB, assetName)
    {
        _loadBundleAsync = false;
    }

    public static SigMLegueConfig Ins
    {
        get
        {
            if (_instance == null)
            {
                // Created on first access from bundle "allconfig"; later calls reuse the same
                // instance and its parsed table.
                _instance = new SigMLegueConfig("allconfig", "legue_define.json");
            }

            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }
    /// <summary>
    /// 获取MissionLegueTag获得联盟信息
    /// </summary>
    /// <param name="tag"></param>
    /// <returns></returns>
    public SigLegueInfo GetSigLegueInfoByTag(int tag)
    {
        // Stays null when the tag has no entry, so callers must check before reading fields.
        SigLegueInfo tarInfo = null;
        string tagKey = tag.ToString();
        if(GenerProp.ContainKey(tagKey))
        {
            tarInfo = new SigLegueInfo();
            tarInfo.Index = GenerProp[tagKey]["index"].AsInt();
            tarInfo.LegueTag = GenerProp[tagKey]["legue_tag"].AsInt();
            tarInfo.LegueName = GenerProp[tagKey]["legue_name"].AsString();
            tarInfo.UnLockBadgeNum = GenerProp[tagKey]["unlock_badge_score"].AsInt();
            tarInfo.FirsetLegueMission = GenerProp[tagKey]["first_legue_mission"].AsInt();

            List<GenericProperty> badgeList = GenerProp[tagKey]["badge_list"].AsList();
            tarInfo.BadgeList = new List<SigLegueInfo.BadgeInfo>();
            for (int i = 0; i < badgeList.Count; i++)
            {
                SigLegueInfo.BadgeInfo badgeInfo = new SigLegueInfo.BadgeInfo();
                // Each badge records its owner from the entry's legue_tag field, not from the
                // lookup key.
                badgeInfo.OwnerLegueTag = tarInfo.LegueTag;
                badgeInfo.BadgeTag = badgeList[i]["badge_tag"].AsInt();
                badgeInfo.BadgeName = badgeList[i]["badge_name"].AsString();
                badgeInfo.BadgeSpriteName = badgeList[i]["badge_sprite_name"].AsString();
                badgeInfo.BadgeLockLv = badgeList[i]["badge_lock_level"].AsInt();
                badgeInfo.BadgeDescLabel = badgeList[i]["badge_desc_label"].AsString();
                // badge_mission is a flat list of mission tags, copied in order.
                List<GenericProperty> badgeMisList = badgeList[i]["badge_mission"].AsList();
                badgeInfo.Missions = new List<int>();
                for (int j = 0; j < badgeMisList.Count; j++)
                {
                    badgeInfo.Missions.Add(badgeMisList[j].AsInt());
                }
                badgeInfo.BadgePrefectNum = badgeList[i]["badge_prefect_num"].AsInt();
                // Each reward entry becomes one SystemItemInfo built from item_tag and item_count.
                List<GenericProperty> badgeRewards = badgeList[i]["badge_reward"].AsList();
                badgeInfo.BadgeReward = new List<SystemItemInfo>();
                for (int j = 0; j < badgeRewards.Count; j++)
                {
                    SystemItemInfo sysItem = new SystemItemInfo();
                    sysItem.ItemTag = badgeRewards[j]["item_tag"].AsInt();
                    sysItem.Num = badgeRewards[j]["item_count"].AsInt();
                    badgeInfo.BadgeReward.Add(sysItem);
                }


                tarInfo.BadgeList.Add(badgeInfo);

            }

        }


        return tarInfo;
    }
    /// <summary>
    /// 获取所有的联盟信息
    /// </summary>
    /// <returns></returns>
    public List<SigLegueInfo> GetAllLegInfos()
    {
        // Order follows the table's key enumeration. int.Parse throws if a top-level key is not an
        // integer string.
        List<SigLegueInfo> tarList = new List<SigLegueInfo>();
        Dictionary<string, GenericProperty> dic = GenerProp.AsTable();
        foreach (string tag in dic.Keys)
        {
            int tagInt = int.Parse(tag);

            tarList.Add(GetSigLegueInfoByTag(tagInt));
        }

        return tarList;
    }
    /// <summary>
    /// 获取玩家目前达到的最高Index的联盟
    /// </summary>
    /// <returns></returns>
    public SigLegueInfo GetMaxIndexLegueInfo()
    {
        // Requires MissionLegueInfo to be non-empty, because the first element seeds the search.
        // Every tag in it must exist in the config, or reading Index on the null result fails.
        SigLegueInfo tarInfo = GetSigLegueInfoByTag(InfoManager.Instance.CurPlayerInfo.MissionLegueInfo[0]);
        
        // The comparison is strictly greater, so the earliest league wins on ties. For example,
        // tags whose Index values are 2, 5, 3 yield the league with Index 5.
        for (int i = 0; i < InfoManager.Instance.CurPlayerInfo.MissionLegueInfo.Count; i++)
        {
            SigLegueInfo tempInfo = GetSigLegueInfoByTag(InfoManager.Instance.CurPlayerInfo.MissionLegueInfo[i]);
            if(tempInfo.Index > tarInfo.Index)
            {
                tarInfo = tempInfo;
            }
        }
        return tarInfo;
    }
    /// <summary>
    /// 获取下个legue
    /// </summary>
    /// <returns></returns>
    public SigLegueInfo GetNextLegutInfo()
    {
        SigLegueInfo legueInfo = null;
        // If the player's highest Index is 2, this looks for the league with Index 3. It returns
        // null when no league has the next Index.
        int maxIndex = GetMaxIndexLegueInfo().Index;

        Dictionary<string, GenericProperty> tarDic = GenerProp.AsTable();
        foreach(string tag in tarDic.Keys)
        {
            int tagNum = int.Parse(tag.ToString());
            // Each key is parsed and fully rebuilt to compare Index; a match is rebuilt once more
            // before returning.
            if(maxIndex + 1 == GetSigLegueInfoByTag(tagNum).Index)
            {
                legueInfo = this.GetSigLegueInfoByTag(tagNum);
                break;
            }
        }
        return legueInfo;
    }

    /// <summary>
    /// 获取mission属于的badge
    /// </summary>
    /// <param name="missionTag"></param>
    /// <returns></returns>
    public int GetMissionBelongBadge(int missionTag)
    {
        // Returns 0 when no badge lists the mission. Otherwise it returns the first match in table
        // and list order.
        int badgeTag = 0;

        List<SigLegueInfo> alllegss = GetAllLegInfos();
        for (int i = 0; i < alllegss.Count; i++)
        {
            for (int j = 0; j < alllegss[i].BadgeList.Count; j++)
            {
                for (int k = 0; k < alllegss[i].BadgeList[j].Missions.Count; k++)
                {
                    if(alllegss[i].BadgeList[j].Missions[k] == missionTag)
                    {
                        return alllegss[i].BadgeList[j].BadgeTag;
                    }
                }
            }
        }

        return badgeTag;
    }

}
