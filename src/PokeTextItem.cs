/*
 * Renders one line of a skill description for the currently selected pokemon, showing each tagged
 * stat as "current>next level". UpdateItem compares the pokemon's PokeAwake value with the line's
 * stage number (tarInt) and routes to NormalDesModify when the stage is reached or to
 * DisableDesModify when it is not. It also switches the font size. Both methods scan the template
 * text (tarStr) for bracketed placeholders and split each one into a value kind, a damage-type
 * letter and an optional up/down marker. They look up the skill's values at its current and next
 * level in the pokemon config and replace the placeholder with that pair. The normal path
 * highlights the next value with ColorHight and wraps everything in ColorNormal, while the
 * disabled path leaves the numbers plain and wraps everything in ColorDisable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class PokeTextItem : BaseUI
{
    public Text TextContent;

    /// <summary>
    /// Inspector-tunable settings. NormalFontSize and ColorNormal apply to reached stages,
    /// GreyFontSize and ColorDisable to stages not yet reached, and ColorHight marks next-level
    /// numbers on the normal path.
    /// </summary>
    public int NormalFontSize = 26;
    public int GreyFontSize = 18;
    public Color ColorNormal = Color.blue;
    public Color ColorHight = Color.green;
    public Color ColorDisable = Color.grey;

    /// <summary>
    /// A stage of 0 counts as reached whenever PokeAwake is 0 or more. For example, PokeAwake 2
    /// shows stage-2 lines normally and stage-3 lines greyed. skillInfo supplies the skill tag and
    /// level used for every number in the text.
    /// </summary>
    public void UpdateItem(StrIntObj skillDes, PokemonSkillInfo skillInfo) {
        int skillIndex = skillDes.tarInt;
        if (PockmonManager.Ins.CurSltPokeInfo().PokeAwake >= skillIndex) {
            TextContent.fontSize = NormalFontSize;
            string msgStr = NormalDesModify(skillDes, skillInfo);
            TextContent.text = msgStr;
        } else {
            TextContent.fontSize = GreyFontSize;
            string msgStr = DisableDesModify(skillDes, skillInfo);
            TextContent.text = msgStr;
        }
    }

    //技能解锁且可升级时技能描述修改
    private string NormalDesModify(StrIntObj skillDes, PokemonSkillInfo skillInfo) {
        string descriptionText = skillDes.tarStr;

        //这是正则表达式，需要修改的地方用[]形式形成的，如果需要修改不是"Damage"类型的需要修改正则表达式
        Regex reg = new Regex(@"(?<=\[)(?<key>\w+(:N)?(:P)?(:C)?(:F)?(:T)?(:R)?(:K)?(:I)?(:H)?(:G)?(:Null)?)(:HU)?(:HD)?(:AU)?(:AD)?(:CU)?(:CD)?(?=\])");
        MatchCollection matches = reg.Matches(descriptionText);

        Match mch;
        for (int i = 0; i < matches.Count; i++) {
            mch = matches[i];
            string curStr = mch.Value;
            string typeStr = mch.Value;
            // Split example: "Armor_Mod:Null:AU" gives typeStr "Armor_Mod" and curStr "Null:AU",
            // then subTypeStr "AU" and curStr "Null". With no colon, typeStr and curStr are both
            // the whole value, which matches no letter case below.
            int index = mch.Value.IndexOf(':');
            int typeIndex = 0;
            string subTypeStr = string.Empty;
            if (index != -1) {
                typeStr = typeStr.Substring(0, index);
                curStr = curStr.Substring(index + 1);
                // A second suffix, the up/down one after a damage type, goes to subTypeStr.
                int subIndex = curStr.IndexOf(':');
                if (subIndex != -1) {
                    subTypeStr = curStr.Substring(subIndex + 1);
                    curStr = curStr.Substring(0, subIndex);
                }
            }
            // The letter after the kind picks the damage type index 1 to 8 that the config getters
            // read, while H, G and Null keep index 0. When the up/down marker is the only suffix
            // it lands in curStr, so these cases move it into subTypeStr; e.g. "Cost_Mod:CD" gives
            // subTypeStr "CD".
            switch (curStr) {
                case "N"://伤害类型
                    typeIndex = 1;
                    break;
                case "P":
                    typeIndex = 2;
                    break;
                case "C":
                    typeIndex = 3;
                    break;
                case "F":
                    typeIndex = 4;
                    break;
                case "T":
                    typeIndex = 5;
                    break;
                case "R":
                    typeIndex = 6;
                    break;
                case "K":
                    typeIndex = 7;
                    break;
                case "I":
                    typeIndex = 8;
                    break;

                case "H":
                case "G":
                case "Null":
                    break;

                case "AU":
                    subTypeStr = "AU";
                    break;
                case "AD":
                    subTypeStr = "AD";
                    break;
                case "HU":
                    subTypeStr = "HU";
                    break;
                case "HD":
                    subTypeStr = "HD";
                    break;
                case "CU":
                    subTypeStr = "CU";
                    break;
                case "CD":
                    subTypeStr = "CD";
                    break;
            }

            PokemonConfigData pcd = PockmonManager.Ins.PR.PokeDataConfig;
            // A skill at level 0 or below is shown as going from level 1 to 2. Otherwise the
            // current level and the one above are used, e.g. level 3 reads levels 3 and 4. Both
            // lookups are repeated for each placeholder.
            var thisPerData = pcd.GetSkillValByTagLv(skillInfo.SkillTag, skillInfo.SkillLevel <= 0 ? 1 : skillInfo.SkillLevel);
            var nextPerData = pcd.GetSkillValByTagLv(skillInfo.SkillTag, skillInfo.SkillLevel <= 0 ? 2 : skillInfo.SkillLevel + 1);

            string targetStr = string.Empty;
            // A kind with no case here leaves targetStr empty, so the placeholder is removed from
            // the text.
            switch (typeStr) {
                case "Damage_Type":
                    int thisDamge = pcd.GetDmgByType(thisPerData, typeIndex);
                    int nextDemge = pcd.GetDmgByType(nextPerData, typeIndex);
                    // Only the next value gets the color tag, so the current value keeps the
                    // surrounding ColorNormal; e.g. 40 to 45 reads "40>45" with 45 in ColorHight.
                    string hexNextDamge = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHight), nextDemge);
                    targetStr = string.Format("{0}>{1}", thisDamge, hexNextDamge);
                    break;
                case "Damage_Mod":
                    int thisDmgMd = pcd.GetDmgModifyByType(thisPerData, typeIndex);
                    int nextDmgMd = pcd.GetDmgModifyByType(nextPerData, typeIndex);
                    // A negative current value is shown as its magnitude. The next value always
                    // goes through CombineText, which also drops the sign, so -10 and -15 give
                    // "10>15" with 15 highlighted.
                    if (thisDmgMd < 0) {
                        targetStr = string.Format("{0}>{1}", -thisDmgMd, CombineText(nextDmgMd));
                    }else {
                        targetStr = string.Format("{0}>{1}", thisDmgMd, CombineText(nextDmgMd));
                    }
                    break;
                case "Damage_Extra":
                    int thisEx = pcd.GetExDmgByType(thisPerData, typeIndex);
                    int nextEx = pcd.GetExDmgByType(nextPerData, typeIndex);
                    hexNextDamge = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHight), nextEx);
                    targetStr = string.Format("{0}>{1}", thisEx, hexNextDamge);
                    break;
                case "Damage_Sput":
                    int thisSput = pcd.GetSputDmgByType(thisPerData, typeIndex);
                    int nextSput = pcd.GetSputDmgByType(nextPerData, typeIndex);
                    hexNextDamge = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHight), nextSput);
                    targetStr = string.Format("{0}>{1}", thisSput, hexNextDamge);
                    break;
                case "Heal":
                    int thisHeal = thisPerData.Heal;
                    int nextHeal = nextPerData.Heal;
                    hexNextDamge = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHight), nextHeal);
                    targetStr = string.Format("{0}>{1}", thisHeal, hexNextDamge);
                    break;
                case "Recover":
                    int thisRcov = thisPerData.Recover;
                    int nextRcov = nextPerData.Recover;
                    hexNextDamge = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHight), nextRcov);
                    targetStr = string.Format("{0}>{1}", thisRcov, hexNextDamge);
                    break;
                case "Armor_Mod":
                    int thisAM = thisPerData.ArmorMidify;
                    int nextAM = nextPerData.ArmorMidify;
                    // The AU/AD marker sets the sign of the current value; AD negates it, so a
                    // stored -5 shows as 5. Without either marker the placeholder is replaced by
                    // nothing. HU/HD and CU/CD below follow the same rule.
                    if (subTypeStr == "AU") {
                        targetStr = string.Format("{0}>{1}", thisAM, CombineText(nextAM));
                    }else if (subTypeStr == "AD") {
                        targetStr = string.Format("{0}>{1}", -thisAM, CombineText(nextAM));
                    }
                    break;
                case "Heal_Mod":
                    int thisHLM = thisPerData.HealModify;
                    int nextHLM = nextPerData.HealModify;
                    if (subTypeStr == "HU") {
                        targetStr = string.Format("{0}>{1}", thisHLM, CombineText(nextHLM));
                    } else if (subTypeStr == "HD") {
                        targetStr = string.Format("{0}>{1}", -thisHLM, CombineText(nextHLM));
                    }
                    break;
                case "Max_Hp_Mod":
                    int thisMxHpM = thisPerData.MaxHpmodify;
                    int nextMxHpM = nextPerData.MaxHpmodify;
                    hexNextDamge = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHight), nextMxHpM);
                    targetStr = string.Format("{0}>{1}", thisMxHpM, hexNextDamge);
                    break;
                case "Cost_Mod":
                    int thisCost = thisPerData.CostModify;
                    int nextCost = nextPerData.CostModify;
                    if (subTypeStr == "CU") {
                        targetStr = string.Format("{0}>{1}", thisCost, CombineText(nextCost));
                    }else if (subTypeStr == "CD") {
                        targetStr = string.Format("{0}>{1}", -thisCost, CombineText(nextCost));
                    }
                    break;
                case "Kull_Up":
                    int thisKup = thisPerData.KillHp;
                    int nextKup = nextPerData.KillHp;
                    hexNextDamge = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHight), nextKup);
                    targetStr = string.Format("{0}>{1}", thisKup, hexNextDamge);
                    break;
                case "Random_Dmg_Max":
                    int thisRdmg = pcd.GetMaxDmgByType(thisPerData, typeIndex);
                    int nextRdmg = pcd.GetMaxDmgByType(nextPerData, typeIndex);
                    hexNextDamge = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHight), nextRdmg);
                    targetStr = string.Format("{0}>{1}", thisRdmg, hexNextDamge);
                    break;
                case "Random_Dmg_Min":
                    int thisNrdmg = pcd.GetMinDmgByType(thisPerData, typeIndex);
                    int nextNrdmg = pcd.GetMinDmgByType(nextPerData, typeIndex);
                    hexNextDamge = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHight), nextNrdmg);
                    targetStr = string.Format("{0}>{1}", thisNrdmg, hexNextDamge);
                    break;
                case "Dmg_Mod_Perstatus":
                    int thisPerSt = pcd.GetPerSatausByType(thisPerData, typeIndex);
                    int nextPerSt = pcd.GetPerSatausByType(nextPerData, typeIndex);
                    hexNextDamge = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHight), nextPerSt);
                    targetStr = string.Format("{0}>{1}", thisPerSt, hexNextDamge);
                    break;
            }

            // Replace swaps every occurrence of the same bracketed text at once, so a repeated
            // placeholder is filled on its first match and later matches find nothing left to
            // replace. Matches were taken from the original text, so earlier replacements do not
            // shift them.
            descriptionText = descriptionText.Replace(string.Format("[{0}]", mch.Value), targetStr);
        }

        //额外添加部分
        if (skillDes.tarInt == 0) {
            descriptionText = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorNormal), descriptionText);
        } else {
            descriptionText = string.Format("<color=#{0}>{1}{2}</color>", Util.RGBColorToHex(ColorNormal), string.Format("进化{0}:", skillDes.tarInt), descriptionText);
        }

        return descriptionText;
    }

    /// <summary>
    /// Returns the absolute value wrapped in a ColorHight rich-text tag, so -15 and 15 give the
    /// same colored 15. It is used for the next-level number of the signed kinds: Damage_Mod,
    /// Armor_Mod, Heal_Mod and Cost_Mod.
    /// </summary>
    private string CombineText (int val) {
        int retInt = 0;
        if (val < 0) {
            retInt = -val;
        } else {
            retInt = val;
        }
        string retStr = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHight), retInt);
        return retStr;
    }

    //技能未解锁时技能描述修改
    private string DisableDesModify(StrIntObj skillDes, PokemonSkillInfo skillInfo) {
        // Uses the same placeholder parsing and level lookup as NormalDesModify; only the
        // replacement text differs. No number gets a highlight color, and where the normal path
        // takes magnitudes, this path flips the sign of both values together.
        string descriptionText = skillDes.tarStr;

        //这是正则表达式，需要修改的地方用[]形式形成的，如果需要修改不是"Damage"类型的需要修改正则表达式
        Regex reg = new Regex(@"(?<=\[)(?<key>\w+(:N)?(:P)?(:C)?(:F)?(:T)?(:R)?(:K)?(:I)?(:H)?(:G)?(:Null)?)(:HU)?(:HD)?(:AU)?(:AD)?(:CU)?(:CD)?(?=\])");
        MatchCollection matches = reg.Matches(descriptionText);

        Match mch;
        for (int i = 0; i < matches.Count; i++) {
            mch = matches[i];
            string curStr = mch.Value;
            string typeStr = mch.Value;
            int index = mch.Value.IndexOf(':');
            int typeIndex = 0;
            string subTypeStr = string.Empty;
            if (index != -1) {
                typeStr = typeStr.Substring(0, index);
                curStr = curStr.Substring(index + 1);
                // A second suffix, the up/down one after a damage type, goes to subTypeStr.
                int subIndex = curStr.IndexOf(':');
                if (subIndex != -1) {
                    subTypeStr = curStr.Substring(subIndex + 1);
                    curStr = curStr.Substring(0, subIndex);
                }
            }
            switch (curStr) {
                case "N"://伤害类型
                    typeIndex = 1;
                    break;
                case "P":
                    typeIndex = 2;
                    break;
                case "C":
                    typeIndex = 3;
                    break;
                case "F":
                    typeIndex = 4;
                    break;
                case "T":
                    typeIndex = 5;
                    break;
                case "R":
                    typeIndex = 6;
                    break;
                case "K":
                    typeIndex = 7;
                    break;
                case "I":
                    typeIndex = 8;
                    break;

                case "H":
                case "G":
                case "Null":
                    break;

                case "AU":
                    subTypeStr = "AU";
                    break;
                case "AD":
                    subTypeStr = "AD";
                    break;
                case "HU":
                    subTypeStr = "HU";
                    break;
                case "HD":
                    subTypeStr = "HD";
                    break;
                case "CU":
                    subTypeStr = "CU";
                    break;
                case "CD":
                    subTypeStr = "CD";
                    break;
            }

            PokemonConfigData pcd = PockmonManager.Ins.PR.PokeDataConfig;
            var thisPerData = pcd.GetSkillValByTagLv(skillInfo.SkillTag, skillInfo.SkillLevel <= 0 ? 1 : skillInfo.SkillLevel);
            var nextPerData = pcd.GetSkillValByTagLv(skillInfo.SkillTag, skillInfo.SkillLevel <= 0 ? 2 : skillInfo.SkillLevel + 1);

            string targetStr = string.Empty;
            switch (typeStr) {
                case "Damage_Type":
                    int thisDamge = pcd.GetDmgByType(thisPerData, typeIndex);
                    int nextDemge = pcd.GetDmgByType(nextPerData, typeIndex);
                    targetStr = string.Format("{0}>{1}", thisDamge, nextDemge);
                    break;
                case "Damage_Mod":
                    int thisDmgMd = pcd.GetDmgModifyByType(thisPerData, typeIndex);
                    int nextDmgMd = pcd.GetDmgModifyByType(nextPerData, typeIndex);
                    // Both values are negated only when the current one is negative, e.g. -10 and
                    // -15 give "10>15". A positive current value paired with a negative next value
                    // keeps the minus on the next one.
                    if (thisDmgMd < 0) {
                        targetStr = string.Format("{0}>{1}", -thisDmgMd, -nextDmgMd);
                    } else {
                        targetStr = string.Format("{0}>{1}", thisDmgMd, nextDmgMd);
                    }
                    break;
                case "Damage_Extra":
                    int thisEx = pcd.GetExDmgByType(thisPerData, typeIndex);
                    int nextEx = pcd.GetExDmgByType(nextPerData, typeIndex);
                    targetStr = string.Format("{0}>{1}", thisEx, nextEx);
                    break;
                case "Damage_Sput":
                    int thisSput = pcd.GetSputDmgByType(thisPerData, typeIndex);
                    int nextSput = pcd.GetSputDmgByType(nextPerData, typeIndex);
                    targetStr = string.Format("{0}>{1}", thisSput, nextSput);
                    break;
                case "Heal":
                    int thisHeal = thisPerData.Heal;
                    int nextHeal = nextPerData.Heal;
                    targetStr = string.Format("{0}>{1}", thisHeal, nextHeal);
                    break;
                case "Recover":
                    int thisRcov = thisPerData.Recover;
                    int nextRcov = nextPerData.Recover;
                    targetStr = string.Format("{0}>{1}", thisRcov, nextRcov);
                    break;
                case "Armor_Mod":
                    int thisAM = thisPerData.ArmorMidify;
                    int nextAM = nextPerData.ArmorMidify;
                    // AD negates both values, so a stored -5 and -8 show as "5>8"; HU/HD and CU/CD
                    // below follow the same rule.
                    if (subTypeStr == "AU") {
                        targetStr = string.Format("{0}>{1}", thisAM, nextAM);
                    } else if (subTypeStr == "AD") {
                        targetStr = string.Format("{0}>{1}", -thisAM, -nextAM);
                    }
                    break;
                case "Heal_Mod":
                    int thisHLM = thisPerData.HealModify;
                    int nextHLM = nextPerData.HealModify;
                    if (subTypeStr == "HU") {
                        targetStr = string.Format("{0}>{1}", thisHLM, nextHLM);
                    } else if (subTypeStr == "HD") {
                        targetStr = string.Format("{0}>{1}", -thisHLM, -nextHLM);
                    }
                    break;
                case "Max_Hp_Mod":
                    int thisMxHpM = thisPerData.MaxHpmodify;
                    int nextMxHpM = nextPerData.MaxHpmodify;
                    targetStr = string.Format("{0}>{1}", thisMxHpM, nextMxHpM);
                    break;
                case "Cost_Mod":
                    int thisCost = thisPerData.CostModify;
                    int nextCost = nextPerData.CostModify;
                    if (subTypeStr == "CU") {
                        targetStr = string.Format("{0}>{1}", thisCost, nextCost);
                    } else if (subTypeStr == "CD") {
                        targetStr = string.Format("{0}>{1}", -thisCost, -nextCost);
                    }
                    break;
                case "Kull_Up":
                    int thisKup = thisPerData.KillHp;
                    int nextKup = nextPerData.KillHp;
                    targetStr = string.Format("{0}>{1}", thisKup, nextKup);
                    break;
                case "Random_Dmg_Max":
                    int thisRdmg = pcd.GetMaxDmgByType(thisPerData, typeIndex);
                    int nextRdmg = pcd.GetMaxDmgByType(nextPerData, typeIndex);
                    targetStr = string.Format("{0}>> {1}", thisRdmg, nextRdmg);
                    break;
                case "Random_Dmg_Min":
                    int thisNrdmg = pcd.GetMinDmgByType(thisPerData, typeIndex);
                    int nextNrdmg = pcd.GetMinDmgByType(nextPerData, typeIndex);
                    targetStr = string.Format("{0}>{1}", thisNrdmg, nextNrdmg);
                    break;
                case "Dmg_Mod_Perstatus":
                    int thisPerSt = pcd.GetPerSatausByType(thisPerData, typeIndex);
                    int nextPerSt = pcd.GetPerSatausByType(nextPerData, typeIndex);
                    targetStr = string.Format("{0}>{1}", thisPerSt, nextPerSt);
                    break;
            }

            descriptionText = descriptionText.Replace(string.Format("[{0}]", mch.Value), targetStr);
        }

        //额外添加部分
        if (skillDes.tarInt == 0) {
            // The disabled wrapper lowercases the hex color; the stage prefix follows the same
            // rule as the normal path.
            descriptionText = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorDisable).ToLower(), descriptionText);
        } else {
            descriptionText = string.Format("<color=#{0}>{1}{2}</color>", Util.RGBColorToHex(ColorDisable).ToLower(), string.Format("进化{0}:", skillDes.tarInt), descriptionText);
        }
        return descriptionText;
    }
}
