/*
 * A blocking queue item that plays the hit presentation for one damage record and marks itself
 * done through a delayed Loom callback. Play picks the branch by DmgType: types 2, 3, 4, 5, 6 and
 * 8 get the no-action presentation, while 1 and 7 play a normal hit using the skill of the card
 * cached on the battle manager; any other type only sets the playing flag. Every completion delay
 * adds the controller's DamageParseDely.
 */
#pragma warning disable 0219
using UnityEngine;

public class ActionDmgQueueble : IQueueble
{
    private bool _isPlaying;
    //是否播放完毕，完毕之后会从显示队列出队
    private bool _isDone;
    //是否会阻碍队列走下去
    private bool _isBlockAnim;

    public BattleDmgInfo _dmgInfo;

    private ActionDmgUtil _curActionDmgUtil;

    /// <summary>
    /// Leaves every field at its default, so the block flag is false and no damage record is held.
    /// </summary>
    public ActionDmgQueueble()
    {

    }

    public ActionDmgQueueble(BattleDmgInfo info)
    {
        _isPlaying = false;
        _isDone = false;
        SetBlockQueue(true);
        _dmgInfo = info;
    }

    public void Play()
    {
        _isPlaying = true;
        //状态改变 
        if (_dmgInfo.DmgType == 5 || _dmgInfo.DmgType == 2 || _dmgInfo.DmgType == 3 || _dmgInfo.DmgType == 4
            || _dmgInfo.DmgType == 6 || _dmgInfo.DmgType == 8)
        {
            _curActionDmgUtil = new ActionDmgUtil(_dmgInfo);
            _curActionDmgUtil.SetController(BattleManager.Instance.Controller);
            float delayTime = _curActionDmgUtil.NoneAction();
            Loom.QueueOnMainThreadWithDely(() =>
            {
                SetDone(true);
            }, BattleManager.Instance.Controller.DamageParseDely + delayTime);
            
        }
        //普通掉血
        else if(_dmgInfo.DmgType==1||_dmgInfo.DmgType==7) //普通掉血
        {
            var pokeInfo = default(BattlePokeInfo);
            var skillInfo = default(PokeSkillInfo);           
            BattleUtil.Instance.TryGetSkillInfoByCardSkillID(BattleManager.Instance.CacheUseCardInfo.Channel.SkillID, out skillInfo);
            BattleUtil.Instance.TryGetPokeInfoByCardSkillID(BattleManager.Instance.CacheUseCardInfo.Channel.SkillID, out pokeInfo);
            _curActionDmgUtil = new ActionDmgUtil(_dmgInfo);
            _curActionDmgUtil.SetController(BattleManager.Instance.Controller);

            // The attacker's model ID selects the animation config; without one the normal-hit
            // branch falls back to the no-action presentation.
            var battleAniConfig = BattleManager.Instance.Controller.AniConfig.GetAniConfigByID(BattleUtil.Instance.GetPokeMoidleID(pokeInfo));
            if (battleAniConfig!=null)
            {
                float delayTime = _curActionDmgUtil.PokeNormalDmgAction();
              
                // Waits for the longer of the hit action and the config's DmgDur: action 0.8 s,
                // DmgDur 1.0 s and DamageParseDely 0.3 s give done at 1.3 s.
                if(_curActionDmgUtil.SklAndEftConfig!=null)
                {
                    delayTime= Mathf.Max(_curActionDmgUtil.SklAndEftConfig.DmgDur, delayTime);
                }
                Loom.QueueOnMainThreadWithDely(() =>
                {
                    SetDone(true);
                }, delayTime+ BattleManager.Instance.Controller.DamageParseDely);

            }
            else
            {
                float delayTime = _curActionDmgUtil.NoneAction();
                Loom.QueueOnMainThreadWithDely(() =>
                {
                    SetDone(true);
                }, BattleManager.Instance.Controller.DamageParseDely + delayTime);
            }
        }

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

    public void SetDone(bool value)
    {
        _isDone = value;
    }
}
