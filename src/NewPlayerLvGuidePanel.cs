/*
 * Each time the panel is shown, replaces any card under CardTrans with a new instance of
 * CurCardPref and, after the prefab's "CardAni" clip length, finishes the guide element and lets
 * the battle message queue run again.
 */
using UnityEngine;
using UnityEngine.UI;


public class NewPlayerLvGuidePanel :BaseUI
{
    /// <summary>
    /// 当前卡牌动画显示ANI
    /// </summary>
    public GameObject CurCardPref;

    /// <summary>
    /// Card实例化Transform
    /// </summary>
    public Transform CardTrans;

    /// <summary>
    /// 用于动画播放结束跳转
    /// </summary>
    public GuideElement CurGuideEle;

    public override void Show(bool show)
    {
        base.Show(show);

        if(show)
        {
            this.CreateCardAndPlayAni();
        }
    }

    public void CreateCardAndPlayAni()
    {
        Util.ClearChild(this.CardTrans);
        Util.Instantiate(this.CurCardPref, CardTrans);

        Animator cardAni = this.CurCardPref.GetComponent<Animator>();
        // Without an Animator on the prefab, this panel never finishes the guide element.
        if(null != cardAni)
        {
            float aniTime = BattleUtil.Instance.GetClipLengthByClipName(cardAni, "CardAni");
            Loom.QueueOnMainThreadWithDely(()=> 
            {
                this.CurGuideEle.FinishGuide();

                //重置回去
                BattleManager.Instance.IsStopMessageQueue = false;
            }, aniTime);
        }
    }

}
