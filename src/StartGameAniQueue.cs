/*
 * Queue item for the battle opening, enqueued by ModelLoadQueue. Play switches to the battle music
 * and plays the born audio and spawn effect. When the effect reports back, it shows and
 * reinitialises every unit slot, waits PokeStayTime, resets the camera and runs the start camera
 * animation. The item is done only when that animation's callback fires.
 */
using System.Collections.Generic;
using UnityEngine;

public class StartGameAniQueue : IQueueble
{
    bool _isPlaying;
    bool _isDone;
    bool _isBlockAnim;
    public StartGameAniQueue()
    {
        _isDone = false;
        _isPlaying = false;

        SetBlockQueue(true);
    }
    public void Play()
    {

        _isPlaying = true;
        AudioManager.Instance.SwitchBGM(BattleManager.Instance.Controller.BattleBGM_1,true);
        // A reconnect outside record playback skips the opening and finishes at once, after the
        // music has already switched.
        if (Kernel.Instance.IsReconnectBattle && !BattleRecordMgr.Instance.IsPlaying)
        {
            _isDone = true;
            return;
        }
        if (BattleManager.Instance.Controller.BattleArea.BornAudio != null) 
        {
             AudioManager.Instance.PlayCacheAudio(BattleManager.Instance.Controller.BattleArea.BornAudio);
        } 

        //生成出生特效 和出生汪声音
        BattleManager.Instance.Controller.BattleArea.CreateBornEft(() =>
        {
            List<SpringDetail> selfSprings = BattleManager.Instance.Controller.BattleArea.SelfSprings;
            List<SpringDetail> enermySprings = BattleManager.Instance.Controller.BattleArea.EnermySprings;
            //重置所有模型的状态
            for (int i = 0; i < selfSprings.Count; i++)
            {
                //出生完毕激活所有宝可梦
                selfSprings[i].CurSpringItem.ModelContainer.gameObject.SetActive(true);
                // ReInitPoke runs on every slot of both sides after its container is activated.
                selfSprings[i].CurSpringItem.ReInitPoke();
            }
            for (int i = 0; i < enermySprings.Count; i++)
            {
                enermySprings[i].CurSpringItem.ModelContainer.gameObject.SetActive(true);
                enermySprings[i].CurSpringItem.ReInitPoke();
            }
            Loom.QueueOnMainThreadWithDely(()=> {
                BattleManager.Instance.Controller.ResetCameraPos();
                BattleManager.Instance.Controller.PlayStarCameraAni(() =>
                {
                    // The guide is told to show the hand cards just before the queue is released.
                    GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kPlayShowHandCard);
                    _isDone = true;
                    
                });
            }, BattleManager.Instance.Controller.PokeStayTime);
            
        });
    }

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
}
