/*
 * Replays a recorded battle by passing each stored server message back through
 * NetworkManager.Instance.DispatchS2CRpcEvent, so the normal handlers run on replayed data.
 * PlayBattleRecord resets state, stores the record and sets both the begin and playing flags. From
 * then on, the Update callback that Init registers with Loom advances one action at a time. It
 * moves on only after the previous action's ActionTime has passed since it was played, and only
 * when auto play is on; otherwise PlayNext has to be called from outside. Reaching the end
 * dispatches EVENT_PLAY_BATTLE_RECORD_FINISH.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using SprotoType;
using DG.Tweening;

/// <summary>
/// 记录器
/// 原理: 通过记录动作 到编辑器记录器 由编辑器记录器操作播放 播放器本身无逻辑控制权限
/// </summary>
public class BattleRecordPlayer
{
    // 是否正在播放录像
    private bool _isPlaying;
    // 是否开始播放
    private bool _isBeginPlay;
    // 是否自动播放
    private bool _isAutoPlay;
    // 录像数据
    private BattleRecordData _playingRecordData;
    // 缓冲录像时间点 用作比对,控制单个行为播放的顺序
    private float _cachedPlayRecordTime;
    // 播放到的记录位置
    private int _nextRecordActionIndex;
    // 播放中的记录
    private BattleRecordActionData _playingAction;

    /// <summary>
    /// 是否在播放中
    /// </summary>
    public bool IsPlaying { get { return _isPlaying && null != _playingRecordData; } }
    /// <summary>
    /// 是否开始播放
    /// </summary>
    public bool IsBeginPlay { get { return _isBeginPlay; } }
    /// <summary>
    /// 是否自动播放 如果自动播放 回放录像开始后 会按时间轴自动调配回放动作 否则只会回放一次 根据按键输入下一帧
    /// </summary>
    public bool IsAutoPlay { get { return _isAutoPlay; } }

    /// <summary>
    /// <see cref="RecordPlayerID"/>
    /// </summary>
    public int RecordPlayerID { get { return _playingRecordData.RecordPlayerID; } }

    //播放到当前record行为的索引
    public int CurRecordActionIndex { get { return this._nextRecordActionIndex - 1; } }

    public BattleRecordData PlayingRecordData { get { return _playingRecordData; } }

    public void Init()
    {
        // Update only runs once Init has registered it with Loom; without this call nothing steps
        // automatically.
        Loom.Instance.RegisterUpdate(Update);
        InitEvent();
    }

    /// <summary>
    /// 初始化事件监听
    /// </summary>
    private void InitEvent()
    {
        // Drops any earlier registration of the same handler before adding it again.
        RemoveEvent();
        
        EventDispatcher.Instance.RegistEvent(EventDefine.EVENT_ON_FINISH_LOAD_SCENE, OnFinishLoadScene);
    }

    /// <summary>
    /// 移除事件监听
    /// </summary>
    private void RemoveEvent()
    {
        EventDispatcher.Instance.RemoveEvent(EventDefine.EVENT_ON_FINISH_LOAD_SCENE, OnFinishLoadScene);
    }

    /// <summary>
    /// 回放战斗记录
    /// </summary>
    /// <param name="recordData">记录数据</param>
    public void PlayBattleRecord(BattleRecordData recordData)
    {
        // A null record is rejected before Reset runs, so a replay already in progress is left
        // untouched.
        if (null == recordData)
        {
            DYLogger.LogError("PlayBattleRecord fail, get null data");
            return;
        }
        // 重置当前录像
        Reset();
        
        this._playingRecordData = recordData;
        this._isBeginPlay = true;
        // Play(true) passes its IsBeginPlay check only because _isBeginPlay was set on the line
        // above.
        Play(true);
    }

    /// <summary>
    /// 开始回放
    /// </summary>
    /// <param name="play">是否播放</param>
    public void Play(bool play)
    {
        if (IsBeginPlay == false)
        {
            DYLogger.LogError("Play record fail, record is not playing");
            return;
        }

        // Play(false) pauses the replay: Update returns early while IsPlaying is false, but the
        // index and begin state are kept, so Play(true) resumes at the same action.
        _isPlaying = play;
    }

    /// <summary>
    /// 设置自动回放
    /// </summary>
    /// <param name="value"></param>
    public void SetAutoPlay(bool value)
    {
        _isAutoPlay = value;
    }

    /// <summary>
    /// 回放下一步
    /// </summary>
    /// <returns></returns>
    public bool PlayNext()
    {
        if (IsBeginPlay == false)
        {
            DYLogger.LogError("PlayNext fail, record is not begin");
            return false;
        }
        // On the first call after Reset, this logs the empty action that Reset created.
        DYLogger.Log("PlayNext: " + _playingAction.ProtocolName + " " + _playingAction.ActionIndex);

        // Example: with RecordActionCount 3, indices 0, 1 and 2 are played and the fourth call
        // lands here. The index stays at the count, so every later call, including each auto-play
        // tick, reaches this branch again.
        if (_nextRecordActionIndex >= _playingRecordData.RecordActionCount)
        {
            // 结束记录回放回调 如果是自动回放 会按时间轴在这里调用结束阶段
            FinishPlayingRecord();
            return false;
        }

        BattleRecordActionData action = GetRecordAction();
        //standby on 要等待standby off 才能继续播放
        if (string.Equals(action.ProtocolName, "gameplay_standby_complete") &&
            !BattleManager.Instance.IsStandBy)
        {
            // The index is not advanced, so the same standby action is retried on the next call
            // until BattleManager reports IsStandBy. _cachedPlayRecordTime is not updated either,
            // so in auto play the retry comes on the very next frame.
            return false;
        }

        // An unavailable action is not dispatched, but it still uses up an index, and its
        // ActionTime still sets the wait before the next action.
        if (action.IsAvailable)
        {
            PlayRecordAction(action);
        }

        _playingAction = action;
        // This timestamp and _playingAction.ActionTime together make up the wait that
        // UpdatePlayNext checks.
        _cachedPlayRecordTime = Time.time;
        _nextRecordActionIndex++;
        return true;
    }

    /// <summary>
    /// 重置录像回放器状态
    /// </summary>
    public void Reset()
    {
        // Reset leaves _isAutoPlay and _cachedPlayRecordTime as they were.
        _isBeginPlay = false;
        _isPlaying = false;
        _playingRecordData = null;
        _nextRecordActionIndex = 0;
        // An empty action here lets PlayNext's log and UpdatePlayNext's ActionTime check read
        // _playingAction before any action has played.
        _playingAction = new BattleRecordActionData();
    }

    /// <summary>
    /// 录像回放结束
    /// </summary>
    private void FinishPlayingRecord()
    {
        DYLogger.Log("FinishPlayingRecord");
        // The player stays in its begin and playing state after this; listeners of the event
        // decide what ends the replay.
        EventDispatcher.Instance.DispatchEvent(EventDefine.EVENT_PLAY_BATTLE_RECORD_FINISH);
    }


    /// <summary>
    /// 获取下一条动作
    /// </summary>
    /// <returns></returns>
    private BattleRecordActionData GetRecordAction()
    {
        return GetRecordAction(_nextRecordActionIndex);
    }

    /// <summary>
    /// 获取动作
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private BattleRecordActionData GetRecordAction(int index)
    {
        // PlayNext only calls this with an index below RecordActionCount.
        return _playingRecordData.GetAction(index);
    }
    
    /// <summary>
    /// 自动回放
    /// </summary>
    private void UpdatePlayNext()
    {
        // 这个时间就是我们用来区分单个action的展示顺序的
        // 战斗动作时长未结束 继续等待
        if (Time.time - _cachedPlayRecordTime < _playingAction.ActionTime)
        {
            // Example: an action with ActionTime 1.5 that was played at Time.time 10 holds the
            // next step until Time.time reaches 11.5.
            return;
        }

        // 自动播放
        if (IsAutoPlay)
        {
            // With auto play off, nothing happens even after the wait ends, so stepping depends on
            // outside PlayNext calls.
            PlayNext();
        }
    }

    /// <summary>
    /// 播放当前行为
    /// </summary>
    /// <param name="actionData">动作数据</param>
    /// <returns></returns>
    private bool PlayRecordAction(BattleRecordActionData actionData)
    {
        if (actionData.IsAvailable)
        {
            // Sends the recorded tag and payload into the server-to-client dispatch, as if the
            // message had just arrived.
            NetworkManager.Instance.DispatchS2CRpcEvent(actionData.ProtocolTag, actionData.ProtocolData);
            return true;
        }

        return false;
    }

    /// <summary>
    /// RecordPlayer主流程 只有初始化和update
    /// </summary>
    private void Update()
    {
        // 需要开始回放录像
        // 回放中
        if (IsBeginPlay == true)
        {
            // IsPlaying also requires _playingRecordData to be set, so a paused replay or a
            // missing record stops here.
            if (IsPlaying == false)
            {
                return;
            }

            // 自动回放判断
            UpdatePlayNext();
        }
    }
    /// <summary>
    /// 场景加载完成回调
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    private object OnFinishLoadScene(string eventName, params object[] args)
    {
        try
        {
        }
        catch (Exception ex)
        {
            DYLogger.LogError(ex);
        }

        return null;
    }
}
