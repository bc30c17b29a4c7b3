/*
 * Gathers explore-map effect steps in a pending list, then plays them in order through a
 * BaseQueueLooper. ExpressEnQueue adds items, by default at the front of the pending list.
 * SetExpress(true) moves the whole list into the looper and lets Update drain it; when the looper
 * is empty, Update clears the map's current event trigger and stops. SetEffectMoveTween builds one
 * EnergyEffectMoveTween per shown buff, and each one flies a light-point effect from the trigger's
 * screen position to a power item. Once CurBuffRewardCount reaches the reward count, a completed
 * move also starts a timed sequence of path and hint effects and switches the panel to its
 * prepared state.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ExploreAnimatorController : USingleton<ExploreAnimatorController>
{
    private BaseQueueLooper exploreQueueLooper = new BaseQueueLooper();

    private bool startExpress = false;
    private float afterUIExpressMoment = 0;
    /// <summary>
    /// Pending items; nothing in this list plays until SetExpress(true) moves it into the looper.
    /// </summary>
    private List<IQueueble> exploreAllQueue = new List<IQueueble>();

    private ExplorePanel basePanel { get { return USingleton<ExploreMapController>.Instance.BasePanel; } }
    private AutoExplorePanel autoPanel { get { return USingleton<ExploreMapController>.Instance.AutoPanel; } }

    [Header("匀速动画曲线")]
    public AnimationCurve MoveCurve;
    [Header("匀速移动速度")]
    public float SmoothSpeed = 100;
    [Header("能量点开始延迟播放时间")]
    public float StartMoveDelay = 0.4f;
    [Header("能量Item延迟播放时间")]
    public float FinishDelay = 0.2f;
    [Header("能量路径跳跃播放时间")]
    public float PathDelay = 0.25f;
    [Header("状态变更延迟播放时间")]
    public float StatusDelay = 0.85f;

    public float AfterUIExpressMoment
    {
        get
        {
            return afterUIExpressMoment;
        }
        set
        {
            afterUIExpressMoment = value;
        }
    }

    public void ExpressEnQueue(List<IQueueble> expList, bool insert = true)
    {
        if (insert)
        {
            // InsertRange keeps the batch in its own order but puts it ahead of everything already
            // pending: pending [C] plus [A, B] gives [A, B, C].
            exploreAllQueue.InsertRange(0, expList);
        }
        else
        {
            exploreAllQueue.AddRange(expList);
        }
    }

    public void ExpressEnQueue(IQueueble exps, bool insert = true)
    {
        if (insert)
        {
            // Each single insert goes to the front, so inserting X and then Y gives [Y, X, ...].
            exploreAllQueue.Insert(0, exps);
        }
        else
        {
            exploreAllQueue.Add(exps);
        }
    }

    private void Update()
    {
        if (startExpress)
        {
            // The looper gets one update per frame while it holds data; returning keeps the
            // trigger set until the queue is empty.
            if (exploreQueueLooper.HasQueueData)
            {
                exploreQueueLooper.UpdateLooper();
                return;
            }
            // Finish the trigger checking.
            USingleton<ExploreMapController>.Instance.CurEventTrigger = null;

            this.startExpress = false;
        }
    }

    public class EnergyEffectMoveTween : IQueueble
    {
        private bool isBlockAnim;
        private bool isDone;
        private bool isPlaying;

        private float startPlayTime;
        private float startDelayTime;

        public Action tweenMoveAction;

        public EnergyEffectMoveTween()
        {
            this.isPlaying = false;
            this.isDone = false;
            // Every tween is created with blocking set.
            this.SetBlockQueue(true);
        }

        public bool IsBlockQueue()
        {
            return this.isBlockAnim;
        }

        public bool IsDone()
        {
            // Done depends only on time passed since Play, not on the DOTween move, so a delay of
            // 0 counts as done right after Play.
            return (Time.time - this.startPlayTime >= this.startDelayTime);
        }

        public bool IsPlaying()
        {
            return this.isPlaying;
        }

        public void OnDequeue()
        {
        }

        public void Play()
        {
            this.isPlaying = true;
            DYLogger.Log("Playing");
            this.startPlayTime = Time.time;
            if (null != this.tweenMoveAction)
            {
                this.tweenMoveAction();
            }
        }

        public void SetBlockQueue(bool value)
        {
            this.isBlockAnim = value;
        }

        public void SetStartDelayTime(float delayTime)
        {
            this.startDelayTime = delayTime;
        }
    }

    public void SetEffectMoveTween(int showBuffTime)
    {
        List<IQueueble> tempExpList = new List<IQueueble>();

        int curIndexToTween = Singleton<SiginResetManager>.Instance.GetAdventureEffectIndex();

        // An index of -1, or one past the last reward, means no tween is built.
        if (curIndexToTween == -1 || curIndexToTween > Singleton<ExploreModel>.Instance.CurRewardInfos.Count - 1)
        {
            return;
        }

        DYLogger.Log("ShowBuffTime:" + showBuffTime);
        for (int i = 0; i < showBuffTime; i++)
        {
            // A copy made inside the loop, so each closure keeps its own power index instead of
            // the final value of curIndexToTween.
            int tempPowerIndex = curIndexToTween;
            // Example: showBuffTime 3 with the default StartMoveDelay 0.4 gives delays 0.4, 0.8
            // and 0 for i = 0, 1 and 2; the last tween always has 0.
            float tempDelyTime = i == showBuffTime - 1 ? 0 :  StartMoveDelay * (i + 1);
            EnergyEffectMoveTween TweenMove = new EnergyEffectMoveTween();
            TweenMove.SetStartDelayTime(tempDelyTime);
            TweenMove.tweenMoveAction = () =>
            {
                this.OnMoveTween(tempPowerIndex);
            };
            tempExpList.Add(TweenMove);
            curIndexToTween++;
            // Clamping keeps later tweens on the last power item when there are fewer rewards left
            // than buffs: starting at 3 with 5 rewards and showBuffTime 3 gives indices 3, 4, 4.
            curIndexToTween = Mathf.Clamp(curIndexToTween, 0, Singleton<ExploreModel>.Instance.CurRewardInfos.Count - 1);
        }

        // After reversing, the tween with delay 0 comes first; the whole batch is then put at the
        // front of the pending list.
        tempExpList.Reverse();
        this.ExpressEnQueue(tempExpList);
    }

    private void OnMoveTween(int tweenPowerIndex)
    {
        // With no current trigger, the tween shows nothing but still counts as done once its delay
        // passes.
        if (USingleton<ExploreMapController>.Instance.CurEventTrigger != null)
        {
            Vector3 pos = USingleton<ExploreMapController>.Instance.CurEventTrigger.transform.position;
            Vector3 screenPos = Camera.main.WorldToScreenPoint(pos);
            // The trigger's world position goes to screen space through the main camera, then the
            // canvas plane distance is used as depth, so the UI camera places the effect on the UI
            // plane.
            screenPos = new Vector3(screenPos.x, screenPos.y, autoPanel.UICanvas.planeDistance);
            Vector3 targetScreenPos = autoPanel.UICamera.ScreenToWorldPoint(screenPos);
            ExploreEffectElement pointEffect = USingleton<ExploreEffectController>.Instance.ShowUIEffect(ExploreEffectName.kGuangDian, targetScreenPos); ;
            

            ExplorePowerItem targetItem = basePanel.PowerItems[tweenPowerIndex];
            Vector3 targetPos = targetItem.transform.position;
            float distance = Vector3.Distance(pointEffect.transform.position, targetPos);
            // Duration is distance divided by SmoothSpeed: 200 units at the default 100 takes 2
            // seconds, shaped by MoveCurve.
            pointEffect.transform.DOMove(targetPos, distance / this.SmoothSpeed).SetEase(MoveCurve)
                .OnComplete(() =>
               {
                   pointEffect.KillEffect();
                   targetItem.SetPowerItem(this.FinishDelay);
                   // Checked on every completed move, so each completion after the count is
                   // reached starts the sequence again.
                   if (Singleton<ExploreModel>.Instance.CurBuffRewardCount >= Singleton<ExploreModel>.Instance.CurRewardInfos.Count)
                   {
                       //开始播放特效
                       this.ShowAllPowerEffect();
                       // The path effect appears PathDelay seconds after this, then the hint, the
                       // hiding and the panel swap follow StatusDelay seconds later: 0.25 plus
                       // 0.85, so 1.1 seconds with the defaults.
                       Loom.QueueOnMainThreadWithDely(() =>
                       {
                           ///执行 上面的特效动画的
                           ExploreEffectElement pathEffect = USingleton<ExploreEffectController>.Instance.ShowUIEffect(ExploreEffectName.kBuffPath, basePanel.ExploreNotPrepareGO.transform.position);
                           pathEffect.AutoUnActive = true;

                           Loom.QueueOnMainThreadWithDely(() =>
                           {
                               //播放提示动画
                               this.SetHintEffect(USingleton<ExploreEffectController>.Instance.ShowUIEffect(ExploreEffectName.kTixing, basePanel.ExplorePreparedGO.transform.position));
                               //隐藏
                               this.HideAllPowerEffect();
                               basePanel.ExploreNotPrepareGO.SetActive(false);
                               basePanel.ExplorePreparedGO.SetActive(true);


                           }, this.StatusDelay);
                       }, this.PathDelay);
                   }
               });
        }
    }

    public void SetExpress(bool value = true)
    {
        if (value)
        {
            // SetExpress(false) only stops Update; the pending list and the looper keep their
            // contents.
            this.exploreQueueLooper.Enqueue(this.exploreAllQueue);
            this.exploreAllQueue.Clear();
        }
        this.startExpress = value;
    }

    private void ShowAllPowerEffect()
    {
        USingleton<ExploreEffectController>.Instance.ShowAllPowerEffect();
    }

    private void HideAllPowerEffect()
    {
        USingleton<ExploreEffectController>.Instance.HideAllPowerEffect();
    }

    private void SetHintEffect(ExploreEffectElement effEle)
    {
        USingleton<ExploreEffectController>.Instance.SaveEffect(ExploreEffectName.kTixing, effEle);
    }
}
