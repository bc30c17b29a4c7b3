/*
 * A blocking queue item whose completion is read from the scene: IsDone reports true only when
 * every child of the runtime effect container is inactive and BattleManager.PokemonMove is false,
 * and each call that finds this dispatches kOnRealFinishUseCard. Play only sets the playing flag.
 */
#pragma warning disable 0219
using UnityEngine;
#pragma warning disable 0168

public class ActionBlockQueueble : IQueueble
{
    private bool _isPlaying;
    private bool _isDone;
    private bool _isBlockAnim;

    public ActionBlockQueueble()
    {
        _isPlaying = false;
        _isDone = false;
        SetBlockQueue(true);
    }

    public void Play()
    {
        _isPlaying = true;
    }
    public bool IsPlaying()
    {
        return _isPlaying;
    }
    public bool IsDone()
    {
        // Starts true, so an empty effect container counts as finished; one active child makes it
        // false and the && keeps it false.
        bool done = true;
        //特效判定
        for (int i = 0; i < BattleManager.Instance.Controller.EffectController.RunTimeEftContainerTrans.childCount; i++)
        {
            done = done && !(BattleManager.Instance.Controller.EffectController.RunTimeEftContainerTrans.GetChild(i).gameObject.activeSelf);
        }
        //位移判定
        done = done && !BattleManager.Instance.PokemonMove;
        if (done)
        {
            //派发一个结束使用卡牌的消息
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnRealFinishUseCard);
        }
        return done;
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
