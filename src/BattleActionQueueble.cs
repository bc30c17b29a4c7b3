/// <summary>
/// Runs one played card as a queue item. Play looks up the skill and poke info for the card's skill
/// ID and sets the current skill key. It then resolves the sender and target spring details and
/// starts the local poke action. A delayed main-thread callback marks the item done once the action
/// time has passed. A queue reads IsPlaying, IsDone and IsBlockQueue, and the constructor makes the
/// item blocking. With no card info, or when either lookup fails, the item is done at once.
/// OnDequeue does nothing.
/// </summary>
public class BattleActionQueueble : IQueueble
{

    private bool _isPlaying;
    private bool _isDone;
    private bool _isBlockAnim;
    private BattleUsedCardInfo _useCardInfo;


    public BattleActionQueueble(BattleUsedCardInfo useCardInfo)
    {
        _isPlaying = false;
        _isDone = false;
        SetBlockQueue(true);
        _useCardInfo = useCardInfo;
    }

    #region Public

    public bool IsPlaying()
    {
        return this._isPlaying;
    }


    public bool IsDone()
    {
        return this._isDone;
    }

    public bool IsBlockQueue()
    {
        return this._isBlockAnim;
    }

    public void SetBlockQueue(bool value)
    {
        this._isBlockAnim = value;
    }

    public void Play()
    {
        // Set before any check and never cleared, so a finished item reports both playing and
        // done.
        _isPlaying = true;
        if (_useCardInfo != null)
        {
            //基础数据
            BattlePokeInfo _currrPokeInfo = null;
            PokeSkillInfo _currrSkillInfo = null;
            // A failed lookup leaves a blank info; such an action completes right away.
            if (!BattleUtil.Instance.TryGetSkillInfoByCardSkillID(_useCardInfo.Channel.SkillID, out _currrSkillInfo)
                || !BattleUtil.Instance.TryGetPokeInfoByCardSkillID(_useCardInfo.Channel.SkillID, out _currrPokeInfo))
            {
                this.SetDone(true);
                return;
            }
            int _skillTag = _currrSkillInfo.SkillTag;
            int _pokeRank = _currrPokeInfo.PokeRank;
            // Packs tag and rank into one key, e.g. tag 12 and rank 3 give 123; the two stay apart
            // only while the rank is 0 to 9.
            int _pokeKey = _currrPokeInfo.PokeTag * 10 + _currrPokeInfo.PokeRank;
            //设置技能关键字
            PokeLocalAction.Ins.SetCurSkillTag(_pokeRank, _skillTag, _pokeKey);

            //发起方
            SpringDetail _senderDetail;
            //接收方组
            System.Collections.Generic.List<SpringDetail> _targetlist = new System.Collections.Generic.List<SpringDetail>();
            BattleUtil.Instance.TryGetSpringDetailByPokeID(_currrPokeInfo.PokeID, out _senderDetail);

            //按出牌信息中的目标id获取接收方
            if (_useCardInfo.TargetList.Count > 0)
            {
                SpringDetail _tSpringDetail;
                for (int i = 0; i < _useCardInfo.TargetList.Count; i++)
                {
                    // Each target ID adds one entry, in TargetList order, whatever the lookup
                    // returns.
                    BattleUtil.Instance.TryGetSpringDetailByPokeID(_useCardInfo.TargetList[i], out _tSpringDetail);
                    _targetlist.Add(_tSpringDetail);
                }
            }
            //执行
            PokeLocalAction.Ins.PokeAction(_senderDetail, _targetlist);
            //动作时间结束后标记完成
            Loom.QueueOnMainThreadWithDely(() =>
            {
                // Done is set only after the action time, so a blocking queue waits out the whole
                // animation.
                this.SetDone(true);
            }, PokeLocalAction.Ins.GetActionTime());
        }
        else
        {
            this.SetDone(true);
        }
    }

    public void OnDequeue()
    {
    }

    public void SetDone(bool value)
    {
        _isDone = value;
    }

    #endregion
}
