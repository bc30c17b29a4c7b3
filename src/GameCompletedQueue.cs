/*
 * Queue item that ends a battle. Play forces death checks on units not owned by the chosen winner.
 * IsDone then polls until the losing side has no living units left, and at that point starts the
 * victory poses and the result panel itself. The constructor fixes which side won from the local
 * player's view and stores the result in BattleManager.PrevGameCompleteInfo before anything plays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameCompletedQueue : IQueueble
{
    bool _isPlaying;
    bool _isDone;
    bool _isBlockAnim;
    BattleGameCompleteInfo _curCompleteInfo;
    bool _isSelfWin;
    public GameCompletedQueue(BattleGameCompleteInfo info)
    {
        _isDone = false;
        _isPlaying = false;

        SetBlockQueue(true);
        _curCompleteInfo = info;

        // True when the local BattlePlayer appears in WinnerList; this decides which alive count
        // IsDone watches.
        _isSelfWin = _curCompleteInfo.WinnerList.Contains(BattleManager.Instance.BattlePlayer);
        BattleManager.Instance.PrevGameCompleteInfo = _curCompleteInfo;
    }

    public void Play()
    {
        _isPlaying = true;
        int clearDeathPlayer = 0;

        // Ends holding the last entry of WinnerList, or 0 when the list is empty.
        for (int i = 0; i < _curCompleteInfo.WinnerList.Count; i++)
        {
            clearDeathPlayer = _curCompleteInfo.WinnerList[i];
        }
        List<BattlePokeInfo> selfPokes = BattleUtil.Instance.GetAllPorAreaPokeInfo(true);

        // Each living unit on the self area that this player does not own is asked to check its
        // death, so the alive counts drop toward zero.
        for (int i = 0; i < selfPokes.Count; i++)
        {
            if (selfPokes[i].PokeOwner != clearDeathPlayer && !selfPokes[i].IsDeath)
            {
                SpringDetail det;
                BattleUtil.Instance.TryGetSpringDetailByPokeID(selfPokes[i].PokeID, out det);
                det.CurSpringItem.CheckPokeDeath();
            }
        }

        // Same pass for the enemy area.
        List<BattlePokeInfo> enemyPokes = BattleUtil.Instance.GetAllPorAreaPokeInfo(false);
        for (int i = 0; i < enemyPokes.Count; i++)
        {
            if (enemyPokes[i].PokeOwner != clearDeathPlayer && !enemyPokes[i].IsDeath)
            {
                SpringDetail det;
                BattleUtil.Instance.TryGetSpringDetailByPokeID(enemyPokes[i].PokeID, out det);
                det.CurSpringItem.CheckPokeDeath();
            }
        }
    }
    public bool IsPlaying()
    {
        return _isPlaying;
    }
    /// <summary>
    /// Completion is not stored: each call recomputes whether the loser's alive count is zero, and
    /// any call that finds it zero also starts the celebration and panel below.
    /// </summary>
    public bool IsDone()
    {
        bool flag = false;
        if (_isSelfWin)
        {
            flag = BattleManager.Instance.EneryAlivePokeNum == 0;
        }
        else
        {
            flag = BattleManager.Instance.SelfAlivePokeNum == 0;
        }

        if (flag)
        {
            float waitTime = 0;
            if (_isSelfWin)
            {
                // waitTime grows to the longest "delightfulness" clip among surviving local units,
                // and each unit leaves its delight state at half the maximum seen so far. With
                // clips of 2.0 then 1.5 seconds, both units stop at 1.0 second.
                List<SpringDetail> selfSpring = BattleManager.Instance.Controller.BattleArea.GetAllSpringDetail();
                BattleManager.Instance.Controller.PlayFinishCameraAni();
                foreach (var det in selfSpring)
                {
                    if (det.PokeInfo != null && !det.PokeInfo.IsDeath && det.PokeInfo.PokeOwner == BattleManager.Instance.BattlePlayer)
                    {
                        BattleModleElement model = det.CurSpringItem.ModelContainer.GetComponentInChildren<BattleModleElement>();
                        model.DestroyAllPokeBuffEftGO(); ;
                        det.CurSpringItem.SetBlendTreeParam(GameConst.SpringState.kBattleIdle);
                        det.CurSpringItem.DelightState();
                        waitTime = Mathf.Max(waitTime, BattleUtil.Instance.GetClipLengthByClipName(det.CurSpringItem.CurAnimator, "delightfulness"));
                        Loom.QueueOnMainThreadWithDely(() =>
                        {
                            det.CurSpringItem.DelightState(false);
                        }, waitTime / 2);
                    }
                }

                // The result panel appears at 90% of the longest clip, 1.8 seconds in that
                // example, so it overlaps the end of the celebration.
                Loom.QueueOnMainThreadWithDely(() =>
                {
                    BattleManager.Instance.Controller.BattleUIRoot.ShowCompletedPanel(_curCompleteInfo);
                }, waitTime * 0.9f);
            }
            else
            {
                // On a loss the enemy's surviving units celebrate instead, and the panel opens
                // right away without waiting for their clips.
                List<SpringDetail> enermySpring = BattleManager.Instance.Controller.BattleArea.GetAllSpringDetail();
                foreach (var det in enermySpring)
                {
                    if (det.PokeInfo != null && !det.PokeInfo.IsDeath && det.PokeInfo.PokeOwner != BattleManager.Instance.BattlePlayer)
                    {
                        //播放对方的开心动画
                        BattleModleElement model = det.CurSpringItem.ModelContainer.GetComponentInChildren<BattleModleElement>();
                        model.DestroyAllPokeBuffEftGO(); ;
                        det.CurSpringItem.SetBlendTreeParam(GameConst.SpringState.kBattleIdle);
                        det.CurSpringItem.DelightState();
                        waitTime = Mathf.Max(waitTime, BattleUtil.Instance.GetClipLengthByClipName(det.CurSpringItem.CurAnimator, "delightfulness"));
                        Loom.QueueOnMainThreadWithDely(() =>
                        {
                            det.CurSpringItem.DelightState(false);
                        }, waitTime / 2);
                    }

                }
                // Stops the continuous blood-info refresh before the panel appears.
                BattleUtil.Instance.SetPlayerBloodInfoContinueUpdate(false);
                BattleManager.Instance.Controller.BattleUIRoot.ShowCompletedPanel(_curCompleteInfo);
            }
        }

        return flag;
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
}
