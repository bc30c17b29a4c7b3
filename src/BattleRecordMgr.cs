/*
 * A lazily created singleton that owns one battle recorder and one replay player and keeps them
 * from running together. Recording is refused while a replay is playing or about to begin, and a
 * replay is refused while recording. Most members just forward to BattleRecordGenerator or
 * BattleRecordPlayer; the manager also remembers which record is being played and gives the folder
 * recordings are saved to.
 */
using UnityEngine;
using static Util;

/// <summary>
/// 战斗记录回放相关的管理
/// </summary>
public class BattleRecordMgr : Manager
{
    private bool _isInited;

    private static BattleRecordMgr _instance;

    /// <summary>
    /// 战斗记录数据生成器
    /// </summary>
    private BattleRecordGenerator _recordGenerator;

    /// <summary>
    /// 战斗记录回放器
    /// </summary>
    private BattleRecordPlayer _recordPlayer;

    /// <summary>
    /// 当前正在播放的战斗记录数据
    /// </summary>
    private BattleRecordData _curPlayRecoData;

    /// <summary>
    /// The private constructor means other code reaches this manager, and the generator and player
    /// it creates, only through Instance.
    /// </summary>
    private BattleRecordMgr()
    {
        this._recordGenerator = new BattleRecordGenerator();
        this._recordPlayer = new BattleRecordPlayer();
    }

    public bool IsInited
    {
        get { return this._isInited; }
    }

    public static BattleRecordMgr Instance
    {
        get
        {
            // Created on first access. Init is separate and must be called to mark the manager
            // ready and initialise the player.
            if (_instance == null)
            {
                _instance = new BattleRecordMgr();
            }

            return _instance;
        }
    }

    public BattleRecordPlayer RecordPlayer
    {
        get { return this._recordPlayer; }
    }

    /// <summary>
    /// 是否在记录数据
    /// </summary>
    public bool IsRecording
    {
        get { return this._recordGenerator.IsRecording; }
    }

    /// <summary>
    /// 是否正在播放
    /// </summary>
    public bool IsPlaying
    {
        get { return this._recordPlayer.IsPlaying; }
    }

    public bool IsBeginPlay
    {
        get { return this._recordPlayer.IsBeginPlay; }
    }

    public int PlayingRecordPlayerID
    {
        get { return this._recordPlayer.RecordPlayerID; }
    }

    public int PlayingRecordActionIndex
    {
        get { return this._recordPlayer.CurRecordActionIndex; }
    }

    /// <summary>
    /// 当前正在播放的记录数据
    /// </summary>
    public BattleRecordData CurPlayRecoData
    {
        get { return this._curPlayRecoData; }
    }

    /// <summary>
    /// 打完之后仍然留在战斗记录回放界面
    /// </summary>
    public bool IsStillInGamePlay
    {
        get;
        set;
    }

    /// <summary>
    /// 录像缓存文件夹
    /// </summary>
    public string AssetCachesDir
    {
        // Builds a fresh path on each call, ending in a slash. SaveRecordData combines it with the
        // file name and then swaps backslashes and spaces in the result.
        get
        {
            string dir = string.Empty;
            dir = UnityEngine.Application.persistentDataPath + "/recode/";

            return dir;
        }
    }

    #region Process Methods
    public override IManager Init()
    {
        // The flag is set before the player's Init and the base Init run.
        this._isInited = true;
        this._recordPlayer.Init();

        return base.Init();
    }

    /// <summary>
    /// 开始记录战斗数据
    /// </summary>
    public void StartBattleRecord()
    {
        // IsBeginPlay is also checked, so recording is refused both during a replay and while one
        // is starting.
        if (this.IsPlaying || this.IsBeginPlay)
        {
            DYLogger.LogError("StartBattleRecord fail! playing battle record now!");
            return;
        }

        this._recordGenerator.BeginRecordBattleData();
    }

    /// <summary>
    /// 结束战斗数据记录
    /// </summary>
    public void FinishBattleRecord()
    {
        // Logs and returns when no recording is running. The generator checks the same condition
        // again.
        if (!this.IsRecording)
        {
            DYLogger.LogError("FinishBattleRecord fail! not recording battle now");
            return;
        }

        this._recordGenerator.FinishRecordBattleData();
    }

    /// <summary>
    /// 开始播放战斗数据记录
    /// </summary>
    public void StartPlayBattleRecord(BattleRecordData record)
    {
        if (this.IsRecording)
        {
            DYLogger.LogError("StartPlayBattleRecord fail! recording battle now");
            return;
        }

        // Stored before the player starts, so CurPlayRecoData already returns this record during
        // PlayBattleRecord. Reset does not clear it, so it keeps the last record afterwards.
        this._curPlayRecoData = record;
        this._recordPlayer.PlayBattleRecord(record);
    }

    public void PlayBattleRecord(bool play)
    {
        // Forwards the play flag unchanged. The player alone decides what true and false do.
        this._recordPlayer.Play(play);
    }

    /// <summary>
    /// 播放下一条战斗回放
    /// </summary>
    /// <returns></returns>
    public bool PlayNextBattleRecord()
    {
        // Forwards to the player and returns whatever PlayNext reports.
        return this._recordPlayer.PlayNext();
    }
    
    /// <summary>
    /// 设置战斗回放自动播放
    /// </summary>
    /// <param name="value"></param>
    public void SetBattleRecordAutoPlay(bool value)
    {
        // Forwards the flag to the player. Nothing in this manager reads it back.
        this._recordPlayer.SetAutoPlay(value);
    }
    #endregion

    #region other methods
    public override void Reset()
    {
        // The base reset runs first, then the recorder (which removes its listeners and drops any
        // unsaved document), then the player.
        base.Reset();
        this._recordGenerator.Reset();
        this._recordPlayer.Reset();
    }
    #endregion

    #region rpc
    /// <summary>
    /// 通知服务器播放回放
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCSystemNotifyWatchPlayback(RpcRspHandler onResponse)
    {
        // Sends the request with a null body, and the response goes to onResponse. It does not
        // check IsPlaying or any other state first.
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.system_notify_watch_playback>(null, onResponse);
    }
    #endregion
}
