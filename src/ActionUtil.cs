/*
 * Stages one skill for one attacker against a list of targets. The constructor loads the animation
 * and effect config for a model ID and skill tag. PokeStartAction then chooses where the attacker
 * faces or runs, and plays the skill as a special trigger, in place, or as a run to the target and
 * back. PokeMove and PokeMoveBack build temporary DOTweenPosition objects for the two legs and
 * chain them through completion listeners. Effects and animator resets are scheduled with Loom
 * delays taken from the config. _curFromDetail, _toPos and LookTrans are written by
 * PokeStartAction and read by those delayed callbacks, so SetController and SetPokeSkillInfo must
 * be called first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static ResourceManager;
using UnityEngine.Events;
using DG.Tweening;
using System.Linq;
using Random = UnityEngine.Random;
public class ActionUtil
{
    /// <summary>
    /// Set by SetController. Effect spawning goes through it, and so do the center-target positions
    /// used when the attacker does not run to a specific target, so it must be set before
    /// PokeStartAction.
    /// </summary>
    private BattleSceneController _controller;
    private int _curSkillTag;
    private int _curPokeLev;
    private int _curModelID;
    /// <summary>
    /// Loaded once in the constructor. It stays null when the config has no item for this model ID
    /// and skill tag; PokeStartAction then logs an error and does nothing.
    /// </summary>
    private SkillAniEftConfigData _sklAndEftConfig;
    private List<SpringDetail> _curToDList;
    private SpringDetail _curFromDetail;
    /// <summary>
    /// First entry of the target list, set only when the skill runs to a specific target.
    /// </summary>
    private SpringDetail _toDetail;    
    /// <summary>
    /// The transform the attacker turns to after arriving, and that attack effects look at. Every
    /// branch of PokeStartAction's position choice sets it.
    /// </summary>
    public Transform LookTrans;
    /// <summary>
    /// Destination of the run leg, start point of the return leg, and spawn point for
    /// CheckHasMoveGongjiEffect. It keeps its earlier value (Vector3.zero on a new instance) when
    /// PokeStartAction neither runs to a target nor has a RunTime above zero.
    /// </summary>
    private Vector3 _toPos;
    /// <summary>
    /// SkillType 1 on this info turns on the camera moves and the kEndUseStrokeCard event when the
    /// attacker is the player's own.
    /// </summary>
    private PokeSkillInfo _poekSkillInfo;

    /// <summary>
    /// Host objects for the run and return tweens. Each one is also destroyed by its tween's
    /// completion listener.
    /// </summary>
    List<GameObject> moveTweenGOList = new List<GameObject>();
    List<GameObject> moveBackTweenGOList = new List<GameObject>();
    /// <summary>
    /// Length in seconds of the return leg. RunBackState is switched off at half of it, 0.25 s at
    /// the default.
    /// </summary>
    public float PokeMoveBackTime = 0.5f;

    /// <summary>
    /// Reads the config through BattleManager.Instance.Controller rather than _controller, because
    /// SetController cannot have been called yet.
    /// </summary>
    public ActionUtil(int pokeLv, int tag, int modelID)
    {
        _curSkillTag = tag;
        _curPokeLev = pokeLv;
        _curModelID = modelID;

        BattleEffectAndAniConfig.SkillItem skillItem = BattleManager.Instance.Controller.AniConfig.GetSkillItemByID(modelID, tag);
        if(skillItem != null)
        {
            _sklAndEftConfig = new SkillAniEftConfigData(skillItem);
        }

        moveTweenGOList.Clear();
        moveBackTweenGOList.Clear();
    }

    public int CurSkillTag
    {
        get { return _curSkillTag; }
    }

    public int CurPokeLv
    {
        get { return _curPokeLev; }
    }

    public int CurModelID
    {
        get { return _curModelID; }
    }

    public SkillAniEftConfigData SklAndEftConfig
    {
        get { return _sklAndEftConfig; }
    }

    public List<SpringDetail> CurToDList
    {
        get { return _curToDList; }
    }

    public SpringDetail CurFromDetail
    {
        get { return _curFromDetail; }
    }
    
    public SpringDetail ToDetail
    {
        get { return _toDetail; }
    }
    
    public Vector3 ToPos
    {
        get { return _toPos; }
    }
    

    #region Logit Method
    public void SetController(BattleSceneController ctr)
    {
        _controller = ctr;
    }

    public void SetPokeSkillInfo(PokeSkillInfo info)
    {
        _poekSkillInfo = info;
    }

    /// <summary>
    /// Puts the attacker back through its SpringDetail. It reads _curFromDetail and _poekSkillInfo,
    /// so it only works after PokeStartAction and SetPokeSkillInfo.
    /// </summary>
    public void ResetPos()
    {
        _curFromDetail.ResetPos();
        SkillConfigData skl = BattleUtil.Instance.GetSkillConfigDataBySkillTag(_curSkillTag);
        if (_poekSkillInfo.SkillType == 1 && skl.TargetTypeList.Count <= 0)
        {
        }
    }

    /// <summary>
    /// Entry point for a skill. It first fixes _toPos and LookTrans, then takes exactly one of
    /// three branches: special trigger, run-and-return, or in place.
    /// </summary>
    public void PokeStartAction(SpringDetail formD, List<SpringDetail> toDList)
    {
        if (_sklAndEftConfig == null)
        {
            DYLogger.LogError("当前技能对应的技能特效和动画配置信息为null，请检查配置！", null);
            return;
        }

        // The camera animator is swapped only when the attacker belongs to the local battle
        // player.
        if (_sklAndEftConfig.GlobalCameraController != null && formD.PokeInfo.PokeOwner == BattleManager.Instance.BattlePlayer)
        {
            BattleManager.Instance.Controller.SwapAnimatorController(_sklAndEftConfig.GlobalCameraController);
        }

        _curFromDetail = formD;
        _curToDList = toDList;

        SkillConfigData skillConfigData = SkillConfig.Instance.GetSkillConfigDataBySkillTag(_curSkillTag);
        // When the skill config asks for a run position and at least one target exists, the first
        // target is the destination. With an empty list the center-target branch below is used
        // instead.
        if (BattleUtil.Instance.GetPokeRunPosition(skillConfigData) && toDList.Count > 0)
        {
            _toDetail = toDList[0];
            if (BattleUtil.Instance.IsSelfPoke(_curFromDetail.PokeInfo.PokeID))
            {
                // The player's own side stops RunToOffset past the target on x, while the enemy
                // side subtracts it. For a target at x = 5 with an offset of 1.5, that gives 6.5
                // versus 3.5.
                _toPos = new Vector3(_toDetail.OriginTrans.position.x + _sklAndEftConfig.RunToOffset, _toDetail.OriginTrans.position.y, _toDetail.OriginTrans.position.z);
                formD.SelfRootTrans.LookAt(_toDetail.OriginTrans);
                LookTrans = _toDetail.OriginTrans;
            }
            else
            {
                _toPos = new Vector3(_toDetail.OriginTrans.position.x - _sklAndEftConfig.RunToOffset, _toDetail.OriginTrans.position.y, _toDetail.OriginTrans.position.z);
                formD.SelfRootTrans.LookAt(_toDetail.OriginTrans);
                LookTrans = _toDetail.OriginTrans;
            }
        }
        else
        {
            if (BattleUtil.Instance.IsSelfPoke(_curFromDetail.PokeInfo.PokeID))
            {
                // The opposite side's center unit is the reference. _toPos is only recomputed when
                // there is a run leg, but LookTrans is always set.
                if (_sklAndEftConfig.RunTime > 0)
                {
                    Vector3 toPos = _controller.BattleArea.EnemyCenterPokemon.OriginTrans.position;
                    _toPos = new Vector3(toPos.x + _sklAndEftConfig.RunToOffset, toPos.y, toPos.z);
                    formD.SelfRootTrans.LookAt(_toPos);
                }
                LookTrans = _controller.BattleArea.EnemyCenterPokemon.OriginTrans;
            }
            else
            {
                if (_sklAndEftConfig.RunTime > 0)
                {
                    Vector3 toPos = _controller.BattleArea.SelfCenterPokemon.OriginTrans.position;
                    _toPos = new Vector3(toPos.x - _sklAndEftConfig.RunToOffset, toPos.y, toPos.z);
                    formD.SelfRootTrans.LookAt(_toPos);
                }
                LookTrans = _controller.BattleArea.SelfCenterPokemon.OriginTrans;
            }
        }

        // The special branch only pulses the trigger: on, then off after 1 second. It does not
        // move the attacker, hide blood info or spawn effects.
        if (_sklAndEftConfig.IsSpecial)
        {
            formD.CurSpringItem.EnterSkillState(_sklAndEftConfig.SkillAnimTrigger);
            Loom.QueueOnMainThreadWithDely(() => 
            {
                formD.CurSpringItem.EnterSkillState(_sklAndEftConfig.SkillAnimTrigger, false);
            },1);
        }
        else if (_sklAndEftConfig.RunTime > 0)
        {
            // Blood info of the attacker's owner is hidden during the run and kept updating. The
            // return leg's end handler in PokeMove shows the energy panel again.
            BattleUtil.Instance.HideOrShowPlayerBlooldInfo(_curFromDetail.PokeInfo.PokeOwner, false);
            BattleUtil.Instance.SetPlayerBloodInfoContinueUpdate(true);

            if (BattleUtil.Instance.IsSelfPoke(formD.PokeInfo.PokeID) && _poekSkillInfo.SkillType == 1)
            {
                //播放奔跑移切换相机
                BattleManager.Instance.Controller.PlaySkillEXRunCameraAni(() => { });
            }

            // The end handler fires on arrival: face LookTrans, start the skill animation,
            // schedule effects, and clear the trigger after half the clip. The last handler runs
            // as the return leg starts.
            PokeMove(_curFromDetail.SelfRootTrans, _toPos, _sklAndEftConfig.RunTime,null,()=> 
            {
                _curFromDetail.SelfRootTrans.LookAt(LookTrans);

                if (_sklAndEftConfig.SkillAnimTrigger != null)
                {
                    formD.CurSpringItem.EnterSkillState(_sklAndEftConfig.SkillAnimTrigger);
                }

                CheckHasMoveGongjiEffect(LookTrans);

                CheckHasGuaDianEft(_curSkillTag);
                CheckHasFashuEffect(toDList);

                // The clip is looked up by the trigger name. With a 1.2 s clip, the trigger is
                // cleared 0.6 s after arrival.
                float clipLength = BattleUtil.Instance.GetClipLengthByClipName(_curFromDetail.CurSpringItem.CurAnimator, _sklAndEftConfig.SkillAnimTrigger);
                Loom.QueueOnMainThreadWithDely(() =>
                {                    
                    formD.CurSpringItem.EnterSkillState(_sklAndEftConfig.SkillAnimTrigger,false);
                }, (clipLength / 2));
            }, () => 
            {
                // Runs at the start of PokeMoveBack, not at its end, so the camera return and
                // kEndUseStrokeCard begin while the attacker is still walking back.
                if (BattleUtil.Instance.IsSelfPoke(formD.PokeInfo.PokeID) && _poekSkillInfo.SkillType == 1)
                {
                    //播放奔跑移切回相机
                    BattleManager.Instance.Controller.PlaySkillExRunCameraAniBack(() => 
                    {
                        EventDispatcher.Instance.DispatchEvent(GameEventConst.kEndUseStrokeCard);
                    });
                }
            });
        }
        else
        {

            // In-place branch: animation and effects start immediately, with no tween.
            if (BattleUtil.Instance.IsSelfPoke(formD.PokeInfo.PokeID) && _poekSkillInfo.SkillType == 1)
            {
                //播放原地相机
                BattleManager.Instance.Controller.PlaySkillEXStandCameraAni(()=> { });
            }
            
            BattleUtil.Instance.HideOrShowPlayerBlooldInfo(formD.PokeInfo.PokeOwner, false);
            BattleUtil.Instance.SetPlayerBloodInfoContinueUpdate(true);

            formD.CurSpringItem.EnterSkillState(_sklAndEftConfig.SkillAnimTrigger);
            CheckHasGongjiEffect(LookTrans);

            CheckHasGuaDianEft(_curSkillTag);
            CheckHasFashuEffect(toDList);            

            // Both delays use the same clip length. For a 2 s clip, the trigger is cleared at 1 s,
            // and at 2 s the position is reset, the energy panel is shown and the camera returns.
            float clipLength = BattleUtil.Instance.GetClipLengthByClipName(_curFromDetail.CurSpringItem.CurAnimator, _sklAndEftConfig.SkillAnimTrigger);
            Loom.QueueOnMainThreadWithDely(() =>
            {                
                ResetPos();
                BattleUtil.Instance.HideOrShowEnergeBloolInfoPanel(true);
                
                if (BattleUtil.Instance.IsSelfPoke(formD.PokeInfo.PokeID) && _poekSkillInfo.SkillType == 1)
                {
                    //播放原地切到回相机
                    BattleManager.Instance.Controller.PlaySkillExStandCameraAniBack(() => 
                    {
                        EventDispatcher.Instance.DispatchEvent(GameEventConst.kEndUseStrokeCard);
                    });
                }

            },clipLength);
            Loom.QueueOnMainThreadWithDely(() =>
            {
                formD.CurSpringItem.EnterSkillState(_sklAndEftConfig.SkillAnimTrigger,false);
            }, clipLength / 2);
            
        }
    }

    /// <summary>
    /// Sum of config delays for the start phase, chosen by priority: a run, then a path-effect
    /// delay, then the hit delay alone. For example, RunTime 0.6, ShoujiDelay 0.3 and
    /// ActionStartDely 0.1 give 1.0. It reads _sklAndEftConfig directly, so it needs a loaded
    /// config.
    /// </summary>
    public float GetStartEndTime()
    {
        float maxTime = 0;
        if (_sklAndEftConfig.RunTime > 0)
        {
            maxTime = _sklAndEftConfig.RunTime + _sklAndEftConfig.ShoujiDelay + _sklAndEftConfig.ActionStartDely;
        }
        else if (_sklAndEftConfig.LujingEffectDelay > 0)
        {
            maxTime = _sklAndEftConfig.LujingEffectDelay + _sklAndEftConfig.ActionStartDely;
        }
        else
        {
            maxTime = _sklAndEftConfig.ShoujiDelay + _sklAndEftConfig.ActionStartDely;
        }
        return maxTime;
    }

    /// <summary>
    /// Does nothing unless GongjiEffectDelay is above zero. After that delay, the effect number is
    /// looked up for this skill tag and level and spawned at the attacker's origin, facing `to`
    /// when it is given. Exceptions from spawning are logged with Debug.Log and not rethrown.
    /// </summary>
    public void CheckHasGongjiEffect(Transform to)
    {
        if (_sklAndEftConfig.GongjiEffectDelay > 0)
        {
            Loom.QueueOnMainThreadWithDely(() =>
            {
                int effNum = BattleUtil.Instance.GetEffectNumber(_curSkillTag, _curPokeLev, GameConst.SkillEffectPrefix.kGongJi);
                try
                {
                    BattleEffectElement eft = _controller.EffectController.ShowEffect(effNum, _curFromDetail.OriginTrans.position);
                    if (to != null)
                    {
                        eft.gameObject.transform.LookAt(to);
                    }
                }
                catch (Exception e)
                {
                    Debug.Log(e.Message);
                }
            }, _sklAndEftConfig.GongjiEffectDelay);
        }       
    }
    
    /// <summary>
    /// FashuTar 0 puts one effect on each live target: FashuEffectPos 0 at the target origin, 1 at
    /// the target origin plus the model offset and the Fashu offsets. FashuTar 1 and 2 use the own or enemy stroke effect
    /// point. Other values show nothing.
    /// </summary>
    public void CheckHasFashuEffect(List<SpringDetail> detail)
    {
        // Gated on FashuEffectDelay above zero. The target list and each target's IsDeath are read
        // when the delay fires, so targets that die in the meantime get no effect.
        if (_sklAndEftConfig.FashuEffectDelay > 0)
        {
            Loom.QueueOnMainThreadWithDely(() =>
            {
                int effNum = BattleUtil.Instance.GetEffectNumber(_curSkillTag, _curPokeLev, GameConst.SkillEffectPrefix.kFaShu);
                if (_sklAndEftConfig.FashuTar == 0)
                {
                    if (_sklAndEftConfig.FashuEffectPos == 0)
                    {
                        for (int i = 0; i < detail.Count; i++)
                        {
                            if (!detail[i].PokeInfo.IsDeath)
                            {
                                try
                                {
                                    BattleEffectElement eft = _controller.EffectController.ShowEffect(effNum, detail[i].OriginTrans.position);
                                    eft.gameObject.transform.LookAt(detail[i].OriginTrans);
                                }
                                catch (Exception e)
                                {
                                    Debug.Log(e.Message);
                                }
                            }
                        }
                    }
                    else if (_sklAndEftConfig.FashuEffectPos == 1)
                    {
                        for (int i = 0; i < detail.Count; i++)
                        {
                            if (!detail[i].PokeInfo.IsDeath)
                            {
                                // The offset comes from the config for the target's own model ID.
                                // For a target at (2,0,4), ModleOffset (0,1,0) and Fashu offsets
                                // (0,0.5,0), the effect lands at (2,1.5,4).
                                BattleEffectAndAniConfig effOffset = BattleManager.Instance.Controller.AniConfig.GetAniConfigByID(BattleUtil.Instance.GetPokeMoidleID(detail[i].PokeInfo));
                                // The configured offsets are added to the target's position, so
                                // every living target gets its own effect.
                                Vector3 pos = new Vector3(detail[i].OriginTrans.position.x + effOffset.ModleOffset.x + _sklAndEftConfig.FashuOftX, detail[i].OriginTrans.position.y + effOffset.ModleOffset.y + _sklAndEftConfig.FashuOftY, detail[i].OriginTrans.position.z + effOffset.ModleOffset.z + _sklAndEftConfig.FashuOftZ);
                                try
                                {
                                    BattleEffectElement eft = _controller.EffectController.ShowEffect(effNum, pos);
                                    eft.gameObject.transform.LookAt(detail[i].OriginTrans);
                                }
                                catch (Exception e)
                                {
                                    Debug.Log(e.Message);
                                }
                            }
                        }
                    }
                }
                else if (_sklAndEftConfig.FashuTar == 1)
                {
                    try
                    {
                        // Fixed own-side stroke point. The attacker's PokeID is passed to
                        // ShowEffectWithRotat along with the position.
                        _controller.EffectController.ShowEffectWithRotat(effNum, _controller.BattleArea.SelfStrokeEffectTrans.position, _curFromDetail.PokeInfo.PokeID);
                    }
                    catch (Exception e)
                    {
                        Debug.Log(e.Message);
                    }
                }
                else if (_sklAndEftConfig.FashuTar == 2)
                {
                    try
                    {
                        _controller.EffectController.ShowEffectWithRotat(effNum, _controller.BattleArea.EnermyStrokeEeffectTrans.position, _curFromDetail.PokeInfo.PokeID);
                    }
                    catch (Exception e)
                    {
                        Debug.Log(e.Message);
                    }
                }

            }, _sklAndEftConfig.FashuEffectDelay);
        }
    }

    /// <summary>
    /// Runs rootTrans from its current position to toPos over dura seconds using a single-loop
    /// tween on a new host object. ResetTween comes after From and To are set and before Play, and
    /// startHandler runs between them. PokemonMove stays true until PokeMoveBack completes. It
    /// reads _curFromDetail and _sklAndEftConfig, so PokeStartAction must have set them.
    /// </summary>
    public void PokeMove(Transform rootTrans, Vector3 toPos, float dura, Action startHandler, Action endHandler,Action moveBackHandler)
    {
        var moveTweenGO = new GameObject("#tweenMoveToGo");
        moveTweenGOList.Add(moveTweenGO);
        moveTweenGO.transform.SetParent(BattleManager.Instance.Controller.EffectController.RunTimeEftContainerTrans, false);
        var _moveTween = moveTweenGO.AddComponent<DOTweenPosition>();
        _moveTween.SetTarget(rootTrans);
        _moveTween.From = rootTrans.position;
        _moveTween.To = toPos;
        _moveTween.Duration = dura;
        _moveTween.LoopTime = 1;
        rootTrans.LookAt(toPos);
        _curFromDetail.CurSpringItem.RunState(true);
        _moveTween.ResetTween();
        //角色奔跑起始点
        if (startHandler != null)
        {
            startHandler();
        }

        _moveTween.Play();

        BattleManager.Instance.PokemonMove = true;
        _moveTween.OnDOTweenComplete.AddListener(() =>
        {
            // On arrival: stop the run animation and call SetPosition with the field _toPos, which
            // matches toPos when called from PokeStartAction. The tween's host is destroyed before
            // endHandler runs.
            _curFromDetail.CurSpringItem.RunState(false);

            _moveTween.SetPosition(_toPos);
            _moveTween.ToTrans = null;
            UnityEngine.Object.Destroy(moveTweenGO);
            //角色奔跑结束点
            if (endHandler != null)
            {
                endHandler();
            }
            
            // The return leg starts one skill-clip length after arrival, so the attack animation
            // can play out first. Its end handler shows the energy panel.
            Loom.QueueOnMainThreadWithDely(() =>
            {
                PokeMoveBack(() => 
                {
                    if (moveBackHandler != null)
                    {
                        moveBackHandler();
                    }
                },()=> 
                {
                    BattleUtil.Instance.HideOrShowEnergeBloolInfoPanel(true);
                });
            }, BattleUtil.Instance.GetClipLengthByClipName(_curFromDetail.CurSpringItem.CurAnimator, _sklAndEftConfig.SkillAnimTrigger));
            
        });
    }

    /// <summary>
    /// Walks the attacker from _toPos back to its origin over PokeMoveBackTime. The tween starts
    /// from _toPos, not from the current position. startHandler runs before the tween is created.
    /// </summary>
    public void PokeMoveBack(Action startHandler,Action endHandler)
    {        
        _curFromDetail.SelfRootTrans.transform.LookAt(_curFromDetail.OriginTrans);
        _curFromDetail.CurSpringItem.RunBackState(true);
        if (startHandler != null)
        {
            startHandler();
        }
        var moveBackTweenGO = new GameObject("#tweenMoveBackGo");
        moveBackTweenGOList.Add(moveBackTweenGO);
        moveBackTweenGO.transform.SetParent(BattleManager.Instance.Controller.EffectController.RunTimeEftContainerTrans, false);
        var _moveBackTween = moveBackTweenGO.AddComponent<DOTweenPosition>();
        _moveBackTween.SetTarget(_curFromDetail.SelfRootTrans);
        _moveBackTween.From = _toPos;
        _moveBackTween.To = _curFromDetail.OriginTrans.position;
        _moveBackTween.Duration = PokeMoveBackTime;
        _moveBackTween.LoopTime = 1;
        _moveBackTween.ResetTween();
        _moveBackTween.Play();        
        Loom.QueueOnMainThreadWithDely(() => 
        {
            _curFromDetail.CurSpringItem.RunBackState(false);
        }, PokeMoveBackTime / 2);
        // On completion, PokemonMove is cleared and the idle state is pulsed for 0.25 s. ResetPos
        // runs here, so the position is reset after the tween has ended.
        _moveBackTween.OnDOTweenComplete.AddListener(() =>
        {
            BattleManager.Instance.PokemonMove = false;
            _curFromDetail.CurSpringItem.FightIdleState(true);
            ResetPos();
            _moveBackTween.ToTrans = null;

            Loom.QueueOnMainThreadWithDely(() =>
            {
                _curFromDetail.CurSpringItem.FightIdleState(false);
            },0.25f);

            UnityEngine.Object.Destroy(moveBackTweenGO);

            if (endHandler != null)
            {
                endHandler();
            }
        });
    }

    /// <summary>
    /// Like CheckHasGongjiEffect, but the effect is spawned at the run destination _toPos rather
    /// than the attacker's origin, and it looks at trans.
    /// </summary>
    public void CheckHasMoveGongjiEffect(Transform trans)
    {
        if (_sklAndEftConfig.GongjiEffectDelay > 0)
        {
            Loom.QueueOnMainThreadWithDely(() =>
            {
                int effNum = BattleUtil.Instance.GetEffectNumber(_curSkillTag, _curPokeLev, GameConst.SkillEffectPrefix.kGongJi);
                try
                {
                    BattleEffectElement eft = _controller.EffectController.ShowEffect(effNum, _toPos);
                    eft.gameObject.transform.LookAt(trans);
                }
                catch (Exception e)
                {
                    Debug.Log(e.Message);
                }
            }, _sklAndEftConfig.GongjiEffectDelay);
        }
    }

    public void CheckHasGuaDianEft(int skillTag)
    {
        // GetComponentInChildren also checks the root itself. When no element is found, no fixed
        // effect is shown.
        BattleModleElement ele = _curFromDetail.SelfRootTrans.GetComponentInChildren<BattleModleElement>();
        if (ele != null)
        {
            ele.ShowSkillFixedEftBySkillTag(skillTag);
        }
    }
    /// <summary>
    /// Same lookup as CheckHasGuaDianEft, but it calls the special fixed-effect method for the tag.
    /// </summary>
    public void CheckHasSpecialGuaDianEft(int skillTag)
    {
        BattleModleElement ele = _curFromDetail.SelfRootTrans.GetComponentInChildren<BattleModleElement>();
        if (ele != null)
        {
            ele.ShowSpecialSkillFixedEftBySkillTag(skillTag);
        }
    }
    #endregion
}
