/*
 * Tracks per-unit anger and weapon-move animation flags in a list owned by a lazily created single
 * instance, and previews a skill's effects on the battle UI before it is used.
 * JudgeSkillPerformance and JudgeSingleSkillPerformance look up the casting unit from the skill's
 * PokemonID. They then go through each target type the skill config may list: damage entries
 * first, then heal entries, then the max-HP behaviour in CheckBehav. Each entry is skipped unless
 * its Evolution is at most the caster's PokeAwake. For each entry that passes, the helpers pick
 * target units through BattleUtil, turn on their selection markers, position their blood info
 * panels and hand the damage or heal value to BattleUtil for display. All display state lives in
 * BattleUtil; this class keeps only the _strokeCardAniInfo list.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Per-unit animation record keyed by PokeID. AddStrokeAniInfo creates and refreshes these records
/// and GetStrokeAniInfo returns them.
/// </summary>
public class StrokeCardAniInfo
{
    /// <summary>
    /// Lookup key. The manager list holds at most one record per PokeID, because AddStrokeAniInfo
    /// updates a matching record instead of adding a second one.
    /// </summary>
    public int PokeID;
    public bool IsAngerFull;
    /// <summary>
    /// Changed only through SetPlayMoveAni. Neither constructor sets it, so it starts false, and
    /// AddStrokeAniInfo never touches it, so refreshing a record keeps its earlier value.
    /// </summary>
    public bool IsPlayMoveAni;

    /// <summary>
    /// Leaves every field at its default: PokeID 0 and both flags false.
    /// </summary>
    public StrokeCardAniInfo()
    {

    }
    /// <summary>
    /// IsPlayMoveAni stays false here; only the id and the anger flag are taken from the arguments.
    /// </summary>
    public StrokeCardAniInfo(int pokeID , bool isFull)
    {
        PokeID = pokeID;
        IsAngerFull = isFull;
    }

    /// <summary>
    /// 武器是否执行移动动画
    /// </summary>
    /// <param name="isPlay"></param>
    public void SetPlayMoveAni(bool isPlay)
    {
        IsPlayMoveAni = isPlay;
    }

}
/// <summary>
/// Lets the battle UI preview a skill's targets, damage, heal and max-HP change, and holds the
/// stroke-card animation records.
/// </summary>
public class BattleBlodPanelMgr
{
    /// <summary>
    /// Filled on the first read of Instance; every later read returns the same object.
    /// </summary>
    private static BattleBlodPanelMgr _instance;
    /// <summary>
    /// Records are kept in insertion order, and both lookups below are linear scans comparing
    /// PokeID.
    /// </summary>
    public List <StrokeCardAniInfo> _strokeCardAniInfo = new List<StrokeCardAniInfo>();
    public static BattleBlodPanelMgr Instance
    {
        get
        {
            // Only the first read creates the manager, so every caller shares one list of
            // animation records.
            if (_instance == null)
            {
                _instance = new BattleBlodPanelMgr();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 添加并更新
    /// </summary>
    /// <param name="info"></param>
    public void AddStrokeAniInfo(BattlePokeInfo info)
    {
        bool isAdd = false;
        // On a PokeID match the loop refreshes that record and returns at once, so the add step
        // below runs only when no record has this id.
        for (int i = 0; i< _strokeCardAniInfo.Count; i++)
        {
            if (_strokeCardAniInfo[i].PokeID == info.PokeID)
            {
                isAdd = true;
                // Only a PokeSp of exactly 4 sets the flag: PokeSp 4 gives true, while 3 or 5 give
                // false. IsPlayMoveAni is left as it was.
                _strokeCardAniInfo[i].IsAngerFull = info.PokeSp == 4 ?  true : false;
                return;
            }
        }

        if (!isAdd)
        {
            // A new record takes its anger flag by the same PokeSp == 4 test, and its
            // move-animation flag starts false.
            StrokeCardAniInfo tempInfo = new StrokeCardAniInfo(info.PokeID, info.PokeSp == 4 ? true : false);
            _strokeCardAniInfo.Add(tempInfo);
        }
    }

    /// <summary>
    /// 获取可执行动画的武器
    /// </summary>
    /// <param name="pokeID"></param>
    public StrokeCardAniInfo GetStrokeAniInfo(int pokeID)
    {
        // Returns the first record whose PokeID matches; with AddStrokeAniInfo as the only adder
        // there is at most one.
        for (int i = 0; i < _strokeCardAniInfo.Count; i++)
        {
            if (_strokeCardAniInfo[i].PokeID == pokeID)
            {
                return _strokeCardAniInfo[i];
            }
        }
        // Null means this PokeID was never added, so callers must check the result before reading
        // its flags.
        return null;
    }

    /// <summary>
    /// 显示效果表现数值
    /// </summary>
    /// <param name="skillInfo"></param>
    public void JudgeSkillPerformance(SkillConfigData skillData, PokeSkillInfo skillInfo)
    {
        // The caster is found by skillInfo.PokemonID. Every branch below uses its PokeAwake as the
        // rank that the config's Evolution values are compared against.
        BattlePokeInfo CurOriginPoke = BattleUtil.Instance.GetProAreaPokeInfo(skillInfo.PokemonID);

        //在分类型的数据里寻找关键数据

        //全体敌人
        if (skillData.IsConfigHasTarType(GameConst.DamageTargeAndType.kAllEnermy))
        {
            // Evolution gate: for example, an entry with Evolution 2 is skipped for a caster with
            // PokeAwake 1 and shown for PokeAwake 2 or higher.
            if (CheckDmgEvolution(skillData ,GameConst.DamageTargeAndType.kAllEnermy , CurOriginPoke.PokeAwake))
            {
                // The false argument matches GetAllPorAreaPokeInfo(false) on the next lines, so
                // markers and panels follow the same side of the field.
                BattleUtil.Instance.SetAllPokeSltSta(false);
                BattleUtil.Instance.SetBloodInfoPanelPos(BattleUtil.Instance.GetAllPorAreaPokeInfo(false));
                // A result of -1 means the config gives no damage type for this target. Markers
                // and panels are still shown, but no damage number is set.
                int type = skillData.GetDmgTypeByTarType(GameConst.DamageTargeAndType.kAllEnermy);
                if (type != -1)
                {
                    var va = skillInfo.GetDmgByDmgType(type);
                    BattleUtil.Instance.SetPokeDmgInfoStat(va, CurOriginPoke, BattleUtil.Instance.GetAllPorAreaPokeInfo(false) , skillInfo);
                }
            }
        }

        //全体友方
        if (skillData.IsConfigHasTarType(GameConst.DamageTargeAndType.kAllAlly))
        {
            if (CheckDmgEvolution(skillData, GameConst.DamageTargeAndType.kAllAlly, CurOriginPoke.PokeAwake))
            {
                // Passing true selects the side returned by GetAllPorAreaPokeInfo(true), the same
                // list that is used for the panels and the damage below.
                BattleUtil.Instance.SetAllPokeSltSta(true);
                BattleUtil.Instance.SetBloodInfoPanelPos(BattleUtil.Instance.GetAllPorAreaPokeInfo(true));
                int type = skillData.GetDmgTypeByTarType(GameConst.DamageTargeAndType.kAllAlly);
                if (type != -1)
                {
                    var va = skillInfo.GetDmgByDmgType(type);
                    BattleUtil.Instance.SetPokeDmgInfoStat(va, CurOriginPoke, BattleUtil.Instance.GetAllPorAreaPokeInfo(true), skillInfo);
                }
            }
        }

        //目标血量高的敌人
        CheckHpDmg(GameConst.DamageTargeAndType.KEmyHightHp, CurOriginPoke, skillData, skillInfo);
        //目标血量低的敌人
        CheckHpDmg(GameConst.DamageTargeAndType.KEmyLowHp, CurOriginPoke, skillData, skillInfo);
        //目标血量最高的友方
        CheckHpDmg(GameConst.DamageTargeAndType.kAllyHightHp, CurOriginPoke, skillData, skillInfo);
        //目标血量最少的友方
        CheckHpDmg(GameConst.DamageTargeAndType.kAllyLowHp, CurOriginPoke, skillData, skillInfo);

        //目标Sp[愤怒值]高的敌人
        CheckSpDmg(GameConst.DamageTargeAndType.kEmyHightSp, CurOriginPoke, skillData, skillInfo);
        //目标Sp[愤怒值]低的敌人
        CheckSpDmg(GameConst.DamageTargeAndType.kEmyLowSp, CurOriginPoke, skillData, skillInfo);
        //目标Sp[愤怒值]高的友方
        CheckSpDmg(GameConst.DamageTargeAndType.kAllyHightSp, CurOriginPoke, skillData, skillInfo);
        //目标Sp[愤怒值]低的友方
        CheckSpDmg(GameConst.DamageTargeAndType.kAllyLowSp, CurOriginPoke, skillData, skillInfo);

        //自己
        if (skillData.IsConfigHasTarType(GameConst.DamageTargeAndType.kSelf))
        {
            // The self entry passes the caster alone, both as the attacker and as the only target.
            if (CheckDmgEvolution(skillData, GameConst.DamageTargeAndType.kSelf, CurOriginPoke.PokeAwake))
            {
                // The caster's SpringDetail supplies the item whose marker is lit and the PokeInfo
                // used to place the panel.
                BattleUtil.Instance.TryGetSpringDetailByPokeID(CurOriginPoke.PokeID, out SpringDetail spring);
                spring.CurSpringItem.SetSltGOState(true);

                BattleUtil.Instance.SetBloodInfoPanelPos( new List<BattlePokeInfo>( ) { spring.PokeInfo });
                int type = skillData.GetDmgTypeByTarType(GameConst.DamageTargeAndType.kSelf);
                if (type != -1)
                {
                    var va = skillInfo.GetDmgByDmgType(type);
                    // The target list holds CurOriginPoke, the same unit whose panel was just
                    // placed through spring.PokeInfo.
                    BattleUtil.Instance.SetPokeDmgInfoStat(va, CurOriginPoke, new List<BattlePokeInfo>() { CurOriginPoke }, skillInfo);
                }
            }
        }

        //治疗

        //全体友方治疗
        if (skillData.IsHasHealTar(GameConst.DamageTargeAndType.kAllAlly))
        {
            // Heal entries are checked through GetHealTarByType, apart from the damage entries, so
            // one target type can preview both damage and heal.
            if (CheckHealEvolution(skillData, GameConst.DamageTargeAndType.kAllAlly, CurOriginPoke.PokeAwake))
            {
                BattleUtil.Instance.SetAllPokeSltSta(true);
                BattleUtil.Instance.SetBloodInfoPanelPos(BattleUtil.Instance.GetAllPorAreaPokeInfo(true));
                // One SkillHeal value is sent to every target. A value of zero or below still
                // leaves markers and panels shown, but with no heal number.
                var heal = skillInfo.SkillHeal;
                if (heal > 0)
                {
                    BattleUtil.Instance.SetPokeHealInfoStat(heal, BattleUtil.Instance.GetAllPorAreaPokeInfo(true), skillInfo);
                }
            }
        }

        //目标血量最高的友方治疗
        CheckHpHeal(GameConst.DamageTargeAndType.kAllyHightHp, CurOriginPoke, skillData, skillInfo);
        //目标血量最少的友方治疗
        CheckHpHeal(GameConst.DamageTargeAndType.kAllyLowHp, CurOriginPoke, skillData, skillInfo);
        //目标血量高的敌人治疗
        CheckHpHeal(GameConst.DamageTargeAndType.KEmyHightHp, CurOriginPoke, skillData, skillInfo);
        //目标血量低的敌人治疗
        CheckHpHeal(GameConst.DamageTargeAndType.KEmyLowHp, CurOriginPoke, skillData, skillInfo);

        //目标Sp[愤怒值]最高的友方
        CheckSpHeal(GameConst.DamageTargeAndType.kAllyHightSp, CurOriginPoke, skillData, skillInfo);
        //目标Sp[愤怒值]最少的友方
        CheckSpHeal(GameConst.DamageTargeAndType.kAllyLowSp, CurOriginPoke, skillData, skillInfo);
        //目标Sp[愤怒值]高的敌人治疗
        CheckSpHeal(GameConst.DamageTargeAndType.kEmyHightSp, CurOriginPoke, skillData, skillInfo);
        //目标Sp[愤怒值]低的敌人治疗
        CheckSpHeal(GameConst.DamageTargeAndType.kEmyLowSp, CurOriginPoke, skillData, skillInfo);

        //自身治疗
        if (skillData.IsHasHealTar(GameConst.DamageTargeAndType.kSelf))
        {
            // Mirrors the self damage branch, but is gated on the heal entry for kSelf.
            if (CheckHealEvolution(skillData, GameConst.DamageTargeAndType.kSelf, CurOriginPoke.PokeAwake))
            {
                BattleUtil.Instance.TryGetSpringDetailByPokeID(CurOriginPoke.PokeID, out SpringDetail spring);
                spring.CurSpringItem.SetSltGOState(true);

                BattleUtil.Instance.SetBloodInfoPanelPos(new List<BattlePokeInfo>() { spring.PokeInfo });
                var heal = skillInfo.SkillHeal;
                if (heal > 0)
                {
                    BattleUtil.Instance.SetPokeHealInfoStat(heal, new List<BattlePokeInfo>() { spring.PokeInfo } , skillInfo);
                }
            }
        }

        //最大血量修改
        CheckBehav(CurOriginPoke, skillData, skillInfo);
    }

    /// <summary>
    /// Same flow as JudgeSkillPerformance, for single-target and group-minus-one targets: the
    /// locked target, self, the except-self groups and the except-target groups. Damage entries
    /// come first, then heals, then CheckBehav. The kSltTarge branches read
    /// BattleArea.CurLockSpringDetail, so a unit must already be locked when they run.
    /// </summary>
    public void JudgeSingleSkillPerformance(SkillConfigData skillData, PokeSkillInfo skillInfo)
    {
        BattlePokeInfo CurOriginPoke = BattleUtil.Instance.GetProAreaPokeInfo(skillInfo.PokemonID);

        //在分类型的数据里寻找关键数据
        //选中目标
        if (skillData.IsConfigHasTarType(GameConst.DamageTargeAndType.kSltTarge))
        {
            if (CheckDmgEvolution(skillData, GameConst.DamageTargeAndType.kSltTarge, CurOriginPoke.PokeAwake))
            {
                // The locked unit's marker is lit, and its PokeInfo becomes the only entry in the
                // panel and damage lists that follow.
                BattleUtil.Instance.Ctr.BattleArea.CurLockSpringDetail.CurSpringItem.SetSltGOState(true);
                BattleUtil.Instance.SetBloodInfoPanelPos(new List<BattlePokeInfo>( ) { BattleUtil.Instance.Ctr.BattleArea.CurLockSpringDetail.PokeInfo });

                int type = skillData.GetDmgTypeByTarType(GameConst.DamageTargeAndType.kSltTarge);
                if (type != -1)
                {
                    var va = skillInfo.GetDmgByDmgType(type);
                    BattleUtil.Instance.SetPokeDmgInfoStat(va, CurOriginPoke, new List<BattlePokeInfo>() { BattleUtil.Instance.Ctr.BattleArea.CurLockSpringDetail.PokeInfo }, skillInfo);
                }
            }
        }

        //自己
        if (skillData.IsConfigHasTarType(GameConst.DamageTargeAndType.kSelf))
        {
            if (CheckDmgEvolution(skillData, GameConst.DamageTargeAndType.kSelf, CurOriginPoke.PokeAwake))
            {
                // Same self handling as in JudgeSkillPerformance; here the panel is placed before
                // the marker is lit.
                BattleUtil.Instance.TryGetSpringDetailByPokeID(CurOriginPoke.PokeID, out SpringDetail spring);
                BattleUtil.Instance.SetBloodInfoPanelPos(new List<BattlePokeInfo>(){ spring.PokeInfo });
                spring.CurSpringItem.SetSltGOState(true);
                int type = skillData.GetDmgTypeByTarType(GameConst.DamageTargeAndType.kSelf);
                if (type != -1)
                {
                    var va = skillInfo.GetDmgByDmgType(type);
                    BattleUtil.Instance.SetPokeDmgInfoStat(va, CurOriginPoke, new List<BattlePokeInfo>() { CurOriginPoke }, skillInfo);
                }
            }
        }

        //除自己的友方
        CheckTarsExceptSelfDmg(GameConst.DamageTargeAndType.kFriendExceptSelf, CurOriginPoke, skillData, skillInfo, true, false);
        //除自己的全体
        CheckTarsExceptSelfDmg(GameConst.DamageTargeAndType.kAllExceptSelf, CurOriginPoke, skillData, skillInfo, true, true);
        //除指定目标的友方
        CheckTarsExceptTarDmg(GameConst.DamageTargeAndType.kFriendExceptTarget, CurOriginPoke, skillData, skillInfo, true, false);
        //除指定目标的敌人
        CheckTarsExceptTarDmg(GameConst.DamageTargeAndType.kEmyExceptTarget, CurOriginPoke, skillData, skillInfo, false, false);

        //治疗

        if (skillData.IsHasHealTar(GameConst.DamageTargeAndType.kSltTarge))
        {
            // Heal preview for the locked unit, gated on the kSltTarge heal entry rather than the
            // damage entry above.
            if (CheckHealEvolution(skillData, GameConst.DamageTargeAndType.kSltTarge, CurOriginPoke.PokeAwake))
            {
                BattleUtil.Instance.Ctr.BattleArea.CurLockSpringDetail.CurSpringItem.SetSltGOState(true);
                BattleUtil.Instance.SetBloodInfoPanelPos(new List<BattlePokeInfo>() { BattleUtil.Instance.Ctr.BattleArea.CurLockSpringDetail.PokeInfo });
                var heal = skillInfo.SkillHeal;
                if (heal > 0)
                {
                    BattleUtil.Instance.SetPokeHealInfoStat(heal, new List<BattlePokeInfo>() { BattleUtil.Instance.Ctr.BattleArea.CurLockSpringDetail.PokeInfo }, skillInfo);
                }
            }
        }

        //自己
        if (skillData.IsHasHealTar(GameConst.DamageTargeAndType.kSelf))
        {
            // Self heal, gated by the heal entry's Evolution against the caster's PokeAwake.
            if (CheckHealEvolution(skillData, GameConst.DamageTargeAndType.kSelf, CurOriginPoke.PokeAwake))
            {
                // The heal value below goes to spring.PokeInfo, the caster's own entry.
                BattleUtil.Instance.TryGetSpringDetailByPokeID(CurOriginPoke.PokeID, out SpringDetail spring);
                BattleUtil.Instance.SetBloodInfoPanelPos(new List<BattlePokeInfo>() { spring.PokeInfo });
                spring.CurSpringItem.SetSltGOState(true);
                var heal = skillInfo.SkillHeal;
                if (heal > 0)
                {
                    BattleUtil.Instance.SetPokeHealInfoStat(heal, new List<BattlePokeInfo>() { spring.PokeInfo }, skillInfo);
                }
            }
        }

        //除自己的友方
        CheckTarsExceptSelfHeal(GameConst.DamageTargeAndType.kFriendExceptSelf, CurOriginPoke, skillData, skillInfo, true, false);
        //除自己的全体
        CheckTarsExceptSelfHeal(GameConst.DamageTargeAndType.kAllExceptSelf, CurOriginPoke, skillData, skillInfo, true, true);
        //除指定目标的友方
        CheckTarsExceptTarHeal(GameConst.DamageTargeAndType.kFriendExceptTarget, CurOriginPoke, skillData, skillInfo, true, false);
        //除指定目标的敌人
        CheckTarsExceptTarHeal(GameConst.DamageTargeAndType.kEmyExceptTarget, CurOriginPoke, skillData, skillInfo, false, false);

        //最大血量修改
        CheckBehav(CurOriginPoke, skillData, skillInfo);
    }

    /// <summary>
    /// 最大血量修改
    /// </summary>
    /// <param name="CurOriginPoke"></param>
    /// <param name="skillData"></param>
    /// <param name="skillInfo"></param>
    private void CheckBehav(BattlePokeInfo CurOriginPoke, SkillConfigData skillData, PokeSkillInfo skillInfo)
    {
        //最大血量修改
        var tempTer = skillData.GetBehavTarByTye(GameConst.BattleMindBehaType.kMaxLifeUp);
        if (tempTer != null)
        {
            // Example: PokeHp 80, PokeMaxHp 100 and SkillMaxHpModify 20 set the slider to 80 out
            // of 120. PokeHp is unchanged, so only the bar's length is previewed.
            if (tempTer.Evolution <= CurOriginPoke.PokeAwake)
            {
                //只有携带者
                if (tempTer.TarType == GameConst.DamageTargeAndType.kSelf)
                {
                    BattleUtil.Instance.TryGetBloodInfoPanelByPokeID(CurOriginPoke.PokeID, out BattleBloodInfoPanel tempPanel);
                    tempPanel.UpdatePanelSlider(CurOriginPoke.PokeHp, CurOriginPoke.PokeMaxHp + skillInfo.SkillMaxHpModify);
                    BattleUtil.Instance.SetBloodInfoPanelPos(new List<BattlePokeInfo>() { CurOriginPoke });
                }
                //当前鼠标指定目标
                if (tempTer.TarType == GameConst.DamageTargeAndType.kSltTarge)
                {
                    BattleUtil.Instance.Ctr.BattleArea.CurLockSpringDetail.CurSpringItem.SetSltGOState(true);
                    BattlePokeInfo spPokeInfo = BattleUtil.Instance.Ctr.BattleArea.CurLockSpringDetail.PokeInfo;
                    // A locked unit on the enemy side gets only its marker; its slider and panel
                    // are updated only when it is one of the player's own units.
                    if (BattleUtil.Instance.IsSelfPoke(spPokeInfo.PokeID))
                    {
                        BattleUtil.Instance.TryGetBloodInfoPanelByPokeID(spPokeInfo.PokeID, out BattleBloodInfoPanel spPanel);
                        spPanel.UpdatePanelSlider(spPokeInfo.PokeHp, spPokeInfo.PokeMaxHp + skillInfo.SkillMaxHpModify);

                        BattleUtil.Instance.SetBloodInfoPanelPos(new List<BattlePokeInfo>() { spPokeInfo });
                    }
                }
                if (tempTer.TarType == GameConst.DamageTargeAndType.kAllAlly)
                {
                    var myPokesInfo = BattleUtil.Instance.GetAllPorAreaPokeInfo(true);
                    for (int i = 0; i < myPokesInfo.Count; i++)
                    {
                        // Dead allies keep their slider as is, yet the full list, dead ones
                        // included, goes to SetBloodInfoPanelPos below.
                        if (myPokesInfo[i].IsDeath)
                        {
                            continue;
                        }
                        BattleUtil.Instance.TryGetBloodInfoPanelByPokeID(myPokesInfo[i].PokeID, out BattleBloodInfoPanel tempPanel);
                        tempPanel.UpdatePanelSlider(myPokesInfo[i].PokeHp, myPokesInfo[i].PokeMaxHp + skillInfo.SkillMaxHpModify);
                    }
                    BattleUtil.Instance.SetBloodInfoPanelPos(myPokesInfo);
                }
            }
        }
    }

    /// <summary>
    /// Looks up the damage-target entry for type and compares its Evolution with rank. Each caller
    /// first checks IsConfigHasTarType, so the entry is found before Evolution is read.
    /// </summary>
    private bool CheckDmgEvolution(SkillConfigData data , GameConst.DamageTargeAndType type , int rank)
    {
        var ret = data.GetDmgTarByType(type);
        return ret.Evolution <= rank;
    }

    /// <summary>
    /// Heal version of CheckDmgEvolution; callers first check IsHasHealTar for the same type.
    /// </summary>
    private bool CheckHealEvolution(SkillConfigData data, GameConst.DamageTargeAndType type, int rank)
    {
        var ret = data.GetHealTarByType(type);
        return ret.Evolution <= rank;
    }

    /// <summary>
    /// Sp[愤怒值]
    /// </summary>
    private void CheckSpDmg(GameConst.DamageTargeAndType spType, BattlePokeInfo CurOriginPoke, SkillConfigData skillData, PokeSkillInfo skillInfo)
    {
        // Picks one unit by anger value. In JudgeAreaPokeSp the first argument true means the ally
        // side and the second true means highest: kEmyLowSp maps to (false, false) and
        // kAllyHightSp maps to (true, true).
        if (skillData.IsConfigHasTarType(spType))
        {
            if (CheckDmgEvolution(skillData, spType, CurOriginPoke.PokeAwake))
            {
                // Stays null for any type outside the four cases; both callers pass only those
                // four.
                SpringDetail spring = null;
                switch(spType)
                {
                    case GameConst.DamageTargeAndType.kAllyHightSp:
                        spring = BattleUtil.Instance.JudgeAreaPokeSp(true, true);
                        break;
                    case GameConst.DamageTargeAndType.kAllyLowSp:
                        spring = BattleUtil.Instance.JudgeAreaPokeSp(true, false);
                        break;
                    case GameConst.DamageTargeAndType.kEmyHightSp:
                        spring = BattleUtil.Instance.JudgeAreaPokeSp(false, true);
                        break;
                    case GameConst.DamageTargeAndType.kEmyLowSp:
                        spring = BattleUtil.Instance.JudgeAreaPokeSp(false, false);
                        break;
                }
                // The chosen unit is the only one marked, given a panel and given the damage
                // value.
                spring.CurSpringItem.SetSltGOState(true);
                BattleUtil.Instance.SetBloodInfoPanelPos(new List<BattlePokeInfo>() { spring.PokeInfo });

                int type = skillData.GetDmgTypeByTarType(spType);
                if (type != -1)
                {
                    var va = skillInfo.GetDmgByDmgType(type);
                    BattleUtil.Instance.SetPokeDmgInfoStat(va, CurOriginPoke, new List<BattlePokeInfo>() {spring.PokeInfo }, skillInfo);
                }
            }
        }
    }

    /// <summary>
    /// Sp[愤怒值]
    /// </summary>
    private void CheckSpHeal(GameConst.DamageTargeAndType spType, BattlePokeInfo CurOriginPoke, SkillConfigData skillData, PokeSkillInfo skillInfo)
    {
        // Heal version of CheckSpDmg with the same side and highest-or-lowest mapping, gated on
        // the heal entry.
        if (skillData.IsHasHealTar(spType))
        {
            if (CheckHealEvolution(skillData, spType, CurOriginPoke.PokeAwake))
            {
                SpringDetail spring = null;
                switch (spType)
                {
                    case GameConst.DamageTargeAndType.kAllyHightSp:
                        spring = BattleUtil.Instance.JudgeAreaPokeSp(true, true);
                        break;
                    case GameConst.DamageTargeAndType.kAllyLowSp:
                        spring = BattleUtil.Instance.JudgeAreaPokeSp(true, false);
                        break;
                    case GameConst.DamageTargeAndType.kEmyHightSp:
                        spring = BattleUtil.Instance.JudgeAreaPokeSp(false, true);
                        break;
                    case GameConst.DamageTargeAndType.kEmyLowSp:
                        spring = BattleUtil.Instance.JudgeAreaPokeSp(false, false);
                        break;
                }
                spring.CurSpringItem.SetSltGOState(true);
                BattleUtil.Instance.SetBloodInfoPanelPos(new List<BattlePokeInfo>() { spring.PokeInfo });

                // SkillHeal is sent only when it is positive, as in the other heal branches.
                var heal = skillInfo.SkillHeal;
                if (heal > 0)
                {
                    BattleUtil.Instance.SetPokeHealInfoStat(heal, new List<BattlePokeInfo>() { spring.PokeInfo }, skillInfo);
                }
            }
        }
    }

    /// <summary>
    /// 血量
    /// </summary>
    private void CheckHpDmg(GameConst.DamageTargeAndType hpType, BattlePokeInfo CurOriginPoke, SkillConfigData skillData, PokeSkillInfo skillInfo)
    {
        // Same as CheckSpDmg, but picks by HP through JudgeAreaPokeHp. The first argument true
        // means allies and the second true means highest HP.
        if (skillData.IsConfigHasTarType(hpType))
        {
            if (CheckDmgEvolution(skillData, hpType, CurOriginPoke.PokeAwake))
            {
                SpringDetail spring = null;
                switch (hpType)
                {
                    case GameConst.DamageTargeAndType.kAllyHightHp:
                        spring = BattleUtil.Instance.JudgeAreaPokeHp(true, true);
                        break;
                    case GameConst.DamageTargeAndType.kAllyLowHp:
                        spring = BattleUtil.Instance.JudgeAreaPokeHp(true, false);
                        break;
                    case GameConst.DamageTargeAndType.KEmyHightHp:
                        spring = BattleUtil.Instance.JudgeAreaPokeHp(false, true);
                        break;
                    case GameConst.DamageTargeAndType.KEmyLowHp:
                        spring = BattleUtil.Instance.JudgeAreaPokeHp(false, false);
                        break;
                }

                // Marks and places the panel for the single unit picked by HP before any damage
                // value is set.
                spring.CurSpringItem.SetSltGOState(true);
                BattleUtil.Instance.SetBloodInfoPanelPos(new List<BattlePokeInfo>() { spring.PokeInfo });

                int type = skillData.GetDmgTypeByTarType(hpType);
                if (type != -1)
                {
                    var va = skillInfo.GetDmgByDmgType(type);
                    BattleUtil.Instance.SetPokeDmgInfoStat(va, CurOriginPoke, new List<BattlePokeInfo>() { spring.PokeInfo }, skillInfo);
                }
            }
        }
    }

    /// <summary>
    /// 血量
    /// </summary>
    private void CheckHpHeal(GameConst.DamageTargeAndType hpType, BattlePokeInfo CurOriginPoke, SkillConfigData skillData, PokeSkillInfo skillInfo)
    {
        // Heal version of CheckHpDmg. Both JudgeSkillPerformance flows call it for all four HP
        // target types, including the enemy ones.
        if (skillData.IsHasHealTar(hpType))
        {
            if (CheckHealEvolution(skillData, hpType, CurOriginPoke.PokeAwake))
            {
                SpringDetail spring = null;
                switch (hpType)
                {
                    case GameConst.DamageTargeAndType.kAllyHightHp:
                        spring = BattleUtil.Instance.JudgeAreaPokeHp(true, true);
                        break;
                    case GameConst.DamageTargeAndType.kAllyLowHp:
                        spring = BattleUtil.Instance.JudgeAreaPokeHp(true, false);
                        break;
                    case GameConst.DamageTargeAndType.KEmyHightHp:
                        spring = BattleUtil.Instance.JudgeAreaPokeHp(false, true);
                        break;
                    case GameConst.DamageTargeAndType.KEmyLowHp:
                        spring = BattleUtil.Instance.JudgeAreaPokeHp(false, false);
                        break;
                }

                spring.CurSpringItem.SetSltGOState(true);
                BattleUtil.Instance.SetBloodInfoPanelPos(new List<BattlePokeInfo>() { spring.PokeInfo });
                var heal = skillInfo.SkillHeal;
                if (heal > 0)
                {
                    BattleUtil.Instance.SetPokeHealInfoStat(heal, new List<BattlePokeInfo>() { spring.PokeInfo }, skillInfo);
                }
            }
        }
    }


    //除自己的目标
    private void CheckTarsExceptSelfDmg(GameConst.DamageTargeAndType hpType, BattlePokeInfo CurOriginPoke, SkillConfigData skillData, PokeSkillInfo skillInfo, bool isAlly, bool forceAll)
    {
        // isAlly and forceAll go straight to JudgePokesExceptSelf. The callers pass (true, false)
        // for kFriendExceptSelf and (true, true) for kAllExceptSelf.
        if (skillData.IsConfigHasTarType(hpType))
        {
            if (CheckDmgEvolution(skillData, hpType, CurOriginPoke.PokeAwake))
            {
                // One list drives the markers, the panels and the damage, so all three always
                // cover the same units.
                var temps = BattleUtil.Instance.JudgePokesExceptSelf(isAlly, forceAll);
                BattleUtil.Instance.SetSltPokeSta(temps, true);
                BattleUtil.Instance.SetBloodInfoPanelPos(temps);
                int type = skillData.GetDmgTypeByTarType(hpType);
                if (type != -1)
                {
                    var va = skillInfo.GetDmgByDmgType(type);
                    BattleUtil.Instance.SetPokeDmgInfoStat(va, CurOriginPoke, temps, skillInfo);
                }
            }
        }
    }

    //除自己的目标
    private void CheckTarsExceptSelfHeal(GameConst.DamageTargeAndType hpType, BattlePokeInfo CurOriginPoke, SkillConfigData skillData, PokeSkillInfo skillInfo, bool isAlly, bool forceAll)
    {
        // Heal version of CheckTarsExceptSelfDmg, using the same target list for markers, panels
        // and the heal value.
        if (skillData.IsHasHealTar(hpType))
        {
            if (CheckHealEvolution(skillData, hpType, CurOriginPoke.PokeAwake))
            {
                var temps = BattleUtil.Instance.JudgePokesExceptSelf(isAlly, forceAll);
                BattleUtil.Instance.SetSltPokeSta(temps, true);
                BattleUtil.Instance.SetBloodInfoPanelPos(temps);
                var heal = skillInfo.SkillHeal;
                if (heal > 0)
                {
                    BattleUtil.Instance.SetPokeHealInfoStat(heal, temps, skillInfo);
                }
            }
        }
    }

    //当前指定目标除外的目标
    private void CheckTarsExceptTarDmg(GameConst.DamageTargeAndType hpType, BattlePokeInfo CurOriginPoke, SkillConfigData skillData, PokeSkillInfo skillInfo, bool isAlly, bool forceAll)
    {
        // Targets come from JudgeFriendOrEmyExceptTar. The callers pass (true, false) for
        // kFriendExceptTarget and (false, false) for kEmyExceptTarget.
        if (skillData.IsConfigHasTarType(hpType))
        {
            if (CheckDmgEvolution(skillData, hpType, CurOriginPoke.PokeAwake))
            {
                var temps = BattleUtil.Instance.JudgeFriendOrEmyExceptTar(isAlly, forceAll);
                BattleUtil.Instance.SetSltPokeSta(temps, true);
                BattleUtil.Instance.SetBloodInfoPanelPos(temps);
                int type = skillData.GetDmgTypeByTarType(hpType);
                if (type != -1)
                {
                    var va = skillInfo.GetDmgByDmgType(type);
                    BattleUtil.Instance.SetPokeDmgInfoStat(va, CurOriginPoke, temps, skillInfo);
                }
            }
        }
    }
    //当前指定目标除外的目标
    private void CheckTarsExceptTarHeal(GameConst.DamageTargeAndType hpType, BattlePokeInfo CurOriginPoke, SkillConfigData skillData, PokeSkillInfo skillInfo, bool isAlly, bool forceAll)
    {
        // Heal version of CheckTarsExceptTarDmg, gated on the heal entry and sending SkillHeal
        // only when it is positive.
        if (skillData.IsHasHealTar(hpType))
        {
            if (CheckHealEvolution(skillData, hpType, CurOriginPoke.PokeAwake))
            {
                var temps = BattleUtil.Instance.JudgeFriendOrEmyExceptTar(isAlly, forceAll);
                BattleUtil.Instance.SetSltPokeSta(temps, true);
                BattleUtil.Instance.SetBloodInfoPanelPos(temps);
                var heal = skillInfo.SkillHeal;
                if (heal > 0)
                {
                    BattleUtil.Instance.SetPokeHealInfoStat(heal, temps, skillInfo);
                }
            }
        }
    }
}
