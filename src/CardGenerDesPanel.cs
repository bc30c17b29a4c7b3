/*
 * Fills the pop-up that describes a card's skill. It sets the long and short text, an arrow
 * pointing down or left, one status icon chosen from the avatar's attack and heal flags, and up to
 * four effect icons, then replays the scale tween. Effect icons come from the library mid-config
 * entry for the creature and skill, filtered by awake level and type. The sprite for each type is
 * looked up through CurLibConfig.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardGenerDesPanel : BaseUI
{
    [Header("描述text")]
    public Text TextCardDes;

    [Header("缩放动画")]
    public DOTweenScale TweScale;

    public Image ImageDownArrow;

    public Image ImageLeftArrow;

    public GameObject StatusIconDamage;
    public GameObject StatusIconRecover;
    public GameObject StatusIconSupport;

    public Text CardShorDesc;

    public Transform EffectLayout;

    public PokeLibrayConfig CurLibConfig;

    public GameObject EffectIconPreb;

    public void UpdateGenerDesPanel(string desStr, bool isExCard, BaseCardAvtar avatar, BattleCardInfo info)
    {
        TextCardDes.text = desStr;
        Show(true);
        ImageDownArrow.gameObject.SetActive(!isExCard);
        ImageLeftArrow.gameObject.SetActive(isExCard);

        // Attack only shows damage, heal only shows recover, and neither shows support. When both
        // flags are set, no status icon is active.
        StatusIconDamage.SetActive(avatar.IsAttackIconEnable() && !avatar.IsHealIconEnable());
        StatusIconRecover.SetActive(!avatar.IsAttackIconEnable() && avatar.IsHealIconEnable());
        StatusIconSupport.SetActive(!avatar.IsAttackIconEnable() && !avatar.IsHealIconEnable());

        PokeSkillInfo skillInfo;
        BattleUtil.Instance.TryGetSkillInfoByCardSkillID(info.SkillID, out skillInfo);
        BattlePokeInfo pokeInfo;
        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(info.SkillID, out pokeInfo);

        SkillConfigData csd = SkillConfig.Instance.GetSkillConfigDataBySkillTag(skillInfo.SkillTag);

        PokeLibMidConfigData rData = PokeLibMidConfig.Ins.GetLibMidData(pokeInfo.PokeTag, skillInfo.SkillTag);

        // Cap on the number of effect icons. For example, six qualifying entries produce four
        // icons, taken in config order.
        int maxRType = 4;
        List<PokeLibMidConfigData.ChildData> chList = new List<PokeLibMidConfigData.ChildData>();
        if (rData != null)
        {
            for (int i = 0; i < rData.CldDatas.Count; i++)
            {
                Debug.LogWarning("tar cld data " + rData.CldDatas[i].AwakeLimit + " " + pokeInfo.PokeAwake);
                // An entry is kept only when the creature's awake level has reached its AwakeLimit
                // and its type is neither kLevelThird nor kDefaultEff.
                if (rData.CldDatas[i].AwakeLimit <= pokeInfo.PokeAwake)
                {
                    if (rData.CldDatas[i].AppearType != (int)GameConst.PokeLibIType.kLevelThird && rData.CldDatas[i].AppearType != (int)GameConst.PokeLibIType.kDefaultEff)
                    {
                        chList.Add(rData.CldDatas[i]);
                    }
                }
            }
        }
        else
        {
            // A missing entry only logs an error; the short text is still set and no effect icons
            // are created.
            Debug.LogError("精灵图鉴信息未配置 " + skillInfo.SkillTag + " " + pokeInfo.PokeTag);
        }

        // Old icons are cleared first so that repeated calls do not stack icons.
        Util.ClearChild(EffectLayout);
        CardShorDesc.text = csd.GetSkillShortSingleDes(pokeInfo.PokeAwake);

        for (int i = 0; i < Mathf.Min(chList.Count, maxRType); i++)
        {
            var libData = CurLibConfig.GetItemDataByLibrType((GameConst.PokeLibIType)chList[i].AppearType);
            
            Sprite tar = GenericResourceManager.Instance.GetSkillDesIcon(libData.SpriteName);
            GameObject obj = Object.Instantiate(EffectIconPreb, EffectLayout);
            Image im = obj.GetComponent<Image>();
            im.sprite = tar;
        }

        PlayScaleTween();
    }

    private void PlayScaleTween()
    {
        if (TweScale != null)
        {
            TweScale.ResetTween();
            TweScale.Play();
        }
    }
}
