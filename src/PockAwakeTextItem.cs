/*
 * Shows one awakening entry as two rich-text labels: a colored prefix with the awakening number
 * and a body built from a template string. UpdateItem picks grey or highlight mode by comparing
 * the creature's current awakening with the entry's number. It then finds the matching skill by
 * tag and passes both to GetSkillDes. GetSkillDes replaces each bracketed token in the template
 * with a "current>next level" value pair read from the skill config. It then puts a life line and
 * a skill-name line in front and wraps all three in one color tag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using System.Collections.Generic;

public class PockAwakeTextItem : BaseUI
{

    public Text TextPrefContent;
    public Text TextContent;

    /// <summary>
    /// Font size for the prefix label; NormalFontSize is for the body. UpdateItem applies both
    /// again on every call.
    /// </summary>
    public int HiglitFontSize = 24;
    public int NormalFontSize = 20;

    /// <summary>
    /// These colors are turned into lowercase hex for &lt;color&gt; tags. ColorGrey is for
    /// awakenings not yet reached, ColorHiglight for a reached prefix and ColorNormal for a reached
    /// body.
    /// </summary>
    public Color ColorNormal = Color.white;
    public Color ColorHiglight = Color.green;
    public Color ColorGrey = Color.grey;

    /// <summary>
    /// Fills the item from one description entry: tarInt is the awakening number, tarInt2 the skill
    /// tag and tarStr the template. An entry with tarInt 0 only hides the item and leaves both
    /// texts as they were.
    /// </summary>
    public void UpdateItem(StrIntObj desObj) {
        if (desObj.tarInt == 0) {
            Show(false);
            return;
        }

        // Grey means the awakening is not reached yet. With PokeAwake 2, entry 3 is grey while
        // entries 1 and 2 are lit.
        bool isGreyMode = PockmonManager.Ins.PR.CurPokeInfo.PokeAwake < desObj.tarInt;

        TextPrefContent.fontSize = HiglitFontSize;
        TextContent.fontSize = NormalFontSize;

        List<PokemonSkillInfo> skills = PockmonManager.Ins.PR.CurPokeInfo.PokemonSkillInfos;
        PokemonSkillInfo skillInfo = null;
        for (int i = 0; i < skills.Count; i++) {
            // tarInt2 holds the skill tag; if the creature lacks that skill, the body text is
            // cleared.
            if (skills[i].SkillTag == desObj.tarInt2) {
                skillInfo = skills[i];
                break;
            }
        }

        if (isGreyMode) {
            TextPrefContent.text = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorGrey).ToLower(), string.Format("觉醒{0}:", desObj.tarInt));
        } else {
            TextPrefContent.text = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHiglight).ToLower(), string.Format("觉醒{0}:", desObj.tarInt));
        }
             
        if (skillInfo != null) {
            TextContent.text = GetSkillDes(desObj, skillInfo, isGreyMode);
        } else {
            TextContent.text = string.Empty;
        }
 
    }

    /// <summary>
    /// Returns the finished rich-text body. Each token is resolved on its own against the skill's
    /// current and next level, so one template can hold several different tokens.
    /// </summary>
    private string GetSkillDes(StrIntObj skillDes, PokemonSkillInfo skillInfo, bool isGrey) {
        string str = skillDes.tarStr;
        // Matches the inside of each [..] pair without the brackets. The match is a word key, then
        // optional value-type suffixes (:N, :P … :Null) in this fixed order, then optional up/down
        // suffixes (:HU … :CD). Bracket text holding anything else, such as a space or an unknown
        // suffix, does not match and stays in the output as written.
        Regex reg = new Regex(@"(?<=\[)(?<key>\w+(:N)?(:P)?(:C)?(:F)?(:T)?(:R)?(:K)?(:I)?(:H)?(:G)?(:Null)?)(:HU)?(:HD)?(:AU)?(:AD)?(:CU)?(:CD)?(?=\])");
        MatchCollection mat = reg.Matches(str);

        var pokeData = PockmonManager.Ins.PR.PokeDataConfig;
        foreach (Match da in mat) {
            string tarStr = da.Value;
            string modifyStr = da.Value;
            // The first colon splits key from modifier. A second modifier, the up/down one after a
            // card type, is taken as lastValArg and the first goes through the switch.
            int index = da.Value.IndexOf(':');
            int lastValType = 0;
            string lastValArg = string.Empty;
            // Example: "Cost_Mod:N:CU" gives tarStr "Cost_Mod", then modifyStr "N:CU" splits into
            // lastValArg "CU" and modifyStr "N". A token with no colon, such as "Heal", keeps the
            // whole value in both strings, and the switch below ignores it.
            if (index != -1) {
                tarStr = tarStr.Substring(0, index);
                modifyStr = modifyStr.Substring(index + 1, modifyStr.Length - index - 1);
                int argIndex = modifyStr.IndexOf(':');
                if (argIndex != -1) {
                    lastValArg = modifyStr.Substring(argIndex + 1);
                    modifyStr = modifyStr.Substring(0, argIndex);
                }
            }
            switch(modifyStr) {
                case "N":
                    lastValType = 1;
                    break;
                case "P":
                    lastValType = 2;
                    break;
                case "C":
                    lastValType = 3;
                    break;
                case "F":
                    lastValType = 4;
                    break;
                case "T":
                    lastValType = 5;
                    break;
                case "R":
                    lastValType = 6;
                    break;
                case "K":
                    lastValType = 7;
                    break;
                case "I":
                    lastValType = 8;
                    break;
                case "H":
                    break;
                case "G":
                    break;
                case "Null":
                    break;
                case "AU":
                    lastValArg = "AU";
                    break;
                case "AD":
                    lastValArg = "AD";
                    break;
                case "HU":
                    lastValArg = "HU";
                    break;
                case "HD":
                    lastValArg = "HD";
                    break;
                case "CU":
                    lastValArg = "CU";
                    break;
                case "CD":
                    lastValArg = "CD";
                    break;
            }
           

            // A level of 0 or below is read as level 1, so the pair compares levels 1 and 2.
            // Otherwise it compares SkillLevel and SkillLevel+1; level 3 gives the values for 3
            // and 4. Both rows are looked up again for every token.
            PokemonConfigData.SkillBaseValue valCache = pokeData.GetSkillValByTagLv(skillInfo.SkillTag, (skillInfo.SkillLevel <= 0) ? 1 : skillInfo.SkillLevel);
            PokemonConfigData.SkillBaseValue valTar = pokeData.GetSkillValByTagLv(skillInfo.SkillTag, (skillInfo.SkillLevel <= 0) ? 2 : skillInfo.SkillLevel + 1);
            string baseValStr = string.Empty;

            // Every case writes "current>next". A key not listed here leaves baseValStr empty, so
            // its token is simply removed from the text.
            switch (tarStr) {
                case "Damage_Type":
                    int valCacheDmg = pokeData.GetDmgByType(valCache, lastValType);
                    int valTarDmg = pokeData.GetDmgByType(valTar, lastValType);
                    baseValStr = string.Format("{0}>{1}", valCacheDmg, valTarDmg);
                    break;
                case "Damage_Mod":
                    int valCacheDmgModify = pokeData.GetDmgModifyByType(valCache, lastValType);
                    int valTarDmgModify = pokeData.GetDmgModifyByType(valTar, lastValType);
                    // The sign check looks only at the current value: when it is negative, both
                    // values are negated before display, so -10 and -15 show as "10>15".
                    if (valCacheDmgModify < 0) {
                        baseValStr = string.Format("{0}>{1}", -valCacheDmgModify, -valTarDmgModify);
                    } else {
                        baseValStr = string.Format("{0}>{1}", valCacheDmgModify, valTarDmgModify);
                    }
                    break;
                case "Damage_Extra":
                    int valCacheDmgExtra = pokeData.GetExDmgByType(valCache, lastValType);
                    int valTarDmgExtra = pokeData.GetExDmgByType(valTar, lastValType);
                    baseValStr = string.Format("{0}>{1}", valCacheDmgExtra, valTarDmgExtra);
                    break;
                case "Damage_Sput":
                    int valCacheDmgSput = pokeData.GetSputDmgByType(valCache, lastValType);
                    int valTarDmgSput = pokeData.GetSputDmgByType(valTar, lastValType);
                    baseValStr = string.Format("{0}>{1}", valCacheDmgSput, valTarDmgSput);
                    break;
                case "Heal":
                    int valCacheHeal = valCache.Heal;
                    int valTarHeal = valTar.Heal;
                    baseValStr = string.Format("{0}>{1}", valCacheHeal, valTarHeal);
                    break;
                case "Recover":
                    int valCacheRecover = valCache.Recover;
                    int valTarRecover = valTar.Recover;
                    baseValStr = string.Format("{0}>{1}", valCacheRecover, valTarRecover);
                    break;
                case "Armor_Mod":
                    int valCacheArmorMid = valCache.ArmorMidify;
                    int valTarArmorMid = valTar.ArmorMidify;
                    // Only AU or AD produce text. AU shows the values as stored, and AD negates
                    // both, so 5 and 8 become "-5>-8". Without either suffix the token becomes
                    // empty.
                    if (lastValArg == "AU") {
                        baseValStr = string.Format("{0}>{1}", valCacheArmorMid, valTarArmorMid);
                    } else if (lastValArg == "AD") {
                        baseValStr = string.Format("{0}>{1}", -valCacheArmorMid, -valTarArmorMid);
                    }
                    break;
                case "Heal_Mod":
                    int valCacheHealMid = valCache.HealModify;
                    int valTarHealMid = valTar.HealModify;
                    // Same rule as Armor_Mod, using HU and HD.
                    if (lastValArg == "HU") {
                        baseValStr = string.Format("{0}>{1}", valCacheHealMid, valTarHealMid);
                    } else if (lastValArg == "HD") {
                        baseValStr = string.Format("{0}>{1}", -valCacheHealMid, -valTarHealMid);
                    }
                    break;
                case "Max_Hp_Mod":
                    int valCacheMaxHpMid = valCache.MaxHpmodify;
                    int valTarMaxHpMid = valTar.MaxHpmodify;
                    baseValStr = string.Format("{0}>{1}", valCacheMaxHpMid, valTarMaxHpMid);
                    break;
                case "Cost_Mod":
                    int valCacheCostMid = valCache.CostModify;
                    int valTarCostMid = valTar.CostModify;
                    // Same rule again, using CU and CD.
                    if (lastValArg == "CU") {
                        baseValStr = string.Format("{0}>{1}", valCacheCostMid, valTarCostMid);
                    } else if (lastValArg == "CD") {
                        baseValStr = string.Format("{0}>{1}", -valCacheCostMid, -valTarCostMid);
                    }
                    break;
                case "Kull_Up":
                    int valCacheKillUp = valCache.KillHp;
                    int valTarKillUp = valTar.KillHp;
                    baseValStr = string.Format("{0}>{1}", valCacheKillUp, valTarKillUp);
                    break;
                case "Random_Dmg_Max":
                    int valCacheRandomDmgMax = pokeData.GetMaxDmgByType(valCache, lastValType);
                    int valTarRandomDmgMax = pokeData.GetMaxDmgByType(valTar, lastValType);
                    baseValStr = string.Format("{0}>{1}", valCacheRandomDmgMax, valTarRandomDmgMax);
                    break;
                case "Random_Dmg_Min":
                    int valCacheRandomDmgMin = pokeData.GetMinDmgByType(valCache, lastValType);
                    int valTarRandomDmgMin = pokeData.GetMinDmgByType(valTar, lastValType);
                    baseValStr = string.Format("{0}>{1}", valCacheRandomDmgMin, valTarRandomDmgMin);
                    break;
                case "Dmg_Mod_Perstatus":
                    int valCacheDmgModPer = pokeData.GetPerSatausByType(valCache, lastValType);
                    int valTarDmgModPer = pokeData.GetPerSatausByType(valTar, lastValType);
                    baseValStr = string.Format("{0}>{1}", valCacheDmgModPer, valTarDmgModPer);
                    break;
            }
            // Replace swaps every copy of the bracketed token at once. A later match with the same
            // text therefore finds nothing left to replace.
            str = str.Replace(string.Format("[{0}]", da.Value), baseValStr);
        }

        // The life line is first formatted with literal text. It is formatted again with the
        // hpValue of the awake entry for this number when such an entry exists.
        string lifeDes = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_pokemon_awake_life_des"), "xxx");
       
        var data = pokeData.GetAwakeValue(skillDes.tarInt);
        if (data != null) {
            lifeDes = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_pokemon_awake_life_des"), data.hpValue);
        }

        // The skill name comes from the config for the selected creature's tag at this awakening
        // number, with the same literal-text fallback as the life line.
        var config = PockmonManager.Ins.GetSkillConfigDataByAwakeNum(PockmonManager.Ins.CurSltPokeInfo().PokemonTag,skillDes.tarInt);
        string skillDesStr = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_pokemon_awake_skill_des"), "xxx");
        if (config != null) {
            skillDesStr = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_pokemon_awake_skill_des"), config.SkillName);
        }

        // All three lines share one color tag: grey for an unreached awakening, ColorNormal
        // otherwise.
        if (isGrey) {
            str = string.Format("<color=#{0}>{1}\n{2}\n{3}</color>", Util.RGBColorToHex(ColorGrey).ToLower(), lifeDes, skillDesStr, str);
        } else {
            str = string.Format("<color=#{0}>{1}\n{2}\n{3}</color>", Util.RGBColorToHex(ColorNormal).ToLower(), lifeDes, skillDesStr, str);
        }

        return str;
    }

}
