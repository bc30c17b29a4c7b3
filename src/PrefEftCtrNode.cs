/*
 * Animator state behaviour that shows a skill's special fixed effects when the state is entered.
 * In the main scene it uses the active model's BattleModleElement. In battle it calls
 * ActionUtil.CheckHasSpecialGuaDianEft for the current skill tag.
 */
using System;
using UnityEngine;

public class PrefEftCtrNode : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);

        if(BattleManager.Instance.IsInMainScene)
        {
            // Skipped quietly when there is no active model or the model lacks the element
            // component.
            GameObject model = USingleton<MainSceneModelController>.Instance.CurActiveModel;
            if(model!=null)
            {
                var cp = model.GetComponent<BattleModleElement>();
                if (cp!=null)
                {
                    try
                    {
                        // Any exception from showing the effect is discarded, so the state entry
                        // still finishes.
                        cp.ShowSpecialSkillFixedEftBySkillTag(BattleManager.Instance.CurSkillTag);
                    }
                    catch (Exception){}
                }
            }
            return;
        }
       
        ActionUtil actUtil = BattleManager.Instance.CacheStartQble.CurActionUtil;
       
        if (actUtil != null)
        {
            actUtil.CheckHasSpecialGuaDianEft(actUtil.CurSkillTag);
        }

    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, UnityEngine.Experimental.Director.AnimatorControllerPlayable controller)
    {

        base.OnStateExit(animator, stateInfo, layerIndex, controller);
    }

    // OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateUpdate(animator, stateInfo, layerIndex);
    }
}
