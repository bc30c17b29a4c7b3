/*
 * Plays the hit reaction for one damage record in a battle and returns how many seconds that
 * reaction is expected to take. The constructor resolves the source and target scene details. For
 * damage types 1 and 7 it also resolves the skill's animation and effect config.
 * PokeNormalDmgAction then either fires a projectile and times the hit to its landing, or plays
 * the hit after a fixed delay; when no config was found it falls back to NoneAction. Each path
 * queues delayed Loom callbacks that switch the injured state on, show the pop-up number, run the
 * death check and switch the state off. SetController must be called before projectile or hit
 * effects can be spawned.
 */
using System;
using UnityEngine;

/// <summary>
/// 动作伤害处理Util
/// </summary>
public class ActionDmgUtil
{
    /// <summary>
    /// Scene detail of the attacking unit, filled from the record's SourceID; it supplies the
    /// projectile start point and the rank used for effect numbers.
    /// </summary>
    public SpringDetail CurFromDetail;
    /// <summary>
    /// Scene detail of the unit being hit, filled from TarPokeID; its PokeInfo.PokeHp chooses
    /// between the injured-only timing and the death timing.
    /// </summary>
    public SpringDetail CurTarDetail;
    /// <summary>
    /// Damage record passed on unchanged to the pop-up number.
    /// </summary>
    private BattleDmgInfo tempDmgInfo;
    /// <summary>
    /// Stays null when the damage type is not 1 or 7, or when no config entry matched;
    /// PokeNormalDmgAction then falls back to NoneAction.
    /// </summary>
    private SkillAniEftConfigData _sklAndEftConfig;
    /// <summary>
    /// Skill info found through the cached card's channel skill ID; its SkillTag selects the config
    /// entry and the effect numbers.
    /// </summary>
    private PokeSkillInfo tempPokeSkillInfo;
    private GameObject _curBallistGO;
    /// <summary>
    /// Source of EffectController for both projectile and hit effects; assigned only through
    /// SetController.
    /// </summary>
    private BattleSceneController _controller;

    /// <summary>
    /// Selects which injured clip and state are used: the main constructor sets MinInjure, while
    /// the parameterless one keeps the enum default None, under which no injured state is toggled.
    /// </summary>
    private DmgAniType _curDmgAniType;
    
    /// <summary>
    /// Leaves every field at its default; SetNoneAction and SetController then fill what NoneAction
    /// needs.
    /// </summary>
    public ActionDmgUtil()
    {
    }

    public ActionDmgUtil(BattleDmgInfo info)
    {
        tempDmgInfo = info;
        // Both lookups write their results into the public detail fields, which the later methods
        // dereference directly.
        BattleUtil.Instance.TryGetSpringDetailByPokeID(info.SourceID, out CurFromDetail);
        BattleUtil.Instance.TryGetSpringDetailByPokeID(info.TarPokeID, out CurTarDetail);

        // Only active-skill attacks (1) and passive counters (7) load a skill config; every other
        // type leaves it null and is therefore shown through NoneAction.
        if (info.DmgType == 1|| info.DmgType==7)//攻击伤害（主动技）1  | 反击（被动技）7
        {
            // The skill comes from the card cached on BattleManager, not from this damage record;
            // ActionStartQueueble's constructor passes its card to SetCacheCardUseInfo before its
            // action plays.
            BattleUtil.Instance.TryGetSkillInfoByCardSkillID(BattleManager.Instance.CacheUseCardInfo.Channel.SkillID, out tempPokeSkillInfo);
            if (CurFromDetail.PokeInfo != null)
            {
                // The config entry is keyed by the attacker's model ID together with the skill
                // tag; if nothing matches, the config stays null.
                var tempAni = BattleManager.Instance.Controller.AniConfig.GetSkillItemByID(BattleUtil.Instance.GetPokeMoidleID(CurFromDetail.PokeInfo), tempPokeSkillInfo.SkillTag);
                if (tempAni != null)
                {
                    _sklAndEftConfig = new SkillAniEftConfigData(tempAni);
                }
            }
            else
            {
                // With no attacker PokeInfo, only a log line is written and the config stays null.
                DYLogger.Log("找不到起始目标精灵信息，请确保伤害信息 SourceID 不为空！SkillTag为：" + tempPokeSkillInfo.SkillTag);
            }
        }
        // This is the only assignment of the animation type in the class, so MaxInjure is never
        // chosen here.
        _curDmgAniType = DmgAniType.MinInjure;
    }

