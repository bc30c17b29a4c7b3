/*
 * Animator state behaviour for the strike of a skill. In the main scene it shows the attack
 * effect, delayed by the skill item's GongjiEffectDelay, plus the skill's fixed effect. In battle
 * it hides the attacker's blood info and runs a different set of ActionUtil effect checks
 * depending on whether the skill moves. On exit, non-moving skills reset position here; for moving
 * skills MoveBackNodeCtr does this when its return tween ends.
 */
using System;
using UnityEngine;

public class SkillNodeCtr : StateMachineBehaviour
{
    //这里播放攻击特效
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        if (BattleManager.Instance.IsInMainScene)
        {
            if (!BattleManager.Instance.HasEnterSkillNode) //防止在远程攻击的时候进入每一帧来调用特效
            {
                BattleEffectAndAniConfig.SkillItem sklItem = BattleManager.Instance.CurSkillItem;
                PokeModelRotate model = BattleManager.Instance.CurModeRotate;
                if (sklItem.GongjiEffectDelay > 0)
                {
                    // The tag and container are captured now so the delayed call can tell whether
                    // another model's animation started in the meantime.
                    int localPokemonCache = model.PlayAniPokemonTag;
                    GameObject cacheContainer = model.PokeEffectContainer;

                    Loom.QueueOnMainThreadWithDely(() =>
                    {
                        //如果播放的检查开始时还没有发生改变，则抛出播放特效
                        if (model.PlayAniPokemonTag == localPokemonCache)
                        {
                            int effectNum =
                            BattleUtil.Instance.GetEffectNumber(BattleManager.Instance.CurSkillTag, model.MainCtr.PokeupgreatePanel.CurPokeInfo.PokemonRank, GameConst.SkillEffectPrefix.kGongJi);
                            try
                            {
                                var ef = model.MainCtr.EftCtr.ShowEffect(effectNum, USingleton<MainSceneModelController>.Instance.CurActiveModel.transform.position);
                                // The guard flag is set only inside this delayed call and only
                                // after an effect is spawned; skills with no delay never set it
                                // here.
                                BattleManager.Instance.HasEnterSkillNode = true;
                                // Parented under the container captured at entry and recorded in
                                // PokemonEffectList.
                                ef.transform.SetParent(cacheContainer.transform);
                                model.PokemonEffectList.Add(ef);
                            }
                            catch (Exception) { }
                        }

                    }, sklItem.GongjiEffectDelay);
                }

                BattleModleElement mElement = USingleton<MainSceneModelController>.Instance.CurActiveModel.GetComponent<BattleModleElement>();
                if (mElement != null)
                {
                    mElement.ShowSkillFixedEftBySkillTag(BattleManager.Instance.CurSkillTag);
                }

            }
            return;
        }

        ActionUtil actUtil = BattleManager.Instance.CacheStartQble.CurActionUtil;
        if (actUtil != null)
        {
            // Hides the blood info of the attacker's owner during the strike and switches on
            // continuous refresh.
            BattleUtil.Instance.HideOrShowPlayerBlooldInfo(actUtil.CurFromDetail.PokeInfo.PokeOwner, false);
            BattleUtil.Instance.SetPlayerBloodInfoContinueUpdate(true);

            // A positive RunTime means the unit ran in through MoveNodeCtr, so it faces LookTrans
            // and gets the moving attack and GuaDian effects. Otherwise the attack, GuaDian and
            // Fashu effects for CurToDList play in place.
            if (actUtil.SklAndEftConfig.RunTime > 0)
            {
                //攻击的朝向
                actUtil.CurFromDetail.SelfRootTrans.LookAt(actUtil.LookTrans);
                //在下一段移动延时的时候需要再次查询是否有动力光点特效
                actUtil.CheckHasMoveGongjiEffect(actUtil.LookTrans);
                actUtil.CheckHasGuaDianEft(actUtil.CurSkillTag);
            }
            else
            {
                //查询是否有开始光点特效
                actUtil.CheckHasGongjiEffect(actUtil.LookTrans);
                actUtil.CheckHasGuaDianEft(actUtil.CurSkillTag);
                actUtil.CheckHasFashuEffect(actUtil.CurToDList);
            }

        }
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, UnityEngine.Experimental.Director.AnimatorControllerPlayable controller)
    {
        base.OnStateExit(animator, stateInfo, layerIndex, controller);
        if (BattleManager.Instance.IsInMainScene)
        {
        
            return;
        }

        ActionUtil actUtil = BattleManager.Instance.CacheStartQble.CurActionUtil;
        
        if (actUtil != null)
        {
            // Only non-moving skills restore here, since moving ones still have to travel back.
            if (actUtil.SklAndEftConfig.RunTime <= 0)
            {
                actUtil.ResetPos();
                BattleUtil.Instance.HideOrShowEnergeBloolInfoPanel(true);
            }
          
        }
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateUpdate(animator, stateInfo, layerIndex);
    }


}
