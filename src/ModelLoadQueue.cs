/*
 * Queue item that prepares the battlefield models and then hands off to the opening animation.
 * Play sets each side's active unit count from the start-up info. Outside reconnects, it also
 * starts loading one model per filled slot and counts them in BattleManager.TotalPokeNum. IsDone
 * waits for that counter to return to zero and enqueues the follow-up items once; in rank mode it
 * also waits on the loading panel's progress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ModelLoadQueue : IQueueble
{
    bool _isPlaying;
    bool _isDone;
    bool _isBlockAnim;
    bool _loadFinish;
    public ModelLoadQueue()
    {
        _isDone = false;
        _isPlaying = false;
        SetBlockQueue(true);
    }
    public void Play()
    {
        _isPlaying = true;
        _loadFinish = false;
        // A reconnect skips loading and the opening: the camera jumps to its reconnect pose, the
        // counts are set, battle music starts, and the item is done right away.
        if (Kernel.Instance.IsReconnectBattle)
        {
            //重连的情况下,所有的动效全部清除，并且恢复到场景相机开始的位置(不播动画)
            BattleManager.Instance.Controller.PlayReconnectCameraAni();

            StartUpAddtionInfo self = BattleManager.Instance.CurBattleInfo.GetStartAdInfo(true);
            StartUpAddtionInfo enemy = BattleManager.Instance.CurBattleInfo.GetStartAdInfo(false);
            BattleManager.Instance.Controller.BattleArea.SelfActivePokemonNum = self.AddtionPokes.Count;
            BattleManager.Instance.Controller.BattleArea.EnemyActivePokemonNum = enemy.AddtionPokes.Count;


            AudioManager.Instance.SwitchBGM(BattleManager.Instance.Controller.BattleBGM_1, true);
            _isDone = true;
            return;
        }
        else
        {
            // Cleared before counting so the value reflects only the models started below.
            BattleManager.Instance.TotalPokeNum = 0;
            BattleManager.Instance.Controller.SetCameraToOfiginPos();
            StartUpAddtionInfo self = BattleManager.Instance.CurBattleInfo.GetStartAdInfo(true);
            StartUpAddtionInfo enemy = BattleManager.Instance.CurBattleInfo.GetStartAdInfo(false);
            BattleManager.Instance.Controller.BattleArea.SelfActivePokemonNum = self.AddtionPokes.Count;
            BattleManager.Instance.Controller.BattleArea.EnemyActivePokemonNum = enemy.AddtionPokes.Count;
            BattleManager.Instance.Controller.BattleArea.ApplyPokemonNum();

            List<SpringDetail> selfSprings = BattleManager.Instance.Controller.BattleArea.SelfSprings;
            List<SpringDetail> enermySprings = BattleManager.Instance.Controller.BattleArea.EnermySprings;

            // Slots beyond the side's unit count are hidden whole. Filled slots keep the spring
            // item but hide its model container until the opening shows it.
            for (int i = 0; i < selfSprings.Count; i++)
            {
                if (i < self.AddtionPokes.Count)
                {
                    selfSprings[i].CurSpringItem.ModelContainer.gameObject.SetActive(false);
                    // The model id is tag times ten plus rank, so tag 25 at rank 3 loads model
                    // 253.
                    selfSprings[i].CurSpringItem.OriLoadMidel(self.AddtionPokes[i].pokeTag * 10 + self.AddtionPokes[i].PokeRank);
                    BattleManager.Instance.TotalPokeNum += 1;
                }
                else
                {
                    selfSprings[i].CurSpringItem.gameObject.SetActive(false);
                }

            }
            for (int i = 0; i < enermySprings.Count; i++)
            {
                if (i < enemy.AddtionPokes.Count)
                {
                    enermySprings[i].CurSpringItem.ModelContainer.gameObject.SetActive(false);
                    enermySprings[i].CurSpringItem.OriLoadMidel(enemy.AddtionPokes[i].pokeTag * 10 + enemy.AddtionPokes[i].PokeRank);
                    BattleManager.Instance.TotalPokeNum += 1;
                }
                else
                {
                    enermySprings[i].CurSpringItem.gameObject.SetActive(false);
                }

            }
        }
    }
    public bool IsPlaying()
    {
        return _isPlaying;
    }
    public bool IsDone()
    {
        // Outside a reconnect, done means TotalPokeNum is back at zero and, if the rank loading
        // panel is showing, its progress bar has reached the end.
        if (!Kernel.Instance.IsReconnectBattle)
        {
            var det = BattleManager.Instance.TotalPokeNum == 0;
            // _loadFinish makes this block run only on the first poll that sees the counter at
            // zero, so later polls do not enqueue duplicates.
            if (det && !_loadFinish)
            {
                EventDispatcher.Instance.DispatchEvent((int)GuideEvent.CLOSE_GUIDE_TOUCH_STONE);
                if (BattleManager.Instance.IsPlayingRankMode && Singleton<RankModel>.Instance.RankLoadPanel != null && !Singleton<RankModel>.Instance.RankLoadPanel.GetLoadFinish())
                {
                    //如果是天梯模式需要等待资源加载完毕
                    BattleEmptQueue emptQueue = new BattleEmptQueue();
                    // The empty item goes into the queue ahead of StartGameAniQueue and is kept in
                    // CurEmptQueue, holding the queue while rank resources still load.
                    BattleManager.Instance.CurEmptQueue = emptQueue;
                    BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(emptQueue);
                }

                //重连状态下，如果不是播放录像不播这个动画
                if (!(Kernel.Instance.IsReconnecting && !BattleRecordMgr.Instance.IsPlaying))
                {
                    BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new StartGameAniQueue());
                }
                _loadFinish = true;
            }

            //天梯模式等待页面进度条也打满了  
            bool progressReachFinish = true;
            if (Singleton<RankModel>.Instance.RankLoadPanel != null && Singleton<RankModel>.Instance.RankLoadPanel.gameObject.activeInHierarchy)
            {
                progressReachFinish = progressReachFinish && Singleton<RankModel>.Instance.HasReachedToFinalProgress;
            }

            return det && progressReachFinish;
        }

        // On a reconnect, Play has already set _isDone.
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
