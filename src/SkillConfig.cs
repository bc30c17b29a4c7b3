/*
 * Reads skill definitions from the "SkillDifine" table of SkillConfig.json, where each skill is
 * keyed "Skill_" plus its tag. GetSkillConfigDataBySkillTag parses one entry into a
 * SkillConfigData on first request and caches it by tag. Later calls return that same object.
 * DataDics resolves the table once and keeps it. Skill names and the descriptions used by the
 * long-description getter pass through GameMsgManager to get display text.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class SkillConfig : JsonConfig
{
    private static SkillConfig _instance;
    /// <summary>
    /// Field names read from every element of the damage, heal and behavior target lists.
    /// </summary>
    public const string kType = "type";
    public const string kDamage = "damege";
    public const string kEvolution = "evolution";

    //Json中的DataDics
    private Dictionary<string, GenericProperty> _dataDics;
    //已读取的技能数据缓存
    Dictionary<int, SkillConfigData> _skillConfigData = new Dictionary<int, SkillConfigData>();
    string SkillPref = "Skill_";

    public SkillConfig(string configFilePath) : base(configFilePath)
    {
    }

    public SkillConfig(string configAB, string assetName) : base(configAB, assetName)
    {
        _loadBundleAsync = false;
    }

    public static SkillConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SkillConfig("allconfig", "SkillConfig.json");
            }

            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    /// <summary>
    /// Resolved on first use and kept, so GenerProp must already hold "SkillDifine" by then.
    /// </summary>
    public Dictionary<string, GenericProperty> DataDics { get { if (_dataDics == null) _dataDics = GenerProp["SkillDifine"].AsTable(); return _dataDics; } }

    public SkillConfigData GetSkillConfigDataBySkillTag(int skillTag)
    {
        if (_skillConfigData.ContainsKey(skillTag))
        {
            return _skillConfigData[skillTag];
        }
        else
        {
            SkillConfigData result = null;
            // Tag 1001 becomes key "Skill_1001".
            string key = string.Format("{0}{1}", SkillPref, skillTag);
            if (DataDics.ContainsKey(key))
            {
                result = new SkillConfigData();
                // This local GenericProperty hides the SkillPref string field for the rest of the
                // block.
                GenericProperty SkillPref = DataDics[key];
                result.SkillTag = skillTag;
                result.SkillName = SkillPref["skill_name"].AsString();
                // The stored name is the translated message, not the raw JSON value.
                result.SkillName = GameMsgManager.GetSkillMsg(result.SkillName);
                //Add StrIntObj
                StrIntObj tempObj = null;
                Dictionary<string, GenericProperty> tempTable = null;
                List<GenericProperty> tempList = null;
                #region 获得技能详细信息
                // Keys of skill_desc are level thresholds as strings; int.Parse throws on a
                // non-numeric key. Entry order follows table enumeration.
                tempTable = SkillPref["skill_desc"].AsTable();
                foreach (var key1 in tempTable.Keys)
                {
                    tempObj = new StrIntObj(int.Parse(key1), tempTable[key1].AsString());
                    result.ShortDes.Add(tempObj);
                }

                tempTable = SkillPref["skill_long_desc"].AsTable();
                foreach (var key1 in tempTable.Keys)
                {
                    tempObj = new StrIntObj(int.Parse(key1), tempTable[key1].AsString());
                    result.LongDes.Add(tempObj);
                }
                #endregion

                result.SkillSpriteName = SkillPref["skill_sprite_name"].AsString();

                tempList = SkillPref["skill_dmg_type_target"].AsList();
                SkillConfigData.KeyValueData tarPara = null;
                for (int i = 0; i < tempList.Count; i++)
                {
                    tarPara = new SkillConfigData.KeyValueData();
                    tarPara.TarTypeInt = tempList[i][kType].AsInt();
                    tarPara.DmgTypeInt = tempList[i][kDamage].AsInt();
                    // The raw ints are cast to enums without a range check, so unknown values
                    // become unnamed enum values.
                    tarPara.TarType = (GameConst.DamageTargeAndType)tarPara.TarTypeInt;
                    tarPara.DmgType = (GameConst.DamageType)tarPara.DmgTypeInt;
                    tarPara.Evolution = tempList[i][kEvolution].AsInt();
                    result.TargetTypeList.Add(tarPara);
                }
                result.SkillSputteringDmg = SkillPref["skill_sputtering_dmg"].AsInt();

                //Heal
                tempList = SkillPref["skill_heal_target"].AsList();
                SkillConfigData.KeyValueDataHeal tarParaHeal = null;
                for (int i = 0; i < tempList.Count; i++)
                {
                    tarParaHeal = new SkillConfigData.KeyValueDataHeal();
                    tarParaHeal.TarTypeInt = tempList[i][kType].AsInt();
                    tarParaHeal.TarType = (GameConst.DamageTargeAndType)tarParaHeal.TarTypeInt;
                    tarParaHeal.Evolution = tempList[i][kEvolution].AsInt();
                    result.SkillHealTarList.Add(tarParaHeal);
                }
                //beha
                tempList = SkillPref["skill_beha_target"].AsList();
                SkillConfigData.KeyValueDataBehav tarParaBehav = null;
                for (int i = 0; i < tempList.Count; i++)
                {
                    tarParaBehav = new SkillConfigData.KeyValueDataBehav();
                    tarParaBehav.isSelf = tempList[i]["is_self_single"].AsInt();
                    // Behavior entries read beha_type and is_self_single in addition to the shared
                    // type and evolution fields.
                    tarParaBehav.TarBehaType = (GameConst.BattleMindBehaType)tempList[i]["beha_type"].AsInt();
                    tarParaBehav.TarType = (GameConst.DamageTargeAndType)tempList[i][kType].AsInt();
                    tarParaBehav.Evolution = tempList[i][kEvolution].AsInt();
                    result.SkillBehaTarList.Add(tarParaBehav);
                }

                //and condition 
                tempList = SkillPref["and_condition"].AsList();
                for (int i = 0; i < tempList.Count; i++)
                {
                    result.AndConditon.Add(tempList[i].AsInt());
                }

                //or condition 
                tempList = SkillPref["or_condition"].AsList();
                for (int i = 0; i < tempList.Count; i++)
                {
                    result.OrCondition.Add(tempList[i].AsInt());
                }

                // Only found skills are cached. A missing tag returns null and is searched again
                // on every call.
                _skillConfigData.Add(skillTag, result);
                return result;
            }
            else
            {
                return null;
            }
        }
    }
}
