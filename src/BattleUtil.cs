/*
 * A lazily created singleton that gathers battle lookups and UI helpers around one
 * BattleSceneController and the current battle data in BattleManager. Init must supply the
 * controller, and SetAllPokeListInfo must fill PokeMonList (self side, then enemy side), before
 * the searches that use them. Most Try methods scan a list in order and return the first match
 * with true, or a newly constructed object with false. The damage and heal preview methods combine
 * buff modifiers, the spotter damage table and the skill config into a number pushed to each
 * target's blood panel, and the ID helpers pack several fields into one decimal integer.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleUtil
{
    private static BattleUtil _instance;

    /// <summary>
    /// Animator state names used by JudgeHasSkillAnim. A layer-0 state matching any of the five
    /// names other than Entry counts as no skill animation playing.
    /// </summary>
    public string ContinueInjured = "continue_injured"; //持续受伤
    public string Coma = "coma"; //昏死
    public string FightIdle = " fight_idle"; //待机
    public string Injured_min = "Injured_minimum"; // 轻微受伤
    public string InjuredMax = "injured_max"; // 重伤
    public string Entry = "Entry"; // 入场

    //存储所有精灵的信息
    public List<BattlePokeInfo> PokeMonList;


    /// <summary>
    /// Bonus damage per target, keyed by PokeID. SetSpotterDmg overwrites any earlier value, and
    /// SetPokeDmgInfoStat adds it only when it is positive and the target has no shield buff.
    /// </summary>
    public Dictionary<int,int> SpotterDmg = new Dictionary<int, int>(); //观察者狙击设置的瞄准伤害， int  为 PokeID


    public static BattleUtil Instance
    {
        get
        {
            // Created on first access and reused afterwards, so Controller keeps whatever Init
            // last assigned.
            if (_instance == null)
            {
                _instance = new BattleUtil();
            }

            return _instance;
        }
    }

    public BattleSceneController Ctr
    {
        get { return Controller; }
    }

    private BattleSceneController Controller;

    /// <summary>
    /// Stores the scene controller that the area, UI and config lookups below dereference; call
    /// this before any of them.
    /// </summary>
    public void Init(BattleSceneController ctr)
    {
        Controller = ctr;
    }

    /// <summary>
    /// 卡牌启动附加信息
    /// </summary>
    public StartUpAddtionInfo GetStartUpAddtionInfo(int playerID)
    {
        if (BattleManager.Instance.CurBattleInfo.CutStartUpAddtionInfo.Count > 0)
        {
            // Scans from the end, so the most recently added entry for that player wins; returns
            // null when the player has no entry.
            for (int i = BattleManager.Instance.CurBattleInfo.CutStartUpAddtionInfo.Count - 1; i >= 0; i--)
            {
                if (BattleManager.Instance.CurBattleInfo.CutStartUpAddtionInfo[i].playerID == playerID)
                {
                    return BattleManager.Instance.CurBattleInfo.CutStartUpAddtionInfo[i];
                }
            }
        }


        return null;
    }

    /// <summary>
    /// 是否有进攻
    /// </summary>
    public bool HasBattleAction(GameConst.BattleAction action, out BattleActionInfo actionInfo)
    {
        // Scans backward, so the last matching action in AvailableActionList is returned. On a
        // miss the out value is a new BattleActionInfo, so callers should check the bool.
        for (int i = BattleManager.Instance.CurBattleInfo.AvailableActionList.Count - 1; i >= 0; i--)
        {
            if (BattleManager.Instance.CurBattleInfo.AvailableActionList[i].BattleAction == action)
            {
                actionInfo = BattleManager.Instance.CurBattleInfo.AvailableActionList[i];
                return true;
            }
        }

        actionInfo = new BattleActionInfo();
        return false;
    }

	/// <summary>
	/// 根据ID 获取技能信息.
	/// </summary>
	/// <returns><c>true</c>, if skill info by I.S was able to be taken out, <c>false</c> otherwise.</returns>
	/// <param name="skillID">Skill identifier.</param>
	/// <param name="pokeSkillInfo">Poke skill info.</param>
	public bool TryGetSkillInfoByCardSkillID(int skillID, out PokeSkillInfo pokeSkillInfo)
	{
        if (PokeMonList !=null && PokeMonList.Count > 0)
        {
            for(int i = 0; i < PokeMonList.Count; i++)
            {
                List<PokeSkillInfo> curPokeMonSkill = PokeMonList[i].PokeSkillInfoList;
                // Dead creatures and creatures with no skills are skipped, so a fainted creature's
                // skill is reported as not found. Otherwise the first owner in PokeMonList order
                // supplies the skill.
                if (curPokeMonSkill.Count > 0 && PokeMonList[i].IsDeath == false)
                {
                   
                    for (int j = 0; j < curPokeMonSkill.Count; j++)
                    {
                        if (curPokeMonSkill[j].SkillID == skillID)
                        {
                            pokeSkillInfo = curPokeMonSkill[j];
                            return true;
                        }
                    }
                }
              
            }
        }

        pokeSkillInfo = new PokeSkillInfo();
        return false;
    }

    /// <summary>
    /// 获取卡牌精灵信息
    /// </summary>
    public bool TryGetPokeInfoByCardSkillID(int skillID, out BattlePokeInfo pokeInfo)
    {
     
        // Returns the creature that owns skillID rather than the skill itself. It follows the same
        // rules as TryGetSkillInfoByCardSkillID: living creatures only, first match in PokeMonList
        // order.
        if (PokeMonList == null || PokeMonList.Count <= 0)
        {
            pokeInfo = new BattlePokeInfo();
            return false;
        }
        if (PokeMonList.Count > 0)
        {
            for (int i = 0; i < PokeMonList.Count; i++)
            {
                List<PokeSkillInfo> curPokeMonSkill = PokeMonList[i].PokeSkillInfoList;
                if (curPokeMonSkill.Count > 0 && PokeMonList[i].IsDeath == false)
                {
                   
                    for (int j = 0; j < curPokeMonSkill.Count; j++)
                    {
                        if (curPokeMonSkill[j].SkillID == skillID)
                        {
                            pokeInfo = PokeMonList[i];
                            return true;
                        }
                    }
                }
               
            }
        }

        pokeInfo = new BattlePokeInfo();
        return false;
    }


    /// <summary>
    /// 根据精灵ID获取对应精灵的UI信精息
    /// </summary>
    public bool TryGetSpringDetailByPokeID(int pokeID, out SpringDetail detail)
    {
        // Searches the spring details of both sides, skips entries without PokeInfo and returns
        // the first PokeID match.
        List<SpringDetail> list = Controller.BattleArea.GetAllSpringDetail();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].PokeInfo != null && list[i].PokeInfo.PokeID == pokeID)
            {
                detail = list[i];
                return true;
            }
        }

        detail = new SpringDetail();
        return false;
    }
    /// <summary>
    /// 根据精灵标ID获取对应精灵的UI信精息
    /// </summary>
    public bool TryGetSpringDetailByPokeTag(int pokeTag, out SpringDetail detail)
    {
        // Compares PokeTag, not PokeID, across both sides. When a tag appears on both sides, the
        // first entry in GetAllSpringDetail order is returned.
        List<SpringDetail> list = Controller.BattleArea.GetAllSpringDetail();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].PokeInfo != null && list[i].PokeInfo.PokeTag == pokeTag)
            {
                detail = list[i];
                return true;
            }
        }

        detail = new SpringDetail();
        return false;
    }


    /// <summary>
    /// 带有参数，获取带的position的精灵
    /// </summary>
    public bool TryGetSpringDetailByPokeTag(int pokeTag, out SpringDetail detail, bool isSelfPoke)
    {
        // Restricts the tag search to one side's list, so an equal tag on the other side is never
        // returned.
        List<SpringDetail> list = null;
        if (isSelfPoke)
        {
            list = Controller.BattleArea.SelfSprings;
        }
        else
        {
            list = Controller.BattleArea.EnermySprings;
        }


        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].PokeInfo != null && list[i].PokeInfo.PokeTag == pokeTag)
            {
                detail = list[i];
                return true;
            }
        }

        detail = new SpringDetail();
        return false;
    }

    /// <summary>
    /// 获取技能配置信息
    /// </summary>
    /// <returns>The skill config data by skill tag.</returns>
    /// <param name="skillTag">Skill tag.</param>
    public SkillConfigData GetSkillConfigDataBySkillTag(int skillTag)
    {
        return SkillConfig.Instance.GetSkillConfigDataBySkillTag(skillTag);
    }

    /// <summary>
    /// 根据精灵ID获取血量UI信息
    /// </summary>
    public bool TryGetBloodInfoPanelByPokeID(int pokeID, out BattleBloodInfoPanel panel)
    {
        // Finds the cached blood panel whose CurPokeInfo has this PokeID. Every cached panel needs
        // CurPokeInfo set, since it is read without a null check.
        if (Controller.BattleUIRoot.CacheBattleBloodInfoPanel.Count > 0)
        {
            for (int i = 0; i < Controller.BattleUIRoot.CacheBattleBloodInfoPanel.Count; i++)
            {
                if (Controller.BattleUIRoot.CacheBattleBloodInfoPanel[i].CurPokeInfo.PokeID == pokeID)
                {
                    panel = Controller.BattleUIRoot.CacheBattleBloodInfoPanel[i];
                    return true;
                }
            }
        }

        panel = new BattleBloodInfoPanel();
        return false;
    }

    /// <summary>
    /// 获取所有的在场的精灵信息
    /// </summary>
    public List<BattlePokeInfo> GetAllPorAreaPokeInfo(bool isSelf)
    {
        // Chooses the self or enemy player ID and returns that player's creatures on the field, as
        // BattleManager reports them.
        int playerID = isSelf == true? BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.PlayerID : BattleManager.Instance.CurBattleInfo.PlayerInfoEnemy.PlayerID;
        return BattleManager.Instance.CurBattleInfo.GetPorAreaPokeInfoByID(playerID);
    }

    public BattlePokeInfo GetProAreaPokeInfo(int pokeID)
    {
        // Unlike the skill lookups, this includes dead creatures. PokeMonList must already be
        // built by SetAllPokeListInfo; returns null on a miss.
        if (PokeMonList.Count > 0)
        {
            for (int i = 0; i < PokeMonList.Count; i++)
            {
                if (PokeMonList[i].PokeID == pokeID)
                {
                   return PokeMonList[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 获取目标精灵的两侧的精灵信息
    /// </summary>
    public List<BattlePokeInfo> GetSidePokeInfo(BattlePokeInfo info, bool isSelf)
    {
        // Treats the side's list as ordered slots 0 to 2: a target in slot 0 or 2 gets slot 1, and
        // a target in slot 1 gets slots 0 and 2. Only living neighbours are added. Example: a
        // target in slot 1 with slot 0 dead returns just slot 2. A target not on that side gives
        // an empty list.
        List<BattlePokeInfo> outList = new List<BattlePokeInfo>();
        List<BattlePokeInfo> pokeInfos = GetAllPorAreaPokeInfo(isSelf);
        for (int i = 0; i < pokeInfos.Count; i++)
        {
            if (pokeInfos[i].PokeID == info.PokeID)
            {
                if (i == 0)
                {
                    if (pokeInfos[1].IsDeath == false)
                    {
                        outList.Add(pokeInfos[1]);
                    }
                }
                else if (i == 1)
                {
                    if (pokeInfos[0].IsDeath == false)
                    {
                        outList.Add(pokeInfos[0]);
                    }

                    if (pokeInfos[2].IsDeath == false)
                    {
                        outList.Add(pokeInfos[2]);
                    }

                }
                else if (i == 2)
                {
                    if (pokeInfos[1].IsDeath == false)
                    {
                        outList.Add(pokeInfos[1]);
                    }
                }

                break;
            }
        }

        return outList;
    }

    public void SetAllPokeListInfo()
    {
        // Rebuilds the list from scratch with self creatures first, then enemy creatures. That
        // order decides which creature the first-match searches return.
        PokeMonList = new List<BattlePokeInfo>();
        PokeMonList.AddRange(GetAllPorAreaPokeInfo(true));
        PokeMonList.AddRange(GetAllPorAreaPokeInfo((false)));
    }

    /// <summary>
    /// 设置精灵是否可被选中的状态
    /// </summary>
    public void SetAllPokeSltSta(bool isSelf)
    {
        // Turns on the selectable marker of every spring item on one side; ResetAllPokeSltSta
        // below turns them off.
        foreach (var item in Controller.BattleArea.GetAllSpringItems(isSelf))
        {
            item.SetSltGOState(true);
        }
    }

    /// <summary>
    /// 设置精灵是否可被选中的状态
    /// </summary>
    public void ResetAllPokeSltSta(bool isSelf)
    {
        foreach (var item in Controller.BattleArea.GetAllSpringItems(isSelf))
        {
            item.SetSltGOState(false);
        }
    }

    /// <summary>
    /// 设置可以选中的精灵
    /// </summary>
    public void SetSltPokeSta(List<BattlePokeInfo> pokeInfos, bool isShow)
    {
        // The Try result is not checked, so every creature passed in must have a spring detail on
        // the field.
        for (int i = 0; i < pokeInfos.Count; i++)
        {
            SpringDetail detail;
            TryGetSpringDetailByPokeID(pokeInfos[i].PokeID, out detail);
            detail.CurSpringItem.SetSltGOState(isShow);
        }
    }


    /// <summary>
    /// 设置血量显示信息
    /// </summary>
    public void SetBloodInfoPanelPos(List<BattlePokeInfo> infos)
    {
        BattleBloodInfoPanel panel;
        // For each creature, hides the buff-info button and moves the blood panel to its upper
        // position; each creature needs a cached panel.
        for (int i = 0; i < infos.Count; i++)
        {
            TryGetBloodInfoPanelByPokeID(infos[i].PokeID, out panel);
            panel.BtnBuffInfo.gameObject.SetActive(false);
            panel.UpdatePanelTransToUpTrans();
        }
    }

    public void SetSpotterDmg(int pokeID, int dmg)
    {
        if (SpotterDmg.ContainsKey(pokeID))
        {
            SpotterDmg[pokeID] = dmg;
        }
        else
        {
            SpotterDmg.Add(pokeID,dmg);
        }
    }

    /// <summary>
    /// 判断精灵是否有这个buff
    /// </summary>
    public bool JudgePokeHasBuff(GameConst.BuffTag buffTag, BattlePokeInfo info)
    {
        return info.HasBuff(buffTag);
    }



    public bool JudgePokeHasBuff(GameConst.BuffTag buffTag, List<PokeBuffInfo> infos)
    {
        // Returns true on the first buff whose BuffTag matches, and false for an empty list.
        bool isValue = false;
        if (infos.Count > 0)
        {
            for (int i = 0; i < infos.Count; i++)
            {
                if (infos[i].BuffTag == buffTag)
                {
                    isValue = true;
                    break;
                }
            }
        }

        return isValue;
    }


    /// <summary>
    /// 判断我方或者敌方最高或者最低血量
    /// </summary>
    /// <param name="isSelf">If set to <c>true</c> is self.</param>
    /// <param name="isHighest">If set to <c>true</c> is highest.</param>
    public SpringDetail JudgeAreaPokeHp(bool isSelf, bool isHighest)
    {
        // Returns the spring detail of the creature with the highest or lowest HP on one side.
        // Strict comparisons keep the earliest of equal values: HP 5, 9, 9 with isHighest picks
        // the second creature. Dead creatures are not filtered out, and the list must be non-empty
        // because infos[0] seeds the search.
        List<BattlePokeInfo> infos = GetAllPorAreaPokeInfo(isSelf);
		BattlePokeInfo tarInfo = infos[0];
        SpringDetail detail;
        for (int i = 0; i < infos.Count; i++)
        {
            if (isHighest)
            {
                if (infos[i].PokeHp > tarInfo.PokeHp)
                {
					tarInfo = infos[i];
                }
            }
            else
            {
                if (infos[i].PokeHp < tarInfo.PokeHp)
                {
					tarInfo = infos[i];
                }
            }
        }
        TryGetSpringDetailByPokeID(tarInfo.PokeID, out detail);
        return detail;
    }

    /// <summary>
    /// 判断我方或者敌方最高或者最低体力
    /// </summary>
    /// <param name="isSelf">If set to <c>true</c> is self.</param>
    /// <param name="isHighest">If set to <c>true</c> is highest.</param>
    public SpringDetail JudgeAreaPokeSp(bool isSelf, bool isHighest)
    {
        // Same selection as JudgeAreaPokeHp but by PokeSp. For SP 4, 2, 2 with isHighest false,
        // the second creature is chosen.
        List<BattlePokeInfo> infos = GetAllPorAreaPokeInfo(isSelf);
		BattlePokeInfo tarInfo = infos[0];
        SpringDetail detail;
        for (int i = 0; i < infos.Count; i++)
        {
            if (isHighest)
            {
                if (infos[i].PokeSp > tarInfo.PokeSp)
                {
					tarInfo = infos[i];
                }
            }
            else
            {
                if (infos[i].PokeSp < tarInfo.PokeSp)
                {
					tarInfo = infos[i];
                }
            }
        }
        TryGetSpringDetailByPokeID(tarInfo.PokeID, out detail);
        return detail;
    }

    /// <summary>
    /// 判断我方和敌方除了目标
    /// </summary>
    public List<BattlePokeInfo> JudgeFriendOrEmyExceptTar(bool isAlly, bool forceAll)
    {
        // Collects one side's creatures, or all of PokeMonList when forceAll is set, leaving out
        // the currently locked target. With no locked spring detail, the result is empty.
        List<BattlePokeInfo> list = new List<BattlePokeInfo>();

        List<BattlePokeInfo> infos = null;
        if (forceAll)
        {
            infos = PokeMonList;
        }
        else
        {
            infos = GetAllPorAreaPokeInfo(isAlly);
        }

        if (infos != null && Instance.Ctr.BattleArea.CurLockSpringDetail != null)
        {
            for (int i = 0; i < infos.Count; i++)
            {
                if (infos[i].PokeID == Instance.Ctr.BattleArea.CurLockSpringDetail.PokeInfo.PokeID)
                {
                    continue;
                }

                list.Add(infos[i]);
            }
        }

        return list;
    }
 
	/// <summary>
	/// 我方和敌方除了自己所有精灵
	/// </summary>
	/// <returns>The move up states exccept slelf.</returns>
	/// <param name="isAlly">If set to <c>true</c> is ally.</param>
	/// <param name="forceAll">If set to <c>true</c> force all.</param>
	public List<BattlePokeInfo> JudgePokesExceptSelf(bool isAlly, bool forceAll)
	{
		List<BattlePokeInfo> list = new List<BattlePokeInfo>();
		// The creature excluded is the owner of the card being dragged. If no owner is found,
		// curInfo is a new BattlePokeInfo and its PokeID is what gets compared.
		BattleCardInfo cardInfo = BattleManager.Instance.TryGetCurDragingCardInfo();
		BattlePokeInfo curInfo;
		bool isExit = TryGetPokeInfoByCardSkillID(cardInfo.SkillID, out curInfo);

		List<BattlePokeInfo> infos = null;

        if (forceAll)
        {
            infos = PokeMonList;
        }
        else
        {
            infos = GetAllPorAreaPokeInfo(isAlly);
        }

        if (infos != null)
        {
            for (int i = 0; i < infos.Count; i++)
            {
                if (infos[i].PokeID == curInfo.PokeID)
                {
                    continue;
                }

                list.Add(infos[i]);
            }
        }
		
		return list;
	}

    /// <summary>
    /// 判断精灵是否是我方
    /// </summary>
    public bool IsSelfPoke(int pokeID)
    {
        // True only when pokeID is among the self side's creatures on the field, as reported by
        // BattleManager.
        bool isTrue = false;
        List<BattlePokeInfo> infos = GetAllPorAreaPokeInfo(true);
        if (infos.Count > 0)
        {
            for (int i = 0; i < infos.Count; i++)
            {
                if (pokeID == infos[i].PokeID)
                {
                    isTrue = true;
                    break;
                }
            }
        }

        return isTrue;
    }

    /// <summary>
    /// 是否是自己回合
    /// </summary>
    public bool IselfRound()
    {
        // Compares the player whose round it is with the local battle player.
        return BattleManager.Instance.CurBattleInfo.CurRoundPlayerID == BattleManager.Instance.BattlePlayer;
    }

    public void SetPokeDmgInfoStat(int value, BattlePokeInfo originPoke, List<BattlePokeInfo> tarList, PokeSkillInfo skillInfo)
    {
        // A zero or negative value produces no damage preview at all.
        if (value <= 0)
        {
            return;
        }

        int reflectDmgValue = 0;
        int exrDmg = 0;
        SkillConfigData confiData = SkillConfig.Instance.GetSkillConfigDataBySkillTag(skillInfo.SkillTag);
        // Extra damage applies only when the config's evolution threshold is non-negative and the
        // attacker's PokeAwake has reached it; otherwise exrDmg stays 0.
        if (confiData.ExtraDmgEvolution >= 0 && confiData.ExtraDmgEvolution <= originPoke.PokeAwake)
        {
            exrDmg = skillInfo.GetExrDmgByDmgType(1);

           
        }

        int curPokeDmg = 0;
        // Sums the attacker's power-up modifiers once; the same bonus is added to the base before
        // any per-target adjustment.
        for (int i = 0; i < originPoke.PokeBuffInfoList.Count; i++)
        {
            curPokeDmg += originPoke.PokeBuffInfoList[i].GetSingleBuffSkillModify(GameConst.BuffTag.kBuffPowerUp);
        }
        value += curPokeDmg;

        // Order matters for each target: conditional extra damage, then armor down, armor up and
        // spotter damage, then doubling. Example: base 10 with power-up 3 gives 13; poison bonus 5
        // gives 18; armor down 2 gives 20; armor up 4 gives 16; spotter 6 gives 22; double attack
        // gives 44.
        for (int i = 0; i < tarList.Count; i++)
        {
            int finalValue = value; 
            // Invincible targets get no preview and add nothing to the reflected damage.
            if(JudgePokeHasBuff(GameConst.BuffTag.kBuffInvincicle,tarList[i]))
                continue;//目标处于无敌状态

            if (confiData.AndConditon.Count > 0)
            {
                //额外伤害与条件
            }
            else if (confiData.OrCondition.Count > 0 && confiData.CheckOrCondition(GameConst.BuffTag.kBuffPosion) &&
                     tarList[i].HasBuff(GameConst.BuffTag.kBuffPosion))
            {
                  // The bonus is added only when the config has no AND conditions, its OR
                  // conditions include poison, and the target is poisoned.
                  finalValue += exrDmg;
            }
            

            int reduceArmor = 0;
            int addArmor = 0;
            // A shield skips the armor and spotter adjustments, so a shielded target shows the
            // base plus any poison bonus, doubled if the attacker has double attack.
            if (!tarList[i].HasBuff(GameConst.BuffTag.kBuffShiled)) //无盾牌时计算护甲
            {

                
                for (int j = 0; j < tarList[i].PokeBuffInfoList.Count; j++)
                {
                    reduceArmor += tarList[i].PokeBuffInfoList[j].GetSingleBuffSkillModify(GameConst.BuffTag.kBuffArmorDown);
                }

                finalValue += reduceArmor;

                for (int k = 0; k < tarList[i].PokeBuffInfoList.Count; k++)
                {
                    addArmor += tarList[i].PokeBuffInfoList[k].GetSingleBuffSkillModify(GameConst.BuffTag.kBuffArmorUp);
                }
                finalValue -= addArmor;
                int spotterDmg = 0;
                SpotterDmg.TryGetValue(tarList[i].PokeID, out spotterDmg);
                if (spotterDmg > 0)
                {
                    finalValue += spotterDmg;
                }
            }

            if (originPoke.HasBuff(GameConst.BuffTag.kBuffDoubleAttack))
            {
                finalValue *= 2;
            }

            BattleBloodInfoPanel panel;
            TryGetBloodInfoPanelByPokeID(tarList[i].PokeID, out panel);
            panel.ShowDiaOrHealSlider(finalValue, true);

            // Reflect modifiers of every reflecting target are summed across the loop, to be shown
            // on the attacker afterwards as one damage value.
            if (tarList[i].HasBuff(GameConst.BuffTag.kBuffReflectDamage))
            {
                int sum = 0;
                for (int j = 0; j < tarList[i].PokeBuffInfoList.Count; j++)
                {
                  sum +=   tarList[i].PokeBuffInfoList[j].GetSingleBuffSkillModify(
                        GameConst.BuffTag.kBuffReflectDamage);
                }


                reflectDmgValue += sum;
            }

        }

        // Only a positive total is shown; a sum of zero or less leaves the attacker's panel
        // untouched.
        if (reflectDmgValue > 0)
        {
            BattleBloodInfoPanel panel;
            TryGetBloodInfoPanelByPokeID(originPoke.PokeID, out panel);
            panel.ShowDiaOrHealSlider(reflectDmgValue, true);
        }
    }

    public void SetPokeHealInfoStat(int value, List<BattlePokeInfo> tarList, PokeSkillInfo curSkill)
    {
        int reflectDmgValue = 0;
        for (int i = 0; i < tarList.Count; i++)
        {
        

            // Each target starts from the same value, gains its heal-up modifiers and loses its
            // heal-down modifiers. Example: 10 with heal-up 3 and heal-down 2 shows a heal of 11.
            // Unlike damage, there is no invincibility or shield check.
            int finalValue = value;


            BattleBloodInfoPanel panel;
	          int upHeal = 0;
            for (int j = 0; j < tarList[i].PokeBuffInfoList.Count; j++)
            {if (tarList[i].PokeBuffInfoList != null)
                {
                    upHeal += tarList[i].PokeBuffInfoList[j].GetSingleBuffSkillModify(
                    GameConst.BuffTag.kBuffHealUp);
                }
              
            }

            finalValue += upHeal;


            int smallHeal = 0;

            for (int j = 0; j < tarList[i].PokeBuffInfoList.Count; j++)
            {
                if (tarList[i].PokeBuffInfoList != null)
                {
                    smallHeal += tarList[i].PokeBuffInfoList[j].GetSingleBuffSkillModify(
                    GameConst.BuffTag.kBuffHealDown);
                }
               
            }
            finalValue -= smallHeal;





            TryGetBloodInfoPanelByPokeID(tarList[i].PokeID, out panel);
            panel.ShowDiaOrHealSlider(finalValue, false);
          

        }

    }



    /// <summary>
    /// Shows the same value on each listed creature's panel, as damage or heal according to isDmg,
    /// with no buff adjustment.
    /// </summary>
    public void SetSelfPokeBloodInfoPanelStat(List<BattlePokeInfo> pokeList, int finaValue, bool isDmg)
    {
        if (pokeList.Count > 0)
        {
            BattleBloodInfoPanel panel;
            for (int i = 0; i < pokeList.Count; i++)
            {
                TryGetBloodInfoPanelByPokeID(pokeList[i].PokeID, out panel);
                panel.ShowDiaOrHealSlider(finaValue, isDmg);
            }


        }
    }



  

    /// <summary>
    /// 在卡牌发出时计算Buff加成
    /// 伤害
    /// </summary>
    public int CardRunTmeDmgModify(BattlePokeInfo curPokeInfo)
    {
        // Adds both power-up and power-down modifiers, so the sign of a power-down comes from what
        // GetSingleBuffSkillModify returns. A null buff list gives 0.
        int value = 0;
        if (curPokeInfo.PokeBuffInfoList == null)
        {
            return value;
        }
        for (int i = 0; i < curPokeInfo.PokeBuffInfoList.Count; i++)
        {
            PokeBuffInfo info = curPokeInfo.PokeBuffInfoList[i];
            switch (info.BuffTag)
            {
                        case GameConst.BuffTag.kBuffPowerUp:
                    value += info.GetSingleBuffSkillModify(GameConst.BuffTag.kBuffPowerUp);
                    break;
                case GameConst.BuffTag.kBuffPowerDown:
                    value += info.GetSingleBuffSkillModify(GameConst.BuffTag.kBuffPowerDown);
                    break;
            }
        }
        return value;
    }
    /// <summary>
    /// 卡牌发出时Buff的额加成 治疗
    /// </summary>
    public int CardRunTimeHealModify(BattlePokeInfo curPokeInfo)
    {
        // Same pattern for heal-up and heal-down buffs; a null buff list gives 0.
        int value = 0;
        if (curPokeInfo.PokeBuffInfoList == null)
        {
            return value;
        }
        for (int i = 0; i < curPokeInfo.PokeBuffInfoList.Count; i++)
        {
            PokeBuffInfo info = curPokeInfo.PokeBuffInfoList[i];
            switch (info.BuffTag)
            {
                case GameConst.BuffTag.kBuffHealUp:
                    value += info.GetSingleBuffSkillModify(GameConst.BuffTag.kBuffHealUp);
                    break;
                case GameConst.BuffTag.kBuffHealDown:
                    value += info.GetSingleBuffSkillModify(GameConst.BuffTag.kBuffHealDown);
                    break;
            }
        }
        return value;
    }

    /// <summary>
    /// 获取动画特效编号
    /// </summary>
    public int GetEffectNumber(int skillTag,int pokeLevel,GameConst.SkillEffectPrefix prefix)
    {
        //精灵配置ID + 配置技能标记 + 伤害类型
       return pokeLevel * 1000000 + (int)prefix *100000 + skillTag;
    }

    /// <summary>
    /// Entrance effect ID: 10000 + pokeID*10 + level, so pokeID 12 at level 3 gives 10123. The
    /// level takes the last digit, so it stays distinct only from 0 to 9.
    /// </summary>
    public int GetCeleEffectNumber(int pokeID,int PokeLv)
    {
        return 10000 + pokeID * 10 + PokeLv;
    }

    //获取精灵技能数值
    public int GetAniEftConfigSkillNum(int skillTag,int pokeLevel)
    {
        // Packs level above tag: level 3 with tag 45 gives 300045. Tags up to 99999 keep the two
        // fields apart.
        return  pokeLevel * 100000 + skillTag ;
    }

    /// <summary>
    /// 根据clip名称获取该动画的长度
    ///  
    /// </summary>
    /// <returns>The clip length by clip name.</returns>
    public float GetClipLengthByClipName(Animator anim, string name)
    {
        // Returns 0 for a null animator, an empty name, no clips, or no clip named exactly name.
        // Otherwise it returns the first matching clip's length in seconds.
        if (anim == null || string.IsNullOrEmpty(name) == true)
        {
            return 0;
        }

        RuntimeAnimatorController ac = anim.runtimeAnimatorController;	// 取得动画控制器
        AnimationClip[] ani = ac.animationClips;							// 取得所有动画剪辑
        if (ani.Length == 0)
        {
            return 0;
        }

        foreach (AnimationClip clip in ani)
        {
            if (clip.name == name)
            {
                return clip.length;
            }
        }

        return 0;
    }

    /// <summary>
    /// 获取精灵的移动方向
    /// </summary>
    public bool GetPokeRunPosition(SkillConfigData data)
    {
        // True when the config includes any of five targeting types: a selected target, or an
        // enemy picked by highest or lowest HP or SP.
        return data.IsConfigHasTarType(GameConst.DamageTargeAndType.kSltTarge) ||
               data.IsConfigHasTarType(GameConst.DamageTargeAndType.KEmyHightHp) ||
               data.IsConfigHasTarType(GameConst.DamageTargeAndType.KEmyLowHp) ||
               data.IsConfigHasTarType(GameConst.DamageTargeAndType.kEmyHightSp) ||
               data.IsConfigHasTarType(GameConst.DamageTargeAndType.kEmyLowSp);
    }

    /// <summary>
    /// 获取精灵的模型ID标记
    /// </summary>
    public int GetPokeMoidleID(BattlePokeInfo info)
    {
        // Model ID is tag times ten plus rank, so tag 25 with rank 2 gives 252. ShowPokeCeleAnim
        // uses it as the animation config ID.
        return info.PokeTag * 10 + info.PokeRank;
    }
    

    /// <summary>
    /// 技能是否正在进行
    /// </summary>
    /// <param name="cardInfo"></param>
    public bool JudgeHasSkillPlaying(BattleCardInfo cardInfo)
    {
        // True while an effect or a move tween is running, or while the card owner's animator is
        // outside its idle, injured and coma states.
        return JudgeHasSkillPlaying() || JudgeHasSkillAnim(cardInfo);
    }

    public bool JudgeHasSkillPlaying()
    {
        // isTure stays true only if every child under the runtime effect container is inactive;
        // any active child means an effect is still showing. With no children, the answer depends
        // only on the two move tweens, which count as busy while they have a ToTrans.
        bool isTure = true;
        for (int i = 0; i < BattleManager.Instance.Controller.EffectController.RunTimeEftContainerTrans.childCount; i++)
        {
            isTure = isTure && !BattleManager.Instance.Controller.EffectController.RunTimeEftContainerTrans.GetChild(i).gameObject.activeSelf;
        }

        return !isTure ||
               BattleManager.Instance.Controller.AnimateController.TweenSpringMove.ToTrans != null ||
               BattleManager.Instance.Controller.AnimateController.TweenSpringMoveBack.ToTrans != null;
    }

    public bool JudgeHasSkillAnim(BattleCardInfo cardInfo)
    {
        BattlePokeInfo curInfo;
        // Finds the card's owner and its spring detail without checking either result, then reads
        // layer 0 of the first Animator under SelfRootTrans. A detail with no Animator counts as
        // playing.
        TryGetPokeInfoByCardSkillID(cardInfo.SkillID, out curInfo);
        SpringDetail curDetail;
        TryGetSpringDetailByPokeID(curInfo.PokeID, out curDetail);

        bool isTrue = true;

        Animator animator = curDetail.SelfRootTrans.GetComponentInChildren<Animator>();
        if(animator != null)
        {
            AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
            // Only these resting states make the result false.
            if(info.IsName(ContinueInjured) ||  info.IsName(Coma) || info.IsName(FightIdle) || info.IsName(InjuredMax) || info.IsName(Injured_min))
            {
                isTrue = false;
            }
        }
        return isTrue;
    }


    /// <summary>
    /// 根据ID获取某个技能动画
    /// </summary>
    public BattleEffectAndAniConfig.SkillItem GetSkillItemByID(int ID,int SkillID)
    {
        // A missing AniConfig yields a new default SkillItem instead of null.
        if (Controller.AniConfig != null)
        {
            return Controller.AniConfig.GetSkillItemByID(ID, SkillID);
        }

        return new BattleEffectAndAniConfig.SkillItem();
    }


    public BattleEffectAndAniConfig GetSkillAniEftByID(int ID)
    {
        if (Controller.AniConfig != null)
        {
            // Same fallback for the whole config; when AniConfig exists, this still returns null
            // if no entry has this ID.
            return Controller.AniConfig.GetAniConfigByID(ID);
        }

        return new BattleEffectAndAniConfig();
    }

    /// <summary>
    /// 展示为精灵入场动画
    /// </summary>
    /// <param name="detail"></param>
    public void ShowPokeCeleAnim(SpringDetail detail)
    {
        // Triggers the animation of skill 100 in the config found by the creature's model ID.
        BattleEffectAndAniConfig.SkillItem skillItem = GetSkillItemByID(GetPokeMoidleID(detail.PokeInfo), 100);
        detail.CurSpringItem.EnterSkillState(skillItem.SkillAniTrigger, true);

        // The effect is spawned only when the item has a positive GongjiEffectDelay. Any exception
        // from ShowEffect is caught and discarded, so the animation trigger above still stands.
        if (skillItem.GongjiEffectDelay > 0)
        {
            int effectID = GetCeleEffectNumber(detail.PokeInfo.PokeID, detail.PokeInfo.PokeRank);
            try
            {
                BattleEffectElement point = Ctr.EffectController.ShowEffect(effectID, detail.OriginTrans.position);
            }
            catch (System.Exception)
            {
            }
        }
    }

    /// <summary>
    /// UI世界坐标转化到UI坐标系中
    /// </summary>
    /// <returns>The U.</returns>
    public Vector2 WorldToUI(Canvas canvas, Vector3 worldPos)
    {
        Vector2 pos;
        // Projects with Camera.main, or with the controller's SkillEXCamera when there is no main
        // camera. In both cases, the canvas's own worldCamera then maps the screen point into the
        // canvas rect, giving coordinates local to it.
        Camera worldCamera = Camera.main;
        if (worldCamera == null)
        {
            worldCamera = BattleManager.Instance.Controller.SkillEXCamera;
            Vector2 screenPoint = worldCamera.WorldToScreenPoint(worldPos);
            Debug.Log("screenPoint " + screenPoint);
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, screenPoint,
                canvas.worldCamera, out pos);
        }
        else
        {
            Vector2 screenPoint = worldCamera.WorldToScreenPoint(worldPos);
           
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, screenPoint, canvas.worldCamera,out pos);
        }
        

        return pos;
    }

    public void HideOrShowEnergeBloolInfoPanel(bool isShow)
    {
        // Shows or hides every cached blood panel, whatever its owner.
        List<BattleBloodInfoPanel> bloodList = Controller.BattleUIRoot.CacheBattleBloodInfoPanel;    
        for (int i = 0; i < bloodList.Count; i++)
        {
            bloodList[i].ShowBloodPanel(isShow);
        }
    }

    /// <summary>
    /// Hides the or show player bloold info.
    /// </summary>
    /// <param name="playerId">Player identifier.</param>
    /// <param name="isShow">If set to <c>true</c> is show.</param>
    public void HideOrShowPlayerBlooldInfo(int playerId, bool isShow)
    {
        List<BattleBloodInfoPanel> bloodList = Controller.BattleUIRoot.CacheBattleBloodInfoPanel;
        for (int i = 0; i < bloodList.Count; i++)
        {
            // Filters by PokeOwner so only one player's panels change.
            if (bloodList[i].CurPokeInfo.PokeOwner == playerId)
            {
                bloodList[i].ShowBloodPanel(isShow);
            }
        }
    }

    public void SetPlayerBloodInfoContinueUpdate(bool update)
    {
        List<BattleBloodInfoPanel> bloodList = Controller.BattleUIRoot.CacheBattleBloodInfoPanel;
        for (int i = 0; i < bloodList.Count; i++)
        {
            // Applies the same BloodContinueUpdate flag to every cached panel.
            bloodList[i].BloodContinueUpdate = update;
        }
    }
}
