/*
 * Animator state behaviour for the outbound leg of a moving attack. In the main scene it chains to
 * the next animation after this state's length. In battle, for skills with a positive RunTime, it
 * tweens the attacker from where it stands to ActionUtil.ToPos and sets PokemonMove. On arrival it
 * pulses the next skill state.
 */
using UnityEngine;

public class MoveNodeCtr : StateMachineBehaviour
{
    [Header("下一段动作片段Trigger")]
    public string NextAniTrigger;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        if (BattleManager.Instance.IsInMainScene)
        {
            // With a state length of 1.0 second and a 0.6 second next clip, the next bool is on
            // from 1.0 to 1.3 seconds.
            Loom.QueueOnMainThreadWithDely(() =>
            {
                animator.SetBool(NextAniTrigger, true);
                float waitTime = BattleUtil.Instance.GetClipLengthByClipName(animator, NextAniTrigger);
                Loom.QueueOnMainThreadWithDely(() => {
                    animator.SetBool(NextAniTrigger, false);
                }, waitTime / 2);
            }, stateInfo.length);
            return;
        }

        //获得精灵的位置根节点
        ActionUtil actUtil = BattleManager.Instance.CacheStartQble.CurActionUtil;

        // Skills with a RunTime of zero or less do not move, so nothing happens in battle for
        // them.
        if (actUtil != null && actUtil.SklAndEftConfig.RunTime > 0)
        {
            GameObject moveTweenGO = new GameObject("#tweenMoveToGo");
            moveTweenGO.transform.SetParent(BattleManager.Instance.Controller.EffectController.RunTimeEftContainerTrans, false);
            DOTweenPosition _moveTween = moveTweenGO.AddComponent<DOTweenPosition>();
            _moveTween.SetTarget(actUtil.CurFromDetail.SelfRootTrans);
            _moveTween.From = actUtil.CurFromDetail.SelfRootTrans.position;
            _moveTween.To = actUtil.ToPos;
            _moveTween.Duration = actUtil.SklAndEftConfig.RunTime;
            _moveTween.LoopTime = 1;
            // Faces the target before moving so the unit runs toward it.
            actUtil.CurFromDetail.SelfRootTrans.LookAt(actUtil.ToPos);
            _moveTween.ResetTween();
            _moveTween.Play();
            BattleManager.Instance.PokemonMove = true;
            _moveTween.OnDOTweenComplete.AddListener(() =>
            {
                actUtil.CurFromDetail.CurSpringItem.EnterSkillState(NextAniTrigger, true);
                // Turned off after half of this state's length, not half of the next clip's.
                Loom.QueueOnMainThreadWithDely(() => {
                    actUtil.CurFromDetail.CurSpringItem.EnterSkillState(NextAniTrigger, false);
                }, stateInfo.length/2);

                // Clears the tween's target reference before its host object is destroyed.
                _moveTween.ToTrans = null;
                GameObject.Destroy(moveTweenGO);
            });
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
