/*
 * One skill-description row of the card upgrade panel. Init stores the parent panel, whose library
 * config supplies icons, labels and colors; UpdateItem then fills the row from a ChildData entry
 * and the skill's level values. Entries with Extra text show a localized sentence whose bracketed
 * placeholders NormalDesModify replaces with numbers. Other entries show an icon, a label, a
 * target text and a number derived from AppearType. The new badge follows data.IsNew, and
 * PlayCardUpItemEft spawns an upgrade effect under EftContainer.
 */
using System;
using System.Text.RegularExpressions;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class SkillDesItemNew : BaseUI
{
    public Image ImageAppear;                           //威力
    public Text TextParDes;                              //描述头
    public Text TextNum;                                //数量
    public Text TextTarget;                             //目标
    public Text TextExtraDes;                           //额外描述

    public GameObject NewGO;                            //new标志
    public GameObject ExtraGO;                          //额外显示
    public GameObject NotExtraGO;

    [Header("Eft")]
    public GameObject EftCardUpgrateGO;
    public Transform EftContainer;

    /// <summary>
    /// ColorNormal wraps whole Extra sentences; ColorHight is used only by CombineText.
    /// </summary>
    public Color ColorNormal = Color.blue;
    public Color ColorHight = Color.green;

    /// <summary>
    /// Set by Init; the regular branch of UpdateItem reads CurLibConfig from it, so Init must be
    /// called first.
    /// </summary>
    private PopCardUpPanelNew _curParPanel;


    public PokeLibMidConfigData.ChildData CacheData { get; private set; }

    public void Init(PopCardUpPanelNew parPanel)
    {
        _curParPanel = parPanel;
    }

    public void UpdateItem(PokeLibMidConfigData.ChildData data, PokemonSkillInfo skillInfo)
    {
        // The entry is cached before either branch runs, so CacheData always reflects the last
        // UpdateItem call.
        CacheData = data;

        // A non-empty Extra key selects the sentence view; an empty or null one selects the
        // icon-and-number view.
        if (!string.IsNullOrEmpty(data.Extra))
        {
            //显示额外描述
            ExtraGO.SetActive(true);
            NotExtraGO.SetActive(false);

            // Extra is a message key in pokemon_library_text, and its text may contain
            // placeholders such as [Damage_Type:N].
            string extraDes = GameMsgManager.GetMsg("pokemon_library_text", data.Extra);
            TextExtraDes.text = NormalDesModify(extraDes, skillInfo);
        }
        else
        {
            //显示常规的
            ExtraGO.SetActive(false);
            NotExtraGO.SetActive(true);

            //apperr data
            PokeLibrayConfig.LibraItemData appearData = _curParPanel.CurLibConfig.GetItemDataByLibrType((GameConst.PokeLibIType)data.AppearType);
            ImageAppear.sprite = GenericResourceManager.Instance.GetSkillDesIcon(appearData.SpriteName);
            TextParDes.text = GameMsgManager.GetMsg("pokemon_library_text", appearData.ParDesStr);
            // The key is built from TarType: TarType 2 gives target_2.
            TextTarget.text = GameMsgManager.GetMsg("pokemon_library_text", string.Format("target_{0}", data.TarType));
            TextTarget.color = _curParPanel.CurLibConfig.DmgTexColor;

            int appearNum = 0;
            string appStr = string.Empty;
            // Count suffix: Num 3 gives x3, while Num 0 or below gives an empty suffix.
            string numStr = data.Num > 0 ? string.Format("x{0}", data.Num) : string.Empty;
            PokemonConfigData pokeConfig = PockmonManager.Ins.PR.PokeDataConfig;
            // A skill level of 0 or below is read as level 1, so unlearned skills show level 1
            // values.
            PokemonConfigData.SkillBaseValue info = pokeConfig.GetSkillValByTagLv(skillInfo.SkillTag,
                skillInfo.SkillLevel <= 0 ? 1 : skillInfo.SkillLevel);

            // Damage types pass 1 to 8 to GetDmgByType, the same numbering NormalDesModify maps
            // from the letters N, P, C, F, T, R, K and I.
            switch ((GameConst.PokeLibIType)data.AppearType)
            {
                case GameConst.PokeLibIType.NormalDmg:      //普通伤害
                    appearNum = pokeConfig.GetDmgByType(info, 1);
                    break;
                case GameConst.PokeLibIType.PosionDmg:      //中毒伤害
                    appearNum = pokeConfig.GetDmgByType(info, 2);
                    break;
                case GameConst.PokeLibIType.CurseDmg:       //诅咒伤害
                    appearNum = pokeConfig.GetDmgByType(info, 3);
                    break;
                case GameConst.PokeLibIType.FrightFuPressDmg://恐惧/震慑
                    appearNum = pokeConfig.GetDmgByType(info, 4);
                    break;
                case GameConst.PokeLibIType.FatigueDmg:  //疲惫伤害
                    appearNum = pokeConfig.GetDmgByType(info, 5);
                    break;
                case GameConst.PokeLibIType.ReflectDmg:  //反弹伤害
                    appearNum = pokeConfig.GetDmgByType(info, 6);
                    break;
                case GameConst.PokeLibIType.KillDmg:  //秒杀
                    appearNum = pokeConfig.GetDmgByType(info, 7);
                    break;
                case GameConst.PokeLibIType.InviolabilityDmg://无视护盾
                    appearNum = pokeConfig.GetDmgByType(info, 8);
                    break;
                case GameConst.PokeLibIType.ArmorUp://护甲上升
                    appearNum = info.ArmorMidify;
                    break;
                case GameConst.PokeLibIType.ArmorDown://护甲下降
                    // Down types negate the config value; any result of zero or less is not shown
                    // as a number below.
                    appearNum = -info.ArmorMidify;
                    break;
                case GameConst.PokeLibIType.PowerUp://伤害上升
                    appearNum = pokeConfig.GetDmgModifyByType(info, 1);
                    break;
                case GameConst.PokeLibIType.PowerDown://伤害下降
                    appearNum = -pokeConfig.GetDmgModifyByType(info, 1);
                    break;
                case GameConst.PokeLibIType.HealUp://治疗上升
                    appearNum = info.HealModify;
                    break;
                case GameConst.PokeLibIType.HealDown://治愈下降
                    appearNum = -info.HealModify;
                    break;
                case GameConst.PokeLibIType.CostUp://卡牌消耗上升
                    appearNum = info.CostModify;
                    break;
                case GameConst.PokeLibIType.CostDown://卡牌消耗下降
                    appearNum = -info.CostModify;
                    break;
                case GameConst.PokeLibIType.Heal://治疗量
                    appearNum = info.Heal;
                    break;
                case GameConst.PokeLibIType.Recover://回复量
                    appearNum = info.Recover;
                    break;

                case GameConst.PokeLibIType.ExDmg://额外伤害
                    appearNum = pokeConfig.GetExDmgByType(info, 1);
                    break;
                case GameConst.PokeLibIType.ExPerStatueDmg://附加状态伤害
                    appearNum = pokeConfig.GetPerSatausByType(info, 1);
                    break;
                case GameConst.PokeLibIType.RandomMaxDmg://随机最大伤害
                    appearNum = pokeConfig.GetMaxDmgByType(info, 1);
                    break;
                case GameConst.PokeLibIType.RandomMinDmg://随机最小伤害
                    appearNum = pokeConfig.GetMinDmgByType(info, 1);
                    break;
                case GameConst.PokeLibIType.ExSputterDmg://溅射伤害
                    appearNum = pokeConfig.GetSputDmgByType(info, 1);
                    break;
                //--------Buff----------
                case GameConst.PokeLibIType.BuffDaze:
                case GameConst.PokeLibIType.BuffDisabled:
                case GameConst.PokeLibIType.BuffShiled:
                case GameConst.PokeLibIType.BUffTaunt:
                case GameConst.PokeLibIType.BuffStealth:
                case GameConst.PokeLibIType.BuffDoubleAttack:
                case GameConst.PokeLibIType.BuffSilence:
                case GameConst.PokeLibIType.BuffInvincicle:
                case GameConst.PokeLibIType.BuffImmune:
                    // Buff types show no number, only the count suffix when Num is positive.
                    appearNum = 0;
                    break;
                //--------Buff----------
                case GameConst.PokeLibIType.PosionTakeEffect:
                case GameConst.PokeLibIType.Drill:
                case GameConst.PokeLibIType.Delay:
                case GameConst.PokeLibIType.Withered:
                case GameConst.PokeLibIType.Lost:
                case GameConst.PokeLibIType.Purify:
                case GameConst.PokeLibIType.Dispel:
                case GameConst.PokeLibIType.Enrage:
                case GameConst.PokeLibIType.DrawCard:
                case GameConst.PokeLibIType.GetEneryPoint:
                case GameConst.PokeLibIType.Clearn:
                case GameConst.PokeLibIType.DisCard:
                    // These types clear the suffix and leave appearNum at 0, so they always show
                    // --.
                    numStr = string.Empty;
                    break;
            }

            // Examples: appearNum 120 with Num 2 shows 120x2; appearNum 0 with Num 2 shows x2;
            // appearNum 0 with Num 0 shows --.
            if (appearNum > 0)
            {
                TextNum.text = string.Format("{0}{1}", appearNum, numStr);
            }
            else
            {
                if (!string.IsNullOrEmpty(numStr))
                {
                    TextNum.text = string.Format("{0}", numStr);
                }
                else
                {
                    TextNum.text = "--";
                }
            }

            // Number color and, when an Outline exists, its color come from the library entry for
            // this AppearType.
            TextNum.color = appearData.NumTextColor;
            Outline tempOutline = TextNum.transform.GetComponent<Outline>();
            if (tempOutline != null)
            {
                tempOutline.effectColor = appearData.NumTextOutlineColor;
            }
        }
        // Applies to both views.
        SetNewGOState(data.IsNew);
    }

    public void SetNewGOState(bool show)
    {
        NewGO.SetActive(show);

    }

    //消息文本[Damage_Type:HU]
    private string NormalDesModify(string skillDes, PokemonSkillInfo skillInfo)
    {
        // Replaces each bracketed placeholder with a value from the skill's level data, then wraps
        // the whole text in ColorNormal. Example: [Damage_Type:N] becomes the type 1 damage of the
        // skill's level.
        string orinStr = skillDes;
        // Lookbehind and lookahead keep the brackets out of the match, so mh.Value is for example
        // Damage_Type:N and the bracketed form is rebuilt for Replace. A key may carry type
        // letters and then direction suffixes, each optional and in a fixed order; bracketed text
        // that does not fit this pattern is left as it is.
        Regex re = new Regex("(?<=\\[)(?<key>\\w+(:N)?(:P)?(:C)?(:F)?(:T)?(:R)?(:K)?(:I)?(:H)?(:G)?(:Null)?)(:HU)?(:HD)?(:AU)?(:AD)?(:CU)?(:CD)?(?=\\])");
        MatchCollection matches = re.Matches(orinStr);
        foreach (Match mh in matches)
        {
            string keysStr = mh.Value;
            string paramsStr = mh.Value;
            // The first ':' splits key from parameter; a second suffix (for example the HU of
            // "N:HU") goes to specialmdfStr.
            int index = mh.Value.IndexOf(':');
            // Stays 0 when no type letter is given.
            int dmgtype = 0;
            string specialmdfStr = string.Empty;

            // Without a ':' the whole match is the key, as in [Heal].
            if (index != -1)
            {
                keysStr = keysStr.Substring(0, index);
                paramsStr = paramsStr.Substring(index + 1);
                int subIndex = paramsStr.IndexOf(':');
                if (subIndex != -1)
                {
                    specialmdfStr = paramsStr.Substring(subIndex + 1);
                    paramsStr = paramsStr.Substring(0, subIndex);
                }
            }

            // The letters map to the damage type numbers of the config's tables (CardType): "F"
            // is 4 and "T" is 5. A parameter not listed here leaves dmgtype at 0.
            switch (paramsStr)
            {
                case "N":
                    dmgtype = 1;
                    break;
                case "P":
                    dmgtype = 2;
                    break;
                case "C":
                    dmgtype = 3;
                    break;
                case "F":
                    dmgtype = 4;
                    break;
                case "T":
                    dmgtype = 5;
                    break;
                case "R":
                    dmgtype = 6;
                    break;
                case "K":
                    dmgtype = 7;
                    break;
                case "I":
                    dmgtype = 8;
                    break;
                // H, G and Null leave dmgtype at 0.
                case "H":
                case "G":
                case "Null":
                    break;
                // A lone direction such as Armor_Mod:AU arrives here as paramsStr, since it is the
                // first suffix, and is moved into specialmdfStr for the key switch below.
                case "AU":
                    specialmdfStr = "AU";
                    break;
                case "AD":
                    specialmdfStr = "AD";
                    break;
                case "HU":
                    specialmdfStr = "HU";
                    break;
                case "HD":
                    specialmdfStr = "HD";
                    break;
                case "CU":
                    specialmdfStr = "CU";
                    break;
                case "CD":
                    specialmdfStr = "CD";
                    break;
            }

            // Config values are fetched for every placeholder; again, a level of 0 or below counts
            // as level 1.
            PokemonConfigData pokeConfig = PockmonManager.Ins.PR.PokeDataConfig;
            PokemonConfigData.SkillBaseValue info = pokeConfig.GetSkillValByTagLv(skillInfo.SkillTag,
                skillInfo.SkillLevel <= 0 ? 1 : skillInfo.SkillLevel);

            // Keys not handled below, and Armor_Mod, Heal_Mod or Cost_Mod without a direction,
            // replace the placeholder with an empty string.
            string val = string.Empty;
            switch (keysStr)
            {
                case "Damage_Type":
                    int ab = pokeConfig.GetDmgByType(info, dmgtype);
                    val = string.Format("{0}", ab);

                    break;
                case "Damage_Mod":
                    int ac = pokeConfig.GetDmgModifyByType(info, dmgtype);
                    // Only the magnitude is shown: -15 and 15 both display as 15.
                    if (ac < 0)
                    {
                        val = string.Format("{0}", -ac);
                    }
                    else
                    {
                        val = string.Format("{0}", ac);
                    }
                    break;
                case "Damage_Extra":
                    int i = pokeConfig.GetExDmgByType(info, dmgtype);
                    val = string.Format("{0}", i);
                    break;
                case "Damage_Sput":
                    int j = pokeConfig.GetSputDmgByType(info, dmgtype);
                    val = string.Format("{0}", j);
                    break;
                case "Heal":
                    int k = info.Heal;
                    val = string.Format("{0}", k);
                    break;
                case "Recover":
                    int x = info.Recover;
                    val = string.Format("{0}", x);
                    break;
                case "Armor_Mod":
                    int l = info.ArmorMidify;
                    // AU shows the value as it is and AD negates it: ArmorMidify 5 with AD shows
                    // -5. The same rule applies to HU/HD and CU/CD.
                    if (specialmdfStr == "AU")
                    {
                        val = string.Format("{0}", l);
                    }
                    else if (specialmdfStr == "AD")
                    {
                        val = string.Format("{0}", -l);
                    }
                    break;
                case "Heal_Mod":
                    int m = info.HealModify;
                    if (specialmdfStr == "HU")
                    {
                        val = string.Format("{0}", m);
                    }
                    else if (specialmdfStr == "HD")
                    {
                        val = string.Format("{0}", -m);
                    }
                    break;
                case "Max_Hp_Mod":
                    int n = info.MaxHpmodify;
                    val = string.Format("{0}", n);
                    break;
                case "Cost_Mod":
                    int o = info.CostModify;
                    if (specialmdfStr == "CU")
                    {
                        val = string.Format("{0}", o);
                    }
                    else if (specialmdfStr == "CD")
                    {
                        val = string.Format("{0}", -o);
                    }
                    break;
                case "Kull_Up":
                    int kil = info.KillHp;
                    val = string.Format("{0}", kil);
                    break;
                case "Random_Dmg_Max":  //忽略普通伤害类型，只有 max 和 min
                    int p = pokeConfig.GetMaxDmgByType(info, dmgtype);
                    val = string.Format("{0}", p);
                    break;
                case "Random_Dmg_Min":  //忽略普通伤害类型，只有 max 和 min
                    int q = pokeConfig.GetMinDmgByType(info, dmgtype);
                    val = string.Format("{0}", q);
                    break;
                case "Dmg_Mod_Perstatus":
                    int r = pokeConfig.GetPerSatausByType(info, dmgtype);
                    val = string.Format("{0}", r);
                    break;
            }
            // Replace changes every copy of this placeholder at once, so a later identical match
            // finds nothing left to replace.
            orinStr = orinStr.Replace(string.Format("[{0}]", mh.Value), val);
        }

        //最终修改颜色
        orinStr = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorNormal), orinStr);

        // The result is Unity rich text, so the Text showing it needs rich text enabled for the
        // color tag to take effect rather than appear literally.
        return orinStr;
    }

    /// <summary>
    /// Returns the absolute value wrapped in ColorHight: -8 gives 8 in that color.
    /// </summary>
    private string CombineText(int val)
    {
        int c = 0;
        if (val < 0)
        {
            c = -val;
        }
        else
        {
            c = val;
        }

        return string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHight), c);
    }

    /// <summary>
    /// 工具接口
    /// </summary>
    public void PlayCardUpItemEft()
    {
        // Each call instantiates a new effect under EftContainer and adds a UIEffectItem set to
        // activate and deactivate itself on its own.
        GameObject eft = Util.Instantiate(EftCardUpgrateGO, EftContainer);
        UIEffectItem item = eft.AddComponent<UIEffectItem>();
        item.AutoActive = true;
        item.AutoUnActive = true;
        item.ShowEffect();
    }
}
