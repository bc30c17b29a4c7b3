/*
 * Queue element that plays the start of a used card's skill. The constructor passes the card to
 * BattleManager.SetCacheCardUseInfo, and ActionDmgUtil reads the skill ID from
 * BattleManager.CacheUseCardInfo. Play resolves the skill, the caster and the target units, and
 * hands them to an ActionUtil that plays the start action. The element then marks itself done
 * after the time ActionUtil reports. The handled failure cases (no card, no animation config, an
 * exception inside the try) mark it done at once, so the blocking queue can move on.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 调用技能开始效果出发元素
/// </summary>
public class ActionStartQueueble : IQueueble
{
    private bool _isPlaying;
    private bool _isDone;
    private bool _isBlockAnim;
    public BattleUsedCardInfo _useCardInfo;
    public SpringDetail _curFromDetail;
    private ActionUtil _curActionUtil;
    /// <summary>
    /// An optional override of the card's targets; callers fill it through EffectTargetList before
    /// Play, and when it is non-empty it replaces the card's TargetList.
    /// </summary>
    private List<int> _effectTargetList = new List<int>();

    public ActionStartQueueble(BattleUsedCardInfo useCardInfo)
    {
        _isPlaying = false;
        _isDone = false;
        SetBlockQueue(true);
        _useCardInfo = useCardInfo;
        BattleManager.Instance.SetCacheCardUseInfo(useCardInfo);
    }

    public ActionUtil CurActionUtil => _curActionUtil;

    public List<int> EffectTargetList => _effectTargetList;

    /// <summary>
    /// 开始执行动作
    /// </summary>
    public void Play()
    {
        _isPlaying = true;
        if (_useCardInfo != null)
        {
            BattleUtil.Instance.TryGetSkillInfoByCardSkillID(_useCardInfo.Channel.SkillID, out PokeSkillInfo skillInfo);
            BattleUtil.Instance.TryGetPokeInfoByCardSkillID(_useCardInfo.Channel.SkillID, out BattlePokeInfo pokeInfo);
            int skillEft = skillInfo.SkillTag;
            // Tag 0 sets done immediately; the code below still runs.
            if (skillEft == 0)
            {
                SetDone(true);
            }

            var pokeRare = pokeInfo.PokeRank;
            int moldelTyp = BattleUtil.Instance.GetPokeMoidleID(pokeInfo);
            SpringDetail fromDetail;
            var tarDetailList = new List<SpringDetail>();
            BattleUtil.Instance.TryGetSpringDetailByPokeID(pokeInfo.PokeID, out fromDetail);
            if (_effectTargetList.Count > 0)
            {
                for (int i = 0; i < _effectTargetList.Count; i++)//如果有针对技能效果特殊判定的目标
                {
                    BattleUtil.Instance.TryGetSpringDetailByPokeID( _effectTargetList[i],out var tempDetail);
                    tarDetailList.Add(tempDetail);
                }
            }
            else
            {
                for (int i = 0; i < _useCardInfo.TargetList.Count; i++)//正常情况下的卡牌目标
                {
                    BattleUtil.Instance.TryGetSpringDetailByPokeID(_useCardInfo.TargetList[i], out var tempDetail);
                    tarDetailList.Add(tempDetail);
                }
            }
            // Without an animation config for the caster's model, nothing is played and the
            // element finishes at once.
            var aniConfig = BattleManager.Instance.Controller.AniConfig.GetAniConfigByID(BattleUtil.Instance.GetPokeMoidleID(pokeInfo));
            if (aniConfig != null)
            {
                try
                {
                    _curActionUtil = new ActionUtil(pokeRare, skillEft, moldelTyp);
                    _curActionUtil.SetController(BattleManager.Instance.Controller);
                    _curActionUtil.SetPokeSkillInfo(skillInfo);
                    _curActionUtil.PokeStartAction(fromDetail, tarDetailList);
                    
                    //如果是主动技能，发出事件指示，更新参战者手牌APP，开始使用主动技能，关闭手牌预警模式
                    if (skillInfo.SkillType == 1)
                    {
                        EventDispatcher.Instance.DispatchEvent(GameEventConst.kBeginUseStrokeCard);
                    }
                    
                    //一旦开始执行,修改动作状态
                    Loom.QueueOnMainThreadWithDely(() =>
                    {
                        // Done is set after GetStartEndTime seconds, which keeps the queue blocked
                        // for the length of the start action.
                        SetDone(true);
                    },_curActionUtil.GetStartEndTime());//动作需要执行的时间
                }
                catch (Exception e1)
                {
                    // A failure while building or playing the action is swallowed and the element
                    // finishes, so the queue does not wait on it.
                    SetDone(true);
                }
            }
            else
            {
                SetDone(true);
            }
        }
        else
        {
            SetDone(true);
        }
    }
    
    public bool IsPlaying()
    {
        return _isPlaying;
    }

    /// <summary>
    /// 当前是否已结束
    /// </summary>
    /// <returns></returns>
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
