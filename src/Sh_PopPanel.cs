/*
 * Short-lived toast. UpdatePopPanel sets the text, tweens PanelTrans with DOTween to local Y =
 * YOffset over MoveTime seconds, and destroys the whole object when the tween completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Sh_PopPanel : BaseUI
{
    public Text TextDia;
    public Transform PanelTrans;

    public float YOffset = 30;
    public float MoveTime = 0.3f;

    public void UpdatePopPanel(string str)
    {
        TextDia.text = str;
        // DOLocalMoveY treats YOffset as the end local Y, not as a distance; false turns off
        // snapping.
        PanelTrans.DOLocalMoveY(YOffset, MoveTime, false).onComplete += delegate ()
        {
            Destroy(this.gameObject);
        };
    }
}
