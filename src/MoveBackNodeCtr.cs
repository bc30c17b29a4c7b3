/*
 * Animator state behaviour for the return leg of a moving attack. In the main scene it only chains
 * to the next animation after this state's length. In battle it tweens the attacking unit from its
 * strike position back to its origin. When that tween ends, it clears PokemonMove, resets the
 * action and pulses the NextAniTrigger state.
 */
using UnityEngine;

public class MoveBackNodeCtr : StateMachineBehaviour
{
    [Header("下一段动作片段Trigger")]
    public string NextAniTrigger;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        if (BattleManager.Instance.IsInMainScene)
        {
            // With a state length of 1.2 seconds, the rotate animation's bool is cleared at 1.05
            // seconds and the next bool is set at 1.2. With a 0.8 second next clip, that bool is
            // cleared again at 1.6.
            Loom.QueueOnMainThreadWithDely(() =>
            {
                animator.SetBool(NextAniTrigger, true);
                BattleManager.Instance.CurModeRotate.SetIsPlayAni(false);
                float waitTime = BattleUtil.Instance.GetClipLengthByClipName(animator, NextAniTrigger);
                Loom.QueueOnMainThreadWithDely(() => {
                    animator.SetBool(NextAniTrigger, false);
                }, waitTime/2);
            }, stateInfo.length);

            Loom.QueueOnMainThreadWithDely(() => {
                BattleManager.Instance.CurModeRotate.CurAni.SetBool(BattleManager.Instance.CurModeRotate.CurAniTriggerName, false);
            }, stateInfo.length-0.15f);
            return;
        }

        ActionUtil actUtil = BattleManager.Instance.CacheStartQble.CurActionUtil;
        if (actUtil != null)
        {
            actUtil.CurFromDetail.SelfRootTrans.transform.LookAt(actUtil.CurFromDetail.OriginTrans);

            // A temporary object under the runtime effect container hosts the tween and is
            // destroyed once the tween completes.
            GameObject moveBackTweenGO = new GameObject("#tweenMoveBackGo");
            moveBackTweenGO.transform.SetParent(BattleManager.Instance.Controller.EffectController.RunTimeEftContainerTrans, false);
            DOTweenPosition _moveBackTween = moveBackTweenGO.AddComponent<DOTweenPosition>();
            _moveBackTween.SetTarget(actUtil.CurFromDetail.SelfRootTrans);
            // Starts from ToPos, not from the unit's current position.
            _moveBackTween.From = actUtil.ToPos;
            _moveBackTween.To = actUtil.CurFromDetail.OriginTrans.position;
            _moveBackTween.Duration = actUtil.PokeMoveBackTime;
            _moveBackTween.LoopTime = 1;
            _moveBackTween.ResetTween();
            _moveBackTween.Play();
            _moveBackTween.OnDOTweenComplete.AddListener(() =>
            {
                // Pairs with MoveNodeCtr, which sets PokemonMove true when the outbound move
                // starts.
                BattleManager.Instance.PokemonMove = false;
                actUtil.ResetPos();
                // The skill state is switched on, then off half a second later, acting as a pulse.
                actUtil.CurFromDetail.CurSpringItem.EnterSkillState(NextAniTrigger,true);
                Loom.QueueOnMainThreadWithDely(() => {
                    actUtil.CurFromDetail.CurSpringItem.EnterSkillState(NextAniTrigger, false);
                }, 0.5f);

                BattleUtil.Instance.HideOrShowEnergeBloolInfoPanel(true);
                _moveBackTween.ToTrans = null;
                GameObject.Destroy(moveBackTweenGO);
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
