/*
 * Looks up localized text in the "GameMsg" table of LanguageManager by an interface tag and a key,
 * and falls back to the key itself when the lookup comes back empty. Thin static helpers fix the
 * tag for skill, buff and item descriptions. GetNumText builds a number word from per-digit
 * entries under "number_pattern". GetCorrectSkillLongDesc replaces bracketed placeholders in a
 * skill description with values taken from the skill and from the battle pokemon's buffs, each
 * wrapped in a color string from the battle UI. Only GetNumText is an instance method, reached
 * through the lazily created Instance.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class GameMsgManager : Manager
{
    private static GameMsgManager _instance;

    /// <summary>
    /// The constructor is private, so the Instance getter is the only way to obtain an object; it
    /// creates one on first access.
    /// </summary>
    private GameMsgManager()
    {

    }

    public static GameMsgManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameMsgManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Delegates with checkKey false, so an empty key is still passed to the lookup.
    /// </summary>
    public static string GetMsg(string interfaceTag, string key)
    {
        return GetMsg(interfaceTag, key, false);
    }

    /// <summary>
    /// With checkKey true, an empty or null key returns an empty string without any lookup.
    /// Otherwise a missing entry returns the key unchanged, so the caller sees the raw key rather
    /// than an empty label. When checkKey is false and the key is null, the result can be null.
    /// </summary>
    public static string GetMsg(string interfaceTag, string key, bool checkKey)
    {
        string result = string.Empty;

        if (checkKey && string.IsNullOrEmpty(key))
        {
            return result;
        }

        result = LanguageManager.Instance.GetMessageData("GameMsg", interfaceTag, key);

        return string.IsNullOrEmpty(result) ? key : result;
    }

    /// <summary>
    /// A call with exactly one extra bool argument binds to the checkKey overload instead of this
    /// one. A null args array skips string.Format, so a message containing braces is returned as
    /// stored.
    /// </summary>
    public static string GetMsg(string interfaceTag, string key, params object[] args)
    {
        return args != null ? string.Format(GetMsg(interfaceTag, key), args) : GetMsg(interfaceTag, key);
    }

    /// <summary>
    /// 获取技能信息
    /// </summary>
    public static string GetSkillMsg(string key)
    {
        // Same fallback as GetMsg, with the tag fixed to "skill_desc"; an unknown key comes back
        // unchanged.
        string result = string.Empty;

        result = LanguageManager.Instance.GetMessageData("GameMsg", "skill_desc", key);

        return string.IsNullOrEmpty(result) ? key : result;
    }

    /// <summary>
    /// 获取Buff信息
    /// </summary>
    public static string GetBuffMsg(string key)
    {
        // Uses the "buff_desc" tag; a missing entry yields the key itself.
        string result = string.Empty;

        result = LanguageManager.Instance.GetMessageData("GameMsg", "buff_desc", key);

        return string.IsNullOrEmpty(result) ? key : result;
    }

    /// <summary>
    /// 获取物品信息
    /// </summary>
    public static string GetSysItemMsg(string key)
    {
        // Uses the "item_desc" tag; a missing entry yields the key itself.
        string result = string.Empty;

        result = LanguageManager.Instance.GetMessageData("GameMsg", "item_desc", key);

        return string.IsNullOrEmpty(result) ? key : result;
    }

    /// <summary>
    /// Builds a number word from digit entries. Values above 99 are clamped to 99, and negative
    /// values return an empty string. A single digit maps to "num_N", except that 2 uses
    /// "num_2_special" when measureWord is true. Two digits combine tens word, "num_10" and units
    /// word, with a tens digit of 1 and a units digit of 0 omitted. For example, 10 gives only
    /// num_10; 25 gives num_2, num_10, num_5; 30 gives num_3, num_10. Missing entries show up as
    /// their keys, for example "num_5".
    /// </summary>
    public string GetNumText(int num, bool measureWord = true)
    {
        string result = string.Empty;
        if (num > 99)
        {
            num = 99;
        }
        if (num >= 0)
        {
            if (num.ToString().Length == 1)
            {
                string numKey;
                if (num == 2 && measureWord)
                {
                    numKey = "num_2_special";
                }
                else
                {
                    numKey = string.Format("num_{0}", num.ToString());
                }
                result = GetMsg("number_pattern", numKey);
            }
            else
            {
                // For a tens digit of 1 the tens word is left empty, so 12 reads as ten-two rather
                // than one-ten-two.
                string ten = num.ToString() [0] == '1' ? string.Empty : GetMsg("number_pattern", string.Format("num_{0}", num.ToString() [0]));
                string tenMsg = GetMsg("number_pattern", "num_10");
                string bit = num.ToString() [1] == '0' ? string.Empty : GetMsg("number_pattern", string.Format("num_{0}", num.ToString() [1]));
                result = string.Format("{0}{1}{2}", ten, tenMsg, bit);
            }
        }
        return result;
    }

    ///<summary>
    ///矫正技能描述中的字段
    ///</summary>
    /// GameConst.BuffTag.kBuffPowerUp,GameConst.BuffTag.kBuffPowerDown:SkillType:Modify 增益
    /// GameConst.BuffTag.kBuffHealUp,GameConst.BuffTag.kBuffHealDown:SkillType:Modify 恢复增益
    public static string GetCorrectSkillLongDesc(string originDesc, PokeSkillInfo skillInfo, BattlePokeInfo pokeInfo)
    {
        // Each placeholder is replaced in the copy held by value, while matching runs over
        // originDesc. The replacements therefore cannot create new matches.
        string value = originDesc;

        // The lookbehind and lookahead require the surrounding square brackets but keep them out
        // of match.Value, so a match is a bare token such as "Damage_Type:F". The key is one word
        // followed by optional suffixes. The suffixes must appear in the fixed order of the
        // pattern: the damage letters, H, G or Null first, and then HU, HD, AU, AD, CU or CD.
        var regex = new Regex(@"(?<=\[)(?<key>\w+(:N)?(:P)?(:C)?(:F)?(:T)?(:R)?(:K)?(:I)?(:H)?(:G)?(:Null)?)(:HU)?(:HD)?(:AU)?(:AD)?(:CU)?(:CD)?(?=\])");

        MatchCollection collection = regex.Matches(originDesc);
        foreach (Match match in collection)
        {
            string keyStr = match.Value;

            string type = match.Value;

            int skillType = 0;
            string appendType = string.Empty;
            // Splits at the first colon. For a token with two suffixes, such as "Heal:H:HU",
            // only the first suffix is kept as the type.
            int index = match.Value.IndexOf(':');
            if (index != -1)
            {
                keyStr = keyStr.Substring(0, index);
                type = type.Substring(index + 1);
                int nextIndex = type.IndexOf(':');
                if (nextIndex != -1)
                {
                    type = type.Substring(0, nextIndex);
                }
            }

            // Letter suffixes select a damage type for GetDmgByDmgType. H, G and Null, and a token
            // without any suffix, leave skillType at 0. The two-letter suffixes are reached only
            // when they come straight after the key, for example "Heal:HU".
            switch (type)
            {
                case "N":
                    skillType = (int)GameConst.SkillType.kDmgTypeNormal;
                    break;
                case "P":
                    skillType = (int)GameConst.SkillType.kDmgTypePhysics;
                    break;
                case "C":
                    skillType = (int)GameConst.SkillType.kDmgTypeCrit;
                    break;
                case "F":
                    skillType = (int)GameConst.SkillType.kDmgTypeFire;
                    break;
                case "T":
                    skillType = (int)GameConst.SkillType.kDmgTypeThunder;
                    break;
                case "R":
                    skillType = (int)GameConst.SkillType.kDmgTypeRock;
                    break;
                case "K":
                    skillType = (int)GameConst.SkillType.kDmgTypePokerDragon;
                    break;
                case "I":
                    skillType = (int)GameConst.SkillType.kDmgTypeIce;
                    break;
                case "H":
                case "G":
                case "Null":
                    break;
                case "AU":
                    appendType = "AU";
                    break;
                case "AD":
                    appendType = "AD";
                    break;
                case "HU":
                    appendType = "HU";
                    break;
                case "HD":
                    appendType = "HD";
                    break;
                case "CU":
                    appendType = "CU";
                    break;
                case "CD":
                    appendType = "CD";
                    break;
            }

            // Buff totals are summed over every buff on the pokemon and are recomputed for each
            // match. modify collects the power up and power down values. recoverModify adds heal
            // up values and subtracts heal down values.
            int modify = 0;
            int recoverModify = 0;

            for (int i = 0; i < pokeInfo.PokeBuffInfoList.Count; i++)
            {
                PokeBuffInfo pbi = pokeInfo.PokeBuffInfoList[i];
                switch (pbi.BuffTag)
                {
                    case GameConst.BuffTag.kBuffPowerUp:
                        modify += pbi.GetSingleBuffSkillModify(GameConst.BuffTag.kBuffPowerUp);
                        break;
                    case GameConst.BuffTag.kBuffPowerDown:
                        modify += pbi.GetSingleBuffSkillModify(GameConst.BuffTag.kBuffPowerDown);
                        break;
                    case GameConst.BuffTag.kBuffHealUp:
                        recoverModify += pbi.GetSingleBuffSkillModify(GameConst.BuffTag.kBuffHealUp);
                        break;
                    case GameConst.BuffTag.kBuffHealDown:
                        // Example: one heal up buff returning 3 and one heal down buff returning 5
                        // give a recoverModify of -2.
                        recoverModify -= pbi.GetSingleBuffSkillModify(GameConst.BuffTag.kBuffHealDown);
                        break;
                    default:
                        break;
                }
            }
            // Keys not listed here, and "Dmg_Mod_Perstatus", leave target at 0, so the placeholder
            // is still replaced and shows 0.
            int target = 0;
            switch (keyStr)
            {
                case "Damage_Type":
                    target = skillInfo.GetDmgByDmgType(skillType);
                    // The power buff total is applied only when skillType is 1, and then the
                    // result is floored at 0. Example: a base of 5 with modify -7 gives -2, which
                    // is shown as 0.
                    if (skillType == 1)
                        target += modify;
                    if (target <= 0)
                        target = 0;
                    break;
                case "Damage_Mod":
                    target = skillInfo.GetModifyDmgByType(1);
                    break;
                case "Damage_Extra":
                    target = skillInfo.GetExrDmgByDmgType(1);
                    break;
                case "Damage_Sput":
                    target = skillInfo.GetSputterDmg();
                    break;
                // Example: SkillHeal 10 with a recoverModify of -2 shows 8. A total below zero is
                // shown as 0.
                case "Heal":
                    target = skillInfo.SkillHeal;
                    target += recoverModify;
                    if (target <= 0)
                        target = 0;
                    break;
                case "Recover":
                    target = skillInfo.SkillRecover;
                    break;
                case "Armor_Mod":
                    // The modify fields are shown as magnitudes, so a reduction of -4 and an
                    // increase of 4 both read 4.
                    target = Mathf.Abs(skillInfo.SkillArmorModify);
                    break;
                case "Heal_Mod":
                    target = Mathf.Abs(skillInfo.SkillHealModify);
                    break;
                case "Max_Hp_Mod":
                    target = Mathf.Abs(skillInfo.SkillMaxHpModify);
                    break;
                case "Cost_Mod":
                    target = Mathf.Abs(skillInfo.SkillCostModify);
                    break;
                case "Kull_Up":
                    target = skillInfo.SkillKillHp;
                    break;
                case "Dmg_Mod_Perstatus":

                    break;
                case "Random_Dmg_Min":
                    target = skillInfo.GetRandomMin(1);
                    break;
                case "Random_Dmg_Max":
                    target = skillInfo.GetRandomMax(1);
                    break;
            }
            string colorStr = string.Empty;

            // The color is chosen from both buff totals together, whatever the key. A Damage_Type
            // token on a pokemon with only a heal up buff (modify 0, recoverModify 2) gets
            // UpperColor even though its number is unchanged. A positive total in either sum is
            // checked before a negative one.
            if (keyStr == "Damage_Type" || keyStr == "Heal")
            {
                if (modify > 0 || recoverModify > 0)
                    colorStr = BattleManager.Instance.Controller.BattleUIRoot.UpperColor + target + "</color>";
                else if (modify < 0 || recoverModify < 0)
                    colorStr = BattleManager.Instance.Controller.BattleUIRoot.LowerColor + target + "</color>";
                else
                    colorStr = BattleManager.Instance.Controller.BattleUIRoot.NormalColor + target + "</color>";
            }
            else
            {
                colorStr = BattleManager.Instance.Controller.BattleUIRoot.NormalColor + target + "</color>";
            }

            // Replace substitutes every occurrence of the bracketed token. A token that appears
            // twice is resolved on its first match, and later matches of the same text find
            // nothing left to replace.
            value = value.Replace("[" + match.Value + "]", colorStr);
        }
        return value;
    }
}
