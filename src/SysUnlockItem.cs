/*
 * Display item for one unlock entry. UpdateItem only sets the sprite; UnLockSysQuble sets the
 * scale, the text position, the effect and the tween.
 */
using UnityEngine;
using UnityEngine.UI;

public class SysUnlockItem : BaseUI
{
    public Image SysImage;

    public GameObject EftGO;

    public Transform ScaleTrans;

    public Transform TextTrans;

    public DOTweenPosition TweenPos;


    public void UpdateItem(SysUnlockPanel.LockSysData data)
    {
        SysImage.sprite = data.SysSprite;
    }
}
