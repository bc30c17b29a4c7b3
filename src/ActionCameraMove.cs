/*
 * A blocking queue item for a used card: Play looks up the attacker, its skill and its spring
 * detail from the card's skill ID, plays the main-camera skill animation when the skill rarity is
 * 5, and otherwise marks itself done at once. IsDone just reports the flag that Play or its
 * delayed Loom callbacks set.
 */
using UnityEngine;

public class ActionCameraMove : IQueueble
{
    private bool _isPlaying;
    private bool _isDone;
    private bool _isBlockAnim;

    private BattleUsedCardInfo _usedCardInfo;

    public ActionCameraMove(BattleUsedCardInfo info)
    {
        _isPlaying = false;
        _isDone = false;       
        _usedCardInfo = info;
        SetBlockQueue(true);
    }

    public void Play()
    {
        _isPlaying = true;

        var pokeInfo = default(BattlePokeInfo);
        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(_usedCardInfo.Channel.SkillID, out pokeInfo);
        var skillInfo = default(PokeSkillInfo);
        BattleUtil.Instance.TryGetSkillInfoByCardSkillID(_usedCardInfo.Channel.SkillID, out skillInfo);
        var detail = default(SpringDetail);
        BattleUtil.Instance.TryGetSpringDetailByPokeID(pokeInfo.PokeID, out detail);

        var item = BattleUtil.Instance.GetSkillItemByID(BattleUtil.Instance.GetPokeMoidleID(pokeInfo), skillInfo.SkillTag);

        // Rarity 5 only: done is set after the camera clip length, while the camera reset waits a
        // further half of the attacker's skill clip; with a 2 s camera clip and a 1.2 s skill
        // clip, done comes at 2 s and the reset at 2.6 s.
        if (skillInfo.SkillRarity == 5)
        {
            float actionTime = BattleUtil.Instance.GetClipLengthByClipName(detail.CurSpringItem.CurAnimator, item.SkillAniTrigger);

            BattleManager.Instance.Controller.CameraController.PlayMainCameraAni("camera_skill_ex_01", 0,null);
            
            float aniLen = BattleManager.Instance.Controller.CameraController.GetAniLengthByName("camera_skill_ex_01");
            Loom.QueueOnMainThreadWithDely(() =>
            {
                BattleManager.Instance.Controller.CameraController.ResetMainCamPos();
            }, aniLen + actionTime / 2);

            Loom.QueueOnMainThreadWithDely(() =>
            {
                SetDone(true);
            }, aniLen);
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
