/*
 * Drives one attacker's skill presentation in battle through a shared instance created on first
 * use: callers set the controller, then the skill config item, then the skill tag, level and model
 * (which builds _sklAndEftConfig from that item), and then call PokeAction with the caster and its
 * targets. PokeAction turns the caster toward its target, then either plays a special clip, runs
 * the model forward with the shared move tween and casts on arrival, or casts in place. Each
 * effect check schedules its effect through Loom after a configured delay and does nothing when
 * that delay is not positive. The caster, targets, run-to point and config sit in fields that
 * delayed callbacks read when they fire, so a later setup call changes what pending callbacks use.
 * GetActionTime estimates how long the whole action lasts.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
#pragma warning disable 0219//warning CS0219: The variable 'xxx' is assigned but its value is never used
#pragma warning disable 0168

public class PokeLocalAction 
{
    /// <summary>
    /// Created on first read of Ins and never replaced, so every caller shares the same fields.
    /// </summary>
    private static PokeLocalAction _ins;

    /// <summary>
    /// Supplies the effect controller and battle area; set through SetController before PokeAction
    /// or any effect check.
    /// </summary>
    private BattleSceneController _controller;
    //当前精灵的技能标识
    private int _curSkillTag;
    //当前精灵的等级
    private int _curPokeLev;
    //当前精灵的模型ID
    private int _curModelID;
    //当前精灵技能组合数据
    public SkillAniEftConfigData _sklAndEftConfig = null;
    //技能目标点列表
    private List<SpringDetail> _toDList;
    //技能起点
    private SpringDetail _curFromDetail;
    //技能目标
    private SpringDetail _toDetail;
    //当前精灵跑向的位置
    public Vector3 _toPos;
    //正在看的
    public Transform LookTrans;

    //当前弹道特效对象缓存
    private GameObject _curBallistGO;
    //当前弹道特效对象缓存
    private GameObject _curBallistGO2;
    //当前弹道特效对象缓存
    private GameObject _curBallistGO3;

    //当前掉血技能组配置数据
    private BattleEffectAndAniConfig.SkillItem _curSkillItem;
    
    //当前掉血技能组
    private BattleEffectAndAniConfig _curParSkillItem;

    /// <summary>
    /// Duration of the return tween in PokeMoveBack and the last term of GetActionTime when the
    /// model runs.
    /// </summary>
    public float PokeMoveBackTime=0.5f;

    public static PokeLocalAction Ins
    {
        get
        {
            if(_ins==null)
            {
                _ins = new PokeLocalAction();
            }
            return _ins;
        }
    }

    public int CurSkillTag
    {
        get {return _curSkillTag;}
    }

    public int CurPokeLv
    {
        get { return _curPokeLev; }
    }

    public int CurModelID
    {
        get{return _curModelID;}
    }

    public List<SpringDetail> ToDList
    {
        get{return _toDList;}
    }

    public SpringDetail CurFromDetail
    {
        get{return _curFromDetail;}
    }

    public SpringDetail ToDetail
    {
        get{return _toDetail;}
    }

    public void SetController(BattleSceneController ctr)
    {
        _controller = ctr;

    }
    
    /// <summary>
    /// Must run before SetCurSkillTag, which builds the effect config from the item stored here;
    /// the parent config supplies ModleOffset for offset cast effects.
    /// </summary>
    public void SetCurConfig(BattleEffectAndAniConfig parConfig, BattleEffectAndAniConfig.SkillItem itemConfig)
    {
        _curParSkillItem = parConfig;
        _curSkillItem = itemConfig;
    }

    //检测当前精灵将要释放的技能标识
    public void SetCurSkillTag(int pokeLv,int tag,int modelID)
    {
        _curSkillTag = tag;
        _curPokeLev = pokeLv;
        _curModelID = modelID;
        // Rebuilt on each call, so a later SetCurConfig has no effect until the tag is set again.
        _sklAndEftConfig = new SkillAniEftConfigData(_curSkillItem);
    }
    //重置当前位置
    public void ResetPos()
    {
        // Needs a caster set by SetCurSpringDetail or PokeAction first.
        _curFromDetail.ResetPos();
    }

    public void SetCurSpringDetail(SpringDetail detail)
    {
        _curFromDetail = detail;
    }

    public void SetEndPos(Vector3 pos)
    {
        // Overwritten by the next PokeAction, which recomputes the run-to point.
        _toPos = pos;
    }

    //让当前精灵做某动画
    public void PokeAction(SpringDetail formD, List<SpringDetail> toDList)
    {
        // SetCurSkillTag has not been called yet; logs and does nothing.
        if(_sklAndEftConfig==null)
        {
            DYLogger.LogError("当前技能对应的技能特效和动画配置信息为null，请检查配置！");
            return;
        }
        // Clears completion listeners left on the shared move tweens so callbacks from an earlier
        // action cannot fire on this one.
        ResetModelTweenStat();

        _curFromDetail = formD;
        _toDList = toDList;
        SkillConfigData skill = SkillConfig.Instance.GetSkillConfigDataBySkillTag(_curSkillTag);
        // When GetPokeRunPosition returns true for the skill, the first listed target is faced and
        // run to; otherwise the enemy spring at index 1 is used, whatever the target list holds.
        // The run-to point only shifts x: target x 3 with RunToOffset -1 gives x 2.
        if (BattleUtil.Instance.GetPokeRunPosition(skill))
        {
            _toDetail = toDList[0];
            formD.SelfRootTrans.LookAt(_toDetail.OriginTrans);
            _toPos = new Vector3(_toDetail.OriginTrans.position.x + _sklAndEftConfig.RunToOffset, _toDetail.OriginTrans.position.y, _toDetail.OriginTrans.position.z);
            LookTrans = _toDetail.OriginTrans;
        }
        else
        {
            Vector3 toPos = _controller.BattleArea.EnermySprings[1].OriginTrans.position;
            // Faces the new target point before the run position is derived from it.
            formD.SelfRootTrans.LookAt(toPos);
            _toPos = new Vector3(toPos.x + _sklAndEftConfig.RunToOffset, toPos.y, toPos.z);
            LookTrans = _controller.BattleArea.EnermySprings[1].OriginTrans;
        }
        // Special skills play their trigger for a fixed 1.5 s and get no effects or movement here.
        if (_sklAndEftConfig.IsSpecial)
        {
            formD.CurSpringItem.EnterSkillState(_sklAndEftConfig.SkillAnimTrigger,true);
            Loom.QueueOnMainThreadWithDely(() =>
            {
                formD.CurSpringItem.EnterSkillState(_sklAndEftConfig.SkillAnimTrigger, false);
            }, 1.5f);
            
        }
        else
        {
            // With a run time the cast waits for arrival; PokeMove's own completion later
            // schedules the return trip after one skill clip length.
            if (_sklAndEftConfig.RunTime > 0)
            {
                PokeMove(_curFromDetail.SelfRootTrans, _toPos, _sklAndEftConfig.RunTime, null, () =>
                {
                   // Faces the target again after the run, since the run tween turned the model
                   // toward the run-to point.
                   _curFromDetail.SelfRootTrans.LookAt(LookTrans);
                    formD.CurSpringItem.EnterSkillState(_sklAndEftConfig.SkillAnimTrigger, true);

                    //三种特效状态最后一种情况
                    CheckHasMoveGongjiEffect(LookTrans);                  
                    CheckHasGuaDianEft(_curSkillTag);
                    CheckHasShouJiEffectAndAni(toDList);
                    CheckHasFashuEffect(toDList);
                    float length = BattleUtil.Instance.GetClipLengthByClipName(_curFromDetail.CurSpringItem.CurAnimator, _sklAndEftConfig.SkillAnimTrigger);
                    // Leaves the skill state at half the clip length; with a 1.2 s clip that is
                    // 0.6 s after arrival.
                    Loom.QueueOnMainThreadWithDely(() =>
                    {
                        formD.CurSpringItem.EnterSkillState(_sklAndEftConfig.SkillAnimTrigger, false);
                    }, length/2);                    
                });
            }
            else
            {
                // In-place cast: the attack effect starts at the caster instead of at the run-to
                // point, and PokeAction plays path effects only on this branch.
                formD.CurSpringItem.EnterSkillState(_sklAndEftConfig.SkillAnimTrigger, true);
                //三种特效状态第一种情况
                CheckHasGongjiEffect(LookTrans);
                CheckHasGuaDianEft(_curSkillTag);
                CheckHasFashuEffect(toDList);                       
                CheckHasShouJiEffectAndAni(toDList);
                CheckHasLujingEffect(toDList);            
                float length = BattleUtil.Instance.GetClipLengthByClipName(_curFromDetail.CurSpringItem.CurAnimator, _sklAndEftConfig.SkillAnimTrigger);
                Debug.Log(length);
                // Both timers start now: the skill state ends at half the clip length and the
                // position reset follows at its full length.
                Loom.QueueOnMainThreadWithDely(() =>
                {
                    ResetPos();
                }, length);
                Loom.QueueOnMainThreadWithDely(() =>
                {
                    formD.CurSpringItem.EnterSkillState(_sklAndEftConfig.SkillAnimTrigger, false);

                }, length/2);
            }
        }       
    }

    public void CheckHasGongjiEffect(Transform to)
    {
        // A delay of zero or less disables the attack effect; the effect appears at the caster's
        // origin and faces the given transform.
        if (_sklAndEftConfig.GongjiEffectDelay > 0)
        {
            Loom.QueueOnMainThreadWithDely(() =>
            {
                // Skill tag and level are read when the timer fires, so they come from whatever
                // SetCurSkillTag set last.
                int eftNum = BattleUtil.Instance.GetEffectNumber(_curSkillTag, _curPokeLev, GameConst.SkillEffectPrefix.kGongJi);
                BattleEffectElement eftElement = _controller.EffectController.ShowEffect(eftNum, _curFromDetail.OriginTrans.position);
                eftElement.gameObject.transform.LookAt(to,Vector3.up);
            }, _sklAndEftConfig.GongjiEffectDelay);
        }
    }

    public void CheckHasFashuEffect(List<SpringDetail> detail)
    {
        if(_sklAndEftConfig.FashuEffectDelay>0)
        {       
            Loom.QueueOnMainThreadWithDely(() =>
            {
                int eftNum = BattleUtil.Instance.GetEffectNumber(_curSkillTag, _curPokeLev, GameConst.SkillEffectPrefix.kFaShu);
                // FashuTar 0 places an effect on each living target, either at its origin or
                // offset by ModleOffset plus the Fashu offsets; 1 and 2 place one effect at the
                // self or enemy stroke point; other values show nothing.
                if(_sklAndEftConfig.FashuTar==0)//产生位置是对方的精灵位置，包含对方的敌人位置和位置偏差
                {
                    if (_sklAndEftConfig.FashuEffectPos == 0)
                    {
                        for (int i = 0; i < detail.Count; i++)
                        {
                            if(!detail[i].PokeInfo.IsDeath)
                            {
                                BattleEffectElement eftElement = _controller.EffectController.ShowEffect(eftNum, detail[i].OriginTrans.position);
                                eftElement.gameObject.transform.LookAt(detail[i].OriginTrans,Vector3.up);
                            }                               
                        }
                    }
                    else if (_sklAndEftConfig.FashuEffectPos == 1)
                    {
                        for (int i = 0; i < detail.Count; i++)
                        {
                            if (!detail[i].PokeInfo.IsDeath)
                            {
                                // The configured offsets are added to the target's position, so
                                // every living target gets its own effect.
                                Vector3 oft = new Vector3(detail[i].OriginTrans.position.x + _curParSkillItem.ModleOffset.x+_sklAndEftConfig.FashuOftX, detail[i].OriginTrans.position.y + _curParSkillItem.ModleOffset.y + _sklAndEftConfig.FashuOftY,
                                    detail[i].OriginTrans.position.z + _curParSkillItem.ModleOffset.z + _sklAndEftConfig.FashuOftZ);
                                BattleEffectElement eftElement = _controller.EffectController.ShowEffect(eftNum, oft);
                                eftElement.gameObject.transform.LookAt(detail[i].OriginTrans,Vector3.up);
                            }
                        }
                    }
                }
                else if (_sklAndEftConfig.FashuTar == 1)
                {
                    _controller.EffectController.ShowEffectWithRotatInTest(eftNum, _controller.BattleArea.SelfStrokeEffectTrans.position, true);
                }
                else if(_sklAndEftConfig.FashuTar==2)
                {
                    _controller.EffectController.ShowEffectWithRotatInTest(eftNum, _controller.BattleArea.EnermyStrokeEeffectTrans.position, true);
                }
            }, _sklAndEftConfig.FashuEffectDelay);
        }
    }

    public void CheckHasShouJiEffectAndAni(List<SpringDetail> tarList)
    {
        // ShoujiDelay starts this timer and ShowDmgEffect adds ShoujiEffectDelay on top: 0.4 s and
        // 0.2 s put the hit effect 0.6 s after the call.
        if(_sklAndEftConfig.ShoujiDelay>0)
        {
            Loom.QueueOnMainThreadWithDely(() =>
            {               
                // Only lists of one to three targets are handled; an empty or larger list shows no
                // hit.
                if(tarList.Count==1)
                {
                    ShowDmgEffect(tarList[0]);                  
                }
                if(tarList.Count==2)
                {
                    ShowDmgEffect(tarList[0]);
                    ShowDmgEffect(tarList[1]);
                }
                if (tarList.Count == 3)
                {
                    ShowDmgEffect(tarList[0]);
                    ShowDmgEffect(tarList[1]);
                    ShowDmgEffect(tarList[2]);
                }
            }, _sklAndEftConfig.ShoujiDelay);
        }
    }

    //播放敌方的受击动画、特效
    private void ShowDmgEffect(SpringDetail detail)
    {        
        
        // Dead targets get neither the hurt state nor the hit effect.
        if(detail.PokeInfo.IsDeath)
        {
            return;
        }
        // The hurt state starts right away and ends after the length of the target's Injured_min
        // clip, independent of the effect delay.
        detail.CurSpringItem.InjurdMinState(true);
        if(_sklAndEftConfig.ShoujiEffectDelay>0)
        {
            Loom.QueueOnMainThreadWithDely(() =>
            {
                int eftNum = BattleUtil.Instance.GetEffectNumber(_curSkillTag, _curPokeLev, GameConst.SkillEffectPrefix.kShouJi);
                if (_sklAndEftConfig.ShoujiEffectPos == 0)
                {
                    _controller.EffectController.ShowEffect(eftNum, detail.OriginTrans);
                }
                else if (_sklAndEftConfig.ShoujiEffectPos == 1)
                {
                    // Offset mode adds a fixed 0.22 up to the configured offset: origin y 1.0 with
                    // ShoujiOftY 0.1 gives y 1.32.
                    Vector3 oft = new Vector3(0, 0.22f, 0);
                    Vector3 oft1 = new Vector3(oft.x + _sklAndEftConfig.ShoujiOftX+detail.OriginTrans.position.x, oft.y + _sklAndEftConfig.ShoujiOftY+ detail.OriginTrans.position.y,
                        oft.z + _sklAndEftConfig.ShoujiOftZ+ detail.OriginTrans.position.z);
                    _controller.EffectController.ShowEffect(eftNum, oft1);
                }
            }, _sklAndEftConfig.ShoujiEffectDelay);
        }
        Loom.QueueOnMainThreadWithDely(() =>
        {            
            detail.CurSpringItem.InjurdMinState(false);
            
        }, BattleUtil.Instance.GetClipLengthByClipName(detail.CurSpringItem.CurAnimator,"Injured_min"));

    }

    public void CheckHasLujingEffect(List<SpringDetail> tarList)
    {
        if(_sklAndEftConfig.LujingEffectDelay>0)
        {
            Loom.QueueOnMainThreadWithDely(() =>
            {
                int eftNum = BattleUtil.Instance.GetEffectNumber(_curSkillTag, _curPokeLev, GameConst.SkillEffectPrefix.kLuJing);
                // LujingTar 0 fires one projectile per target, at most three, ending at the feet
                // (LujingEffsetPos 0) or body (1) of each; LujingTar 1 fires one from the caster
                // to the enemy stroke point.
                if (_sklAndEftConfig.LujingTar == 0)//产生位置是对方的某个点，包含的是敌人和偏差
                {
                    if(_sklAndEftConfig.LujingEffsetPos==0)//产生到对方的双脚为止，由总配置的LujingEffsetPos字段控制对方的产生点,只能创建一个
                    {
                        if(tarList.Count==1)
                        {
                            PlayBallist(_curBallistGO, eftNum, tarList[0],false,1);
                        }
                        if (tarList.Count == 2)
                        {
                            PlayBallist(_curBallistGO, eftNum, tarList[0], false,1);
                            PlayBallist(_curBallistGO2, eftNum, tarList[1],false,2);
                        }
                        if(tarList.Count==3)
                        {
                            PlayBallist(_curBallistGO, eftNum, tarList[0], false, 1);
                            PlayBallist(_curBallistGO2, eftNum, tarList[1], false,2);
                            PlayBallist(_curBallistGO3, eftNum, tarList[2], false,3);
                        }

                    }
                    else if (_sklAndEftConfig.LujingEffsetPos == 1)//产生到对方的身体为止，获取的敌人位置会回调中心点，由总配置的LujingEffsetPos字段控制对方的产生点,只能创建一个
                    {
                        if (tarList.Count == 1)
                        {
                            PlayBallist(_curBallistGO, eftNum, tarList[0], true,1);
                        }
                        if (tarList.Count == 2)
                        {
                            PlayBallist(_curBallistGO, eftNum, tarList[0], true,1);
                            PlayBallist(_curBallistGO2, eftNum, tarList[1], true,2);
                        }
                        if (tarList.Count == 3)
                        {
                            PlayBallist(_curBallistGO, eftNum, tarList[0], true, 1);
                            PlayBallist(_curBallistGO2, eftNum, tarList[1], true,2);
                            PlayBallist(_curBallistGO3, eftNum, tarList[2], true,3);
                        }
                    }
                }
                else if(_sklAndEftConfig.LujingTar==1)//玩家，最简单的弹道
                {
                    // Start point is the caster's origin plus the from-offset; end point is the
                    // enemy stroke point plus the to-offset.
                    Vector3 orig = _curFromDetail.OriginTrans.position;
                    Vector3 toPos = new Vector3(orig.x + _sklAndEftConfig.LujingFronOftX, orig.y + _sklAndEftConfig.LujingFronOftY,
                        orig.z + _sklAndEftConfig.LujingFronOftZ);

                    Vector3 toPos1 = _controller.BattleArea.EnermyStrokeEeffectTrans.position;
                    Vector3 toPos2 = new Vector3(toPos1.x + _sklAndEftConfig.LujingToOftX, toPos1.y + _sklAndEftConfig.LujingToOftY,
                        toPos1.z + _sklAndEftConfig.LujingToOftZ);

                    _curBallistGO = _controller.EffectController.ShowEffect(eftNum, _curFromDetail.OriginTrans).gameObject;
                    CreateBallistAnim(_curBallistGO, toPos, toPos2, _sklAndEftConfig.LujingEffectTime,1);
                }
            }, _sklAndEftConfig.LujingEffectDelay);
        }      
    }
    
    //播放弹道特效
    private void PlayBallist(GameObject cacheGO, int eftNum,SpringDetail toDetail,bool isBody,int tweenIndex)
    {        
        
        // A dead target is logged and skipped, and since each target gets its own call, the others
        // still get their projectiles.
        if(toDetail.PokeInfo.IsDeath)
        {
            DYLogger.LogError("目标精灵已经死亡，但任然在尝试释放一个路径特效到目标！");
            return;
        }
        // Body mode lifts the end point 0.22 up: target y 0.5 with LujingToOftY 0.1 ends at y
        // 0.82, feet mode at 0.6.
        Vector3 backMesPos = new Vector3(0, 0.22f, 0);

        Vector3 orig = _curFromDetail.OriginTrans.position;
        Vector3 toPos = new Vector3(orig.x + _sklAndEftConfig.LujingFronOftX, orig.y + _sklAndEftConfig.LujingFronOftY,
            orig.z + _sklAndEftConfig.LujingFronOftZ);

        Vector3 toPos1;
        if (isBody)
        {
            toPos1 = new Vector3(toDetail.OriginTrans.position.x + backMesPos.x + _sklAndEftConfig.LujingToOftX, toDetail.OriginTrans.position.y + backMesPos.y + _sklAndEftConfig.LujingToOftY,
                toDetail.OriginTrans.position.z + backMesPos.z + _sklAndEftConfig.LujingToOftZ);

        }
        else
        {
            toPos1 = new Vector3(toDetail.OriginTrans.position.x  + _sklAndEftConfig.LujingToOftX, toDetail.OriginTrans.position.y + _sklAndEftConfig.LujingToOftY,
            toDetail.OriginTrans.position.z + _sklAndEftConfig.LujingToOftZ);
        }
       

        // toPos1 already includes the to-offset. For example with target x 4 and
        // LujingToOftX 1, the end x is 5.
        Vector3 toPos2 = toPos1;
        // Spawned at the caster's origin transform and turned toward the target before the tween
        // moves it from the offset start point.
        cacheGO = _controller.EffectController.ShowEffect(eftNum, _curFromDetail.OriginTrans).gameObject;
        cacheGO.transform.LookAt(toDetail.OriginTrans,Vector3.up);
       
        CreateBallistAnim(cacheGO, toPos, toPos2, _sklAndEftConfig.LujingEffectTime,tweenIndex);
    }
    //设置动画相关
    private void CreateBallistAnim(GameObject cacheGO, Vector3 froTrans, Vector3 toTrans, float dur,int tweenIdx)
    {
        // The tween component is looked up on the spawned effect's children; without it the error
        // is logged and the effect is left in place.
        DOTweenPosition tweenPos = cacheGO.GetComponentInChildren<DOTweenPosition>();
        if (tweenPos != null)
        {
            // Old completion listeners are removed before the destroy listener is added, so only
            // this tween's completion acts on the object.
            tweenPos.OnDOTweenComplete.RemoveAllListeners();
            tweenPos.SetTarget(cacheGO.transform);
            tweenPos.From = froTrans;
            tweenPos.To = toTrans;
            tweenPos.Duration = dur;
            tweenPos.LoopTime = 1;
            tweenPos.ResetTween();
            tweenPos.Play();

            tweenPos.OnDOTweenComplete.AddListener(() =>
            {
                GameObject.Destroy(cacheGO);
                cacheGO = null;
            });
        }
        else
        {
            Debug.LogError("当前弹道预设无动画控制组件，请检查相关预设！");
        }
    }

    public void PokeMove(Transform rootTrans, Vector3 toPos, float dura, System.Action startHandler, System.Action endHandler)
    {
        // Uses the controller's single shared move tween; if it is missing nothing moves and
        // neither handler runs.
        DOTweenPosition tween = BattleManager.Instance.Controller.AnimateController.TweenSpringMove;
        if (tween != null)
        {
            tween.SetTarget(rootTrans);
            // Starts from the model's current position and turns it toward the destination before
            // running.
            tween.From = rootTrans.position;
            tween.To = toPos;
            tween.Duration = dura;
            rootTrans.LookAt(toPos);
            _curFromDetail.CurSpringItem.RunState(true);
            tween.ResetTween();
            if (startHandler != null) startHandler();
            tween.Play();
            // On arrival the end handler runs before the run state ends, and the return trip is
            // scheduled one skill clip length later.
            tween.OnDOTweenComplete.AddListener(() =>
            {
                if (endHandler != null) endHandler();
                _curFromDetail.CurSpringItem.RunState(false);              
                Loom.QueueOnMainThreadWithDely(() =>
                {
                    PokeMoveBack(null, () => { });                   
                }, BattleUtil.Instance.GetClipLengthByClipName(_curFromDetail.CurSpringItem.CurAnimator, _sklAndEftConfig.SkillAnimTrigger));

            });
        }
    }

    public void PokeMoveBack(System.Action startHandler, System.Action endHandler)
    {
        // Drops the move tween's listeners so the arrival callback cannot fire again during the
        // return.
        ResetModelTweenStat();
        _curFromDetail.SelfRootTrans.transform.LookAt(_curFromDetail.OriginTrans);
        _curFromDetail.CurSpringItem.RunBackState(true);
        if (startHandler != null) startHandler();
        DOTweenPosition tween = BattleManager.Instance.Controller.AnimateController.TweenSpringMoveBack;
        if (tween != null)
        {
            tween.SetTarget(_curFromDetail.SelfRootTrans);
            // The return tween starts from _toPos, not the model's current position, and lasts
            // PokeMoveBackTime.
            tween.From = _toPos;
            tween.To = _curFromDetail.OriginTrans.position;
            tween.Duration = PokeMoveBackTime;
            tween.ResetTween();
            tween.Play();            
            // Listeners are cleared again after the position reset, so nothing stays attached to
            // the shared tweens once the return ends; fight idle is held for 0.25 s.
            tween.OnDOTweenComplete.AddListener(() =>
            {
                _curFromDetail.CurSpringItem.RunBackState(false);
                _curFromDetail.CurSpringItem.FightIdleState(true);
                ResetPos();
                ResetModelTweenStat();

                if (endHandler != null) endHandler();           
                Loom.QueueOnMainThreadWithDely(() =>
                {
                    
                    _curFromDetail.CurSpringItem.FightIdleState(false);
                }, 0.25f);
            });
        }
        
    }
    public void ResetModelTweenStat()
    {
        // Both move tweens are shared through the animate controller and keep added listeners, so
        // each action clears them before adding its own.
        BattleManager.Instance.Controller.AnimateController.TweenSpringMove.OnDOTweenComplete.RemoveAllListeners();
        BattleManager.Instance.Controller.AnimateController.TweenSpringMoveBack.OnDOTweenComplete.RemoveAllListeners();
    }

    public void CheckHasMoveGongjiEffect(Transform trans)
    {
        // Like CheckHasGongjiEffect, but the effect appears at the run-to point, where the model
        // stands after running.
        if (_sklAndEftConfig.GongjiEffectDelay > 0)
        {
            Loom.QueueOnMainThreadWithDely(() =>
            {
                int eftNum = BattleUtil.Instance.GetEffectNumber(_curSkillTag, _curPokeLev, GameConst.SkillEffectPrefix.kGongJi);
                BattleEffectElement eftElement = _controller.EffectController.ShowEffect(eftNum, _toPos);
                eftElement.gameObject.transform.LookAt(trans,Vector3.up);
            }, _sklAndEftConfig.GongjiEffectDelay);
        }
    }

    public void CheckHasGuaDianEft(int skillTag)
    {
        // Looks for the model element under the caster's root; with none, no fixed effect is
        // shown.
        BattleModleElement bme = _curFromDetail.SelfRootTrans.GetComponentInChildren<BattleModleElement>();
        if (bme != null)
        {          
            bme.ShowSkillFixedEftBySkillTag(skillTag);
        }
    }

    public void CheckHasSpecialGuaDianEft(int skillTag)
    {
        // Same lookup as CheckHasGuaDianEft, for the special fixed effect.
        BattleModleElement bme = _curFromDetail.SelfRootTrans.GetComponentInChildren<BattleModleElement>();
        if (bme != null)
        { 
            bme.ShowSpecialSkillFixedEftBySkillTag(skillTag);
        }
    }

    public float GetActionTime()
    {
        // With RunTime above zero the total is run time plus clip plus return: 0.6 + 1.2 + 0.5 =
        // 2.3 s. Otherwise it is the longer of ShoujiDelay and the clip, so 0.8 and 1.2 give 1.2
        // s. Both cases need a caster and config already set.
        float skillTime = BattleUtil.Instance.GetClipLengthByClipName(_curFromDetail.CurSpringItem.CurAnimator, _sklAndEftConfig.SkillAnimTrigger);
        if (_sklAndEftConfig.RunTime>0)
        {
            return _sklAndEftConfig.RunTime+skillTime+ PokeMoveBackTime;
        }
        else
        {
            if (_sklAndEftConfig.ShoujiDelay >= skillTime)
            {
                return _sklAndEftConfig.ShoujiDelay;
            }
            return skillTime;
        }
       
    }
}
