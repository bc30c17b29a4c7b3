/*
 * Plays a hand-card animation through an Animator trigger and, just before the named clip ends,
 * finishes the linked guide element and lets the battle message queue run again.
 */
using UnityEngine;

/// <summary>
/// 手牌动画控制脚本，超级简单，主要是给Widget用的
/// </summary>
public class GuideHandCardAniCtr : ImplMonoBehaviour
{
    public Animator CurAni;

    public GuideElement CurGuideEle;

    public string CurAniClipName;

    public void PlayCardAni()
    {
        if(null == CurAni || null == CurGuideEle || string.IsNullOrEmpty(CurAniClipName))
        {
            Debug.LogError("请确保组件内变量不为空!");
            return;
        }

        this.CurAni.SetTrigger("play_card_ani");

        float curClipLen = BattleUtil.Instance.GetClipLengthByClipName(CurAni, CurAniClipName);
        // Runs 0.05 seconds before the clip length, e.g. a 1.2 s clip finishes the guide at 1.15
        // s.
        Loom.QueueOnMainThreadWithDely(() => 
        {
            this.CurGuideEle.FinishGuide();

            //重置回去
            BattleManager.Instance.IsStopMessageQueue = false;
            
        }, curClipLen - 0.05f);

    }

}
