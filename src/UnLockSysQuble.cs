/*
 * Queue entry that plays one unlock animation for SysUnlockPanel's BaseQueueLooper through
 * IQueueble. Play creates the item, applies the entry's scale and text position, and shows the
 * effect for ItemStayTime. It then tweens the item from its position to the target button over
 * ItemMoveTime. On completion it hides the item, clears the layout, and waits ItemMoveEndStayTime.
 * Finally it makes the button interactable, saves the flag SysUnlockPanel checks so the entry is
 * not queued again, and marks itself done. It blocks the queue from construction.
 */
using UnityEngine;

public class UnLockSysQuble : IQueueble
{
    private bool _isPlaying;
    private bool _isDone;
    private bool _isBlockAnim;

    private SysUnlockPanel _curPar;
    private SysUnlockPanel.LockSysData _curSysData;

    public UnLockSysQuble(SysUnlockPanel par, SysUnlockPanel.LockSysData data)
    {
        _isPlaying = false;
        _isDone = false;

        SetBlockQueue(true);

        _curPar = par;
        _curSysData = data;
    }

    public void Play()
    {
        _isPlaying = true;

        // The item is created under SysObjLayout through the panel, so the panel's prefab and
        // layout are used.
        SysUnlockItem curItem = _curPar.CreateItem(_curSysData);
        curItem.ScaleTrans.localScale = _curSysData.LocalScale;
        curItem.TextTrans.localPosition = _curSysData.LocalTextPosition;
        curItem.EftGO.SetActive(true);

        Loom.QueueOnMainThreadWithDely(() =>
        {
            curItem.EftGO.SetActive(false);
            // Start and end are read only after ItemStayTime, so they use the item's position once
            // the layout has placed it.
            curItem.TweenPos.From = curItem.transform.position;
            curItem.TweenPos.To = _curPar.GetSysEndTransByType(_curSysData).position;
            curItem.TweenPos.Duration = _curPar.ItemMoveTime;
            curItem.TweenPos.ResetTween();
            curItem.TweenPos.Play();
            curItem.TweenPos.OnDOTweenComplete.AddListener(() =>
            {
                curItem.Show(false);
                // ClearChild empties the whole layout, removing every item under it, not only this
                // one.
                Util.ClearChild(_curPar.SysObjLayout);

                Loom.QueueOnMainThreadWithDely(() =>
                       {
                           _curPar.GetSysEndTransByType(_curSysData).GetComponent<UnityEngine.UI.Button>().interactable = true;
                           //存储Key  说加表里面的一样滴~
                           Util.SetBool(string.Format("cur_unlock_sys_{0}", (int)_curSysData.CurSysType), true);
                           SetDone(true);
                       }, _curPar.ItemMoveEndStayTime);

            });

        }, _curPar.ItemStayTime);

    }

    /// <summary>
    /// _isPlaying is set in Play and never cleared, so this stays true after the entry is done.
    /// </summary>
    public bool IsPlaying()
    {
        return _isPlaying;
    }

    public bool IsDone()
    {
        return _isDone;
    }

    public bool IsBlockQueue()
    {
        return _isBlockAnim;
    }

    public void SetBlockQueue(bool value)
    {
        _isBlockAnim = value;
    }

    public void OnDequeue()
    {
    }

    public void SetDone(bool value)
    {
        _isDone = value;
    }
}