    public SkillAniEftConfigData SklAndEftConfig => _sklAndEftConfig;

    /// <summary>
    /// Sets only the two things NoneAction reads, the record and the target; the source, skill
    /// config and animation type are left as they were.
    /// </summary>
    public void SetNoneAction(BattleDmgInfo info)
    {
        tempDmgInfo = info;
        BattleUtil.Instance.TryGetSpringDetailByPokeID(info.TarPokeID, out CurTarDetail);
    }

    /// <summary>
    /// Must run before PokeNormalDmgAction if projectile or hit effects are to appear, since both
    /// are spawned through this controller.
    /// </summary>
    public void SetController(BattleSceneController ctr)
    {
        _controller = ctr;
    }

    public enum DmgAniType
    {
        None,   //无伤害动画
        MinInjure,    //采用轻伤动作
        MaxInjure     //采用重伤动作
    }
    
    /// <summary>
    /// Pokes the normal dmg action.
    /// </summary>
    /// <returns>The normal dmg action.</returns>
    public float PokeNormalDmgAction()
    {
        // The result is the estimated number of seconds until the reaction ends, summed from the
        // hit delay and either the clip length or the death length.
        float eftShowTime = 0;

        if (_sklAndEftConfig != null)
        {
            #region 当技能特效效果为发射弹道时
            // A positive LujingEffectDelay marks a projectile skill; only its sign is tested, and
            // the hit is timed by LujingEffectTime, the same duration the projectile tween uses.
            if (_sklAndEftConfig.LujingEffectDelay > 0)
            {
                float tempDelay = 0;
                // An optional random extra delay between 0 and ShoujiRandomDelay is added both to
                // the queued hit and to the returned total, so the two stay in step.
                if (_sklAndEftConfig.ShoujiRandomDelay > 0)
                {
                    tempDelay = UnityEngine.Random.Range(0, _sklAndEftConfig.ShoujiRandomDelay);
                }

                // The projectile starts now; the callback below is queued to fire when it lands.
                CheckHasLujingEffect();//播放弹道效果

                // PokeHp is read again inside the callback, so the callback reacts to the HP at
                // landing time, while the returned estimate below uses the HP at call time.
                Loom.QueueOnMainThreadWithDely(() =>
                {
                    try
                    {
                        // On this path the hit effect comes first; a failure is only logged, and
                        // the animation and pop-up still play.
                        ShowDmgEffect(CurTarDetail);
                    }
                    catch (Exception ex)
                    {
                        UnityEngine.Debug.Log(ex.Message);
                    }

                    // A surviving target just plays the injured clip; a target at 0 HP or below
                    // plays the clip and then runs CheckPokeDeath once the full clip length has
                    // passed.
                    if (CurTarDetail.PokeInfo.PokeHp > 0)//当还没死亡的时候就播放动画
                    {
                        if (_curDmgAniType == DmgAniType.MinInjure)
                        {
                            CurTarDetail.CurSpringItem.InjurdMinState(true);
                        }
                        else if (_curDmgAniType == DmgAniType.MaxInjure)
                        {
                            CurTarDetail.CurSpringItem.InjuredMaxState(true);
                        }
                    }
                    else
                    {
                        if (_curDmgAniType == DmgAniType.MinInjure)
                        {
                            CurTarDetail.CurSpringItem.InjurdMinState(true);
                            // CheckPokeDeath waits for the whole Injured_min clip, so the death
                            // check follows the hit animation.
                            Loom.QueueOnMainThreadWithDely(() => { CurTarDetail.CurSpringItem.CheckPokeDeath(); }, BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_min") / 1);
                        }
                        else if (_curDmgAniType == DmgAniType.MaxInjure)
                        {
                            CurTarDetail.CurSpringItem.InjuredMaxState(true);
                            Loom.QueueOnMainThreadWithDely(() => { CurTarDetail.CurSpringItem.CheckPokeDeath(); },BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_max") / 1);
                        }
                    }

                    var tempModel = CurTarDetail.CurSpringItem.GetModelEle();//创建伤害飘字
                    // The pop-up sits at the model's FootPos when one is assigned, otherwise at
                    // the model's own position.
                    Vector3 popShowPos = tempModel.FootPos == null ? tempModel.transform.position : tempModel.FootPos.position;

                    BattleManager.Instance.Controller.BattleUIRoot.AddBattleValuePopText(popShowPos, tempDmgInfo, null, _sklAndEftConfig.ShakeCam);

                    // The injured state is cleared after half the clip length, e.g. 0.3 s for a
                    // 0.6 s clip.
                    if (_curDmgAniType == DmgAniType.MinInjure)
                    {
                        Loom.QueueOnMainThreadWithDely(() => { CurTarDetail.CurSpringItem.InjurdMinState(false); },BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_min") / 2);
                    }
                    else if (_curDmgAniType == DmgAniType.MaxInjure)
                    {
                        Loom.QueueOnMainThreadWithDely(() => { CurTarDetail.CurSpringItem.InjuredMaxState(false); }, BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_max") / 2);
                    }
                }, _sklAndEftConfig.LujingEffectTime + tempDelay);

                // Worked example: a 0.5 s flight, 0.2 s of random delay and a 0.6 s Injured_min
                // clip on a surviving target give 0.5 + 0.2 + 0.6 = 1.3 s.
                eftShowTime += _sklAndEftConfig.LujingEffectTime + tempDelay;
                if (CurTarDetail.PokeInfo.PokeHp > 0)
                {
                    if (_curDmgAniType == DmgAniType.MinInjure)
                    {
                        eftShowTime += BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_min");
                    }
                    else if (_curDmgAniType == DmgAniType.MaxInjure)
                    {
                        eftShowTime += BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_max");
                    }
                    
                }
                else
                {
                    // A fatal hit adds DeathAnimationTime plus a third of the clip instead of the
                    // full clip; with a DeathAnimationTime of 1.0 s the example above becomes 0.7
                    // + 1.0 + 0.2 = 1.9 s.
                    if (_curDmgAniType == DmgAniType.MinInjure)
                    {
                        eftShowTime += CurTarDetail.CurSpringItem.DeathAnimationTime + (BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_min") / 3);
                    }
                    else if (_curDmgAniType == DmgAniType.MaxInjure)
                    {
                        eftShowTime += CurTarDetail.CurSpringItem.DeathAnimationTime + (BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_max") / 3);
                    }
                }
            }
            #endregion
            #region 当不存在弹道效果时
            else
            {
                // Without a projectile, the hit lands after DamageValueDely plus the same optional
                // random delay.
                float tempDelay = 0;
                if (_sklAndEftConfig.ShoujiRandomDelay > 0)
                {
                    tempDelay = UnityEngine.Random.Range(0, _sklAndEftConfig.ShoujiRandomDelay);
                }

                // This is the same reaction as the projectile path in a different order: the
                // injured state and pop-up come first and the hit effect comes last.
                Loom.QueueOnMainThreadWithDely(() =>
                {
                    if (CurTarDetail.PokeInfo.PokeHp > 0)//当还没死亡的时候就播放动画
                    {
                        if (_curDmgAniType == DmgAniType.MinInjure)
                        {
                            CurTarDetail.CurSpringItem.InjurdMinState(true);
                        }
                        else if (_curDmgAniType == DmgAniType.MaxInjure)
                        {
                            CurTarDetail.CurSpringItem.InjuredMaxState(true);
                        }
                    }
                    else
                    {
                        if (_curDmgAniType == DmgAniType.MinInjure)
                        {
                            CurTarDetail.CurSpringItem.InjurdMinState(true);
                            Loom.QueueOnMainThreadWithDely(() => { CurTarDetail.CurSpringItem.CheckPokeDeath(); }, BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_min") / 1);
                        }
                        else if (_curDmgAniType == DmgAniType.MaxInjure)
                        {
                            CurTarDetail.CurSpringItem.InjuredMaxState(true);
                            Loom.QueueOnMainThreadWithDely(() => { CurTarDetail.CurSpringItem.CheckPokeDeath(); }, BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_max") / 1);
                        }
                    }

                    var tempModel = CurTarDetail.CurSpringItem.GetModelEle();
                    Vector3 popShowPos = tempModel.FootPos == null ? tempModel.transform.position : tempModel.FootPos.position;
                        BattleManager.Instance.Controller.BattleUIRoot.AddBattleValuePopText(popShowPos, tempDmgInfo, null, _sklAndEftConfig.ShakeCam);

                    // Exceptions from the hit effect are only logged, so the state reset below is
                    // still queued.
                    try
                    {
                        ShowDmgEffect(CurTarDetail);
                    }
                    catch (Exception ex)
                    {
                        UnityEngine.Debug.Log(ex.Message);
                    }

                    if (_curDmgAniType == DmgAniType.MinInjure)
                    {
                        Loom.QueueOnMainThreadWithDely(() => { CurTarDetail.CurSpringItem.InjurdMinState(false); },BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_min") / 2);
                    }
                    else if (_curDmgAniType == DmgAniType.MaxInjure)
                    {
                        Loom.QueueOnMainThreadWithDely(() => { CurTarDetail.CurSpringItem.InjuredMaxState(false); }, BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_max") / 2);
                    }
                }, _sklAndEftConfig.DamageValueDely+tempDelay);
                
                // The total is summed the same way as on the projectile path, using
                // DamageValueDely in place of the flight time.
                eftShowTime += _sklAndEftConfig.DamageValueDely+tempDelay;
                if (CurTarDetail.PokeInfo.PokeHp > 0)
                {
                    if (_curDmgAniType == DmgAniType.MinInjure)
                    {
                        eftShowTime += BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_min");
                    }
                    else if (_curDmgAniType == DmgAniType.MaxInjure)
                    {
                        eftShowTime += BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_max");
                    }
                }
                else
                {
                    if (_curDmgAniType == DmgAniType.MinInjure)
                    {
                        eftShowTime += CurTarDetail.CurSpringItem.DeathAnimationTime+(BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_min") / 3);
                    }
                    else if (_curDmgAniType == DmgAniType.MaxInjure)
                    {
                        eftShowTime += CurTarDetail.CurSpringItem.DeathAnimationTime + (BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_max") / 3);
                    }
                }
            }
            #endregion
        }
        else
        {
            // No skill config was resolved, so the generic reaction runs and its duration is
            // returned.
            return NoneAction();
        }

        return eftShowTime;
    }
    
    /// <summary>
    /// 无效果情况,默认无伤害动作
    /// </summary>
    public float NoneAction()
    {
        Debug.LogWarning("None Action ");
        // This is the generic reaction used when no skill config exists, and the returned seconds
        // follow the same survive or death sums as PokeNormalDmgAction.
        float t = 0;
        float temp = 0;
        // With no current skill item, the reaction is queued with a 0 s delay.
        if (BattleManager.Instance.CurrentUseSkillItem != null)
        {
            temp = BattleManager.Instance.CurrentUseSkillItem.DamageValueDely;
        }

        Loom.QueueOnMainThreadWithDely(() =>
        {
            if (CurTarDetail.PokeInfo.PokeHp > 0)//当还没死亡的时候就播放动画
            {
                if (_curDmgAniType == DmgAniType.MinInjure)
                {
                    CurTarDetail.CurSpringItem.InjurdMinState(true);
                }
                else if (_curDmgAniType == DmgAniType.MaxInjure)
                {
                    CurTarDetail.CurSpringItem.InjuredMaxState(true);
                }
            }
            else
            {
                if (_curDmgAniType == DmgAniType.MinInjure)
                {
                    CurTarDetail.CurSpringItem.InjurdMinState(true);
                    Loom.QueueOnMainThreadWithDely(() => { CurTarDetail.CurSpringItem.CheckPokeDeath(); }, BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_max") / 1);
                }
                else if (_curDmgAniType == DmgAniType.MaxInjure)
                {
                    CurTarDetail.CurSpringItem.InjuredMaxState(true);
                    Loom.QueueOnMainThreadWithDely(() => { CurTarDetail.CurSpringItem.CheckPokeDeath(); },BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_max") / 1);
                }
            }

            var tempModel = CurTarDetail.CurSpringItem.GetModelEle();//创建伤害飘字
            Vector3 popShowPos = tempModel.FootPos == null ? tempModel.transform.position : tempModel.FootPos.position;
            // This path passes no ShakeCam value and shows no hit effect.
            BattleManager.Instance.Controller.BattleUIRoot.AddBattleValuePopText(popShowPos, tempDmgInfo, null);

            // Unlike PokeNormalDmgAction, this path clears the injured state only after the full
            // clip length.
            if (_curDmgAniType == DmgAniType.MinInjure)
            {
                Loom.QueueOnMainThreadWithDely(() => { CurTarDetail.CurSpringItem.InjurdMinState(false); },BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_min"));
            }
            else if (_curDmgAniType == DmgAniType.MaxInjure)
            {
                Loom.QueueOnMainThreadWithDely(() => { CurTarDetail.CurSpringItem.InjuredMaxState(false); }, BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_max"));
            }
        }, temp);

        t += temp;
        if (CurTarDetail.PokeInfo.PokeHp > 0)
        {
            if (_curDmgAniType == DmgAniType.MinInjure)
            {
                t += BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_min");
            }
            else if (_curDmgAniType == DmgAniType.MaxInjure)
            {
                t += BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_max");
            }
        }
        else
        {
            if (_curDmgAniType == DmgAniType.MinInjure)
            {
                t += CurTarDetail.CurSpringItem.DeathAnimationTime + (BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_min") / 3);
            }
            else if (_curDmgAniType == DmgAniType.MaxInjure)
            {
                t += CurTarDetail.CurSpringItem.DeathAnimationTime + (BattleUtil.Instance.GetClipLengthByClipName(CurTarDetail.CurSpringItem.CurAnimator, "Injured_max") / 3);
            }
        }

        return t;
    }

    /// <summary>
    /// Fires only for configs aimed at the target (LujingTar 0); LujingEffsetPos 0 aims at the
    /// target's origin, 1 at its body offset, and any other value spawns nothing.
    /// </summary>
    void CheckHasLujingEffect()
    {
        if (_sklAndEftConfig.LujingEffectDelay > 0)
        {
            // The effect number is derived from the skill tag, the attacker's rank and the
            // projectile prefix.
            int j = BattleUtil.Instance.GetEffectNumber(tempPokeSkillInfo.SkillTag,CurFromDetail.PokeInfo.PokeRank, GameConst.SkillEffectPrefix.kLuJing);
              if (_sklAndEftConfig.LujingTar == 0)//弹道到目标
              {
                  if (_sklAndEftConfig.LujingEffsetPos == 0)
                  {
                      PlayBallist(_curBallistGO, j, CurTarDetail, false);
                  }
                  else if (_sklAndEftConfig.LujingEffsetPos == 1)
                  {
                      PlayBallist(_curBallistGO, j, CurTarDetail, true);
                  }
              }
        }
    }
    
    /// <summary>
    /// Plays the ballist.
    /// </summary>
    /// <param name="cacheGO">Cache go.</param>
    /// <param name="eftNum">Eft number.</param>
    /// <param name="toDetail">To detail.</param>
    /// <param name="isBody">If set to <c>true</c> is body.</param>
    void PlayBallist(GameObject cacheGO, int eftNum, SpringDetail toDetail, bool isBody)
    {
        // A dead target produces only a warning; the projectile is still fired.
        if (toDetail.PokeInfo.IsDeath)
        {
            DYLogger.LogWarning("目标精灵已经死亡，但任然在尝试释放一个路径特效到目标！");
        }
        // The start point is the attacker's origin shifted by the LujingFronOft offsets; for
        // example, an origin of (0,0,0) with offsets (0,1,0.5) starts at (0,1,0.5).
        var selfFoot = CurFromDetail.OriginTrans.position;
        var froTrans = new Vector3(selfFoot.x + _sklAndEftConfig.LujingFronOftX, selfFoot.y + _sklAndEftConfig.LujingFronOftY, selfFoot.z + _sklAndEftConfig.LujingFronOftZ);

        var tarFoot = Vector3.zero;
        // Body aim also adds the target model's ModleOffset from the animation config, on top of
        // the LujingToOft offsets.
        if (isBody)
        {
            var tarBodyScale = BattleManager.Instance.Controller.AniConfig.GetAniConfigByID(BattleUtil.Instance.GetPokeMoidleID(toDetail.PokeInfo));
            tarFoot = new Vector3(toDetail.OriginTrans.position.x + tarBodyScale.ModleOffset.x + _sklAndEftConfig.LujingToOftX, toDetail.OriginTrans.position.y + tarBodyScale.ModleOffset.y + _sklAndEftConfig.LujingToOftY,
                toDetail.OriginTrans.position.z + tarBodyScale.ModleOffset.z + _sklAndEftConfig.LujingToOftZ);
        }
        else
        {
            tarFoot = new Vector3(toDetail.OriginTrans.position.x + _sklAndEftConfig.LujingToOftX,
                toDetail.OriginTrans.position.y + _sklAndEftConfig.LujingToOftY,
                toDetail.OriginTrans.position.z + _sklAndEftConfig.LujingToOftZ);
        }
        
        // tarFoot already includes the LujingToOft offset.
        var toTrans = tarFoot;
        
        try
        {
            // The effect spawns at the attacker's origin and is turned to face the current target
            // before the tween moves it; any exception here, including a missing controller, is
            // only logged.
            var go = _controller.EffectController.ShowEffect(eftNum, CurFromDetail.OriginTrans);
            cacheGO = go.gameObject;
            cacheGO.transform.LookAt(CurTarDetail.OriginTrans);
            CreateBallistAnim(cacheGO, froTrans, toTrans, _sklAndEftConfig.LujingEffectTime);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log(e.Message);
        }
    }

    /// <summary>
    /// Moves the projectile from start to end over dur seconds with its DOTweenPosition, then
    /// destroys the GameObject when the tween completes.
    /// </summary>
    void CreateBallistAnim(GameObject cacheGO, Vector3 froTrans, Vector3 toTrans, float dur)
    {
        var bltAnimCtr = cacheGO.GetComponentInChildren<DOTweenPosition>();
        if (bltAnimCtr != null)
        {
            // Clearing the listeners first keeps callbacks from an earlier use of this component
            // from firing again.
            bltAnimCtr.OnDOTweenComplete.RemoveAllListeners();
            bltAnimCtr.SetTarget(cacheGO.transform);
            bltAnimCtr.From = froTrans;
            bltAnimCtr.To = toTrans;
            bltAnimCtr.Duration = dur;
            // With LoopTime 1 the flight plays once, so the completion event, and the destroy it
            // triggers, comes after dur seconds.
            bltAnimCtr.LoopTime = 1;
            bltAnimCtr.ResetTween();
            bltAnimCtr.Play();
            bltAnimCtr.OnDOTweenComplete.AddListener(() => {
                UnityEngine.Object.Destroy(cacheGO);
                cacheGO = null;
            });
        }
        else
        {
            // Without the tween component the projectile is neither moved nor destroyed; only an
            // error is logged.
            Debug.LogError("当前弹道预设无动画控制组件，请检查相关预设！");
        }

    }


    /// <summary>
    /// Spawns the hit effect on the given unit unless the current target is already in its death
    /// state.
    /// </summary>
    void ShowDmgEffect(SpringDetail detail)
    {
        if(this.CurTarDetail.CurSpringItem.InDeathStatus)
            return;
        
        // Only the sign of ShoujiEffectDelay is tested; ShoujiEffectPos 0 places the effect at the
        // unit's origin transform, and 1 places it at a world position built from the model offset
        // plus the Shouji offsets.
        if (_sklAndEftConfig.ShoujiEffectDelay > 0)
        {
            int j = BattleUtil.Instance.GetEffectNumber(tempPokeSkillInfo.SkillTag, CurFromDetail.PokeInfo.PokeRank, GameConst.SkillEffectPrefix.kShouJi);
            if (_sklAndEftConfig.ShoujiEffectPos == 0)
            {
                _controller.EffectController.ShowEffect(j, detail.OriginTrans);
            }
            else if (_sklAndEftConfig.ShoujiEffectPos == 1)
            {
                var tempConfig = BattleManager.Instance.Controller.AniConfig.GetAniConfigByID(BattleUtil.Instance.GetPokeMoidleID(detail.PokeInfo));
                var pos = new Vector3(tempConfig.ModleOffset.x + _sklAndEftConfig.ShoujiOftX + detail.OriginTrans.position.x, tempConfig.ModleOffset.y + _sklAndEftConfig.ShoujiOftY + detail.OriginTrans.position.y, tempConfig.ModleOffset.z + _sklAndEftConfig.ShoujiOftZ + detail.OriginTrans.position.z);
                _controller.EffectController.ShowEffect(j, pos);
            }
        }
    }

}
