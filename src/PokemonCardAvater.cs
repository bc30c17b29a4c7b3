/*
 * Fills one skill card's face from a skill record and config data: cost, damage or heal, names,
 * descriptions, level, frame, the progress slider, the card image and the locked-state masks.
 * Whether the skill's type equals 1 picks between two layouts, a stroked one and a plain one, all
 * through the card. The card image loads asynchronously and is skipped when the same skill tag was
 * already loaded. Everything in UpdateAvater runs inside one try block whose catch is empty, so
 * any exception stops the update partway and leaves the card as far as it got.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///     卡牌头像
/// </summary>
public class PokemonCardAvater : BaseUI
{
    [Space(5)] public Text TextCardCost;
    public Text TextCardDmg; //卡牌的攻击伤害
    public Text TextCardHeal; //卡牌的治愈量
    public Text TextCardName; //卡牌角标上面的名字
    public Text TextCardName2; //卡牌角标下面的名字

    [Space(5)] public Image CardImage; //卡牌主体图片

    public Image ImageFrame; //卡牌边框图片
    public Image ImageDesObj1; //卡牌被动的底图
    public Image ImageDesobj2; //卡牌大招的底图

    public Text TextDesObj1; //卡牌被动的描述
    public Text TextDesObj2; //卡牌大招文字支出

    public Text TextLv; //卡牌等级文字
    public Text TextStroLv; //卡牌描边的文字

    public Text TextLockDes;

    [Space(5)] public Text TextSliderText; //卡牌滑动条文字描述

    public Slider SliderCardNum; //卡牌滑动件

    public GameObject StrokeObjGO; //是否是未解锁卡牌的遮罩

    public GameObject StrokeCardLvGO; //显示描边卡牌（已经解锁的卡牌）

    public GameObject NoneStrokeCardLvGO; //未解锁的卡牌

    [Header("滑动条特效")] public GameObject SliderCanUpBrEftGO;


    [Header("卡牌解锁特效")] public GameObject CardUnlockEftGO;
    public Transform CardUnlockEftLayout;

    [Header("卡牌升级特效")]
    public Transform EftDownTrans;
    public Transform EftUpTrans;
    public GameObject EftDownBlue; //蓝色
    public GameObject EftDownOrange; //金色
    public GameObject EftDownPurple; //紫色
    public GameObject EftDownWhite; //白色

    [Header("卡牌突破特效")]
    public Transform EftBreakDownTrans;

    public Transform EftBreakUpTrans;
    public GameObject EftBreakOranUp; //金色2
    public GameObject EftBreakOranDowm; //金色1
    public GameObject EftBrealStar; //突破的晨星

    public GameObject UnlockNormalDamageMask;

    public GameObject UnlockNoramlNoneMask;
    public GameObject UnlockNoramlHealMask;

    public GameObject UnlockStrokeNoneMask;
    public GameObject UnlockStrokeDamageMask;
    public GameObject UnlockStrokeHealMask;

    /// <summary>
    /// Set from the config argument on each update; the shown code does not read it back.
    /// </summary>
    private PokemonConfigData _cacheData;

    /// <summary>
    /// Skill tag of the last image loaded; it is written only inside the load callback. It starts
    /// at 0, so the first update with a nonzero tag always requests the image.
    /// </summary>
    private int _loadSkillTag;

    /// <summary>
    /// Layout, text and slider are set up first. The image request follows, then the locked-state
    /// masks, which read the active state of the damage and heal badges set earlier, so that order
    /// must stay.
    /// </summary>
    public void UpdateAvater(PokemonSkillInfo info, PokemonConfigData basVa)
    {
        try
        {
            if (basVa != null)
            {
                _cacheData = basVa;

                // A level of 0 or below is looked up as level 1, so locked cards still show their
                // level 1 values.
                var value = basVa.GetSkillValByTagLv(info.SkillTag, info.SkillLevel <= 0 ? 1 : info.SkillLevel);
                var isSkillType = value.SkillType == 1;

                TextCardCost.transform.parent.gameObject.SetActive(isSkillType);
                StrokeObjGO.SetActive(isSkillType);
                TextCardCost.text = value.EmeryCost.ToString();

                // This overrides the call a few lines up, so the cost badge ends up shown only
                // when the skill type is not 1.
                TextCardCost.transform.parent.gameObject.SetActive(!isSkillType);
                TextCardDmg.transform.parent.gameObject.SetActive(false);
                TextCardHeal.transform.parent.gameObject.SetActive(false);

                // Damage takes priority. Heal is shown only when there is no positive type 1
                // damage, so at most one of the two badges is active.
                if (value.DmgListValues.Count > 0 && basVa.GetDmgByType(value, 1) > 0)
                {
                    TextCardDmg.text = basVa.GetDmgByType(value, 1).ToString();
                    TextCardDmg.transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    if (value.Heal > 0)
                    {
                        TextCardHeal.text = value.Heal.ToString();
                        TextCardHeal.transform.parent.gameObject.SetActive(true);
                    }
                }

                // Type 1 shows the plain level display and other types the stroked one; the locked
                // branch below hides both.
                StrokeCardLvGO.SetActive(!isSkillType);
                NoneStrokeCardLvGO.SetActive(isSkillType);

                var skillConfig = SkillConfig.Instance.GetSkillConfigDataBySkillTag(info.SkillTag);
                if (skillConfig != null)
                {
                    TextCardName.text = skillConfig.SkillName;
                    TextCardName2.text = skillConfig.SkillName;
                    // Both description texts get the same string, based on the current pokemon's
                    // awake value; only one of them is made visible.
                    TextDesObj1.text =
                        skillConfig.GetSkillShortSingleDes(PockmonManager.Ins.PR.CurPokeInfo.PokeAwake);
                    TextDesObj2.text =
                        skillConfig.GetSkillShortSingleDes(PockmonManager.Ins.PR.CurPokeInfo.PokeAwake);

                    TextCardName.gameObject.SetActive(!isSkillType);
                    TextCardName2.gameObject.SetActive(isSkillType);

                    TextDesObj1.gameObject.SetActive(!isSkillType);
                    TextDesObj2.gameObject.SetActive(isSkillType);

                }

                //需要根据pokeTag去获取当前该卡牌针对该稀有度的配置
                var pokeTemp = PockmonManager.Ins.CurSltPokeInfo();
                var skillParConfig = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(pokeTemp.PokemonTag);
                var skParVal = skillParConfig.GetSkillParValByTag(info.SkillTag);

                // The frame follows the rarity of the first base value entry for this skill on the
                // selected pokemon.
                ImageFrame.sprite = GenericResourceManager.Instance.GetCardFrame(skParVal.SkillBaseValueList[0].Rarity);
            }

            
            if (info != null)
            {
                TextLv.text = info.SkillLevel.ToString();
                TextStroLv.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "text_level"),
                    info.SkillLevel);
            }

            // Breakthrough is pending when the level is a multiple of 10 and has reached the
            // current cap. For example, level 20 with a cap of 20 is a breakthrough, while level
            // 20 with a cap of 30 is a normal upgrade.
            var isBreak = false;
            isBreak = info.SkillLevel % 10 == 0 && (info.SkillMaxLv == info.SkillLevel);
            // Level 60 or more counts as maxed: the slider is full and shows the max level text.
            if (info.SkillLevel >= 60)
            {
                TextSliderText.text = GameMsgManager.GetMsg("pokemon_library", "text_card_maxlv");

                SliderCardNum.value = 1;
            }
            else if (isBreak)
            {
                var cardBreakInfo = PokemonBreakCostConfig.Instance.GetPokeCardBreakInfo(
                    PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, info.SkillTag, info.SkillLevel);
                if (cardBreakInfo != null)
                {
                    var itemNum = InfoManager
                        .Instance.GetPlayerItemByTag(cardBreakInfo.GetAnotherCost().ItemTag);
                    var tempNum = itemNum == null ? 0 : itemNum.ItemNum;
                    // Shows owned/needed for the breakthrough's extra cost item. With 3 owned and
                    // 5 needed, the text reads "3/5" and the slider is 0.6. A missing item counts
                    // as 0.
                    TextSliderText.text = string.Format("{0}/{1}", tempNum,
                        cardBreakInfo.GetAnotherCost().ItemCount);
                    SliderCardNum.value = 1.0f * tempNum / cardBreakInfo.GetAnotherCost().ItemCount;
                }
            }
            else
            {
                // The normal upgrade reads the cost for the next level (level + 1) and shows
                // progress toward it in the same way.
                var pokeCardUpInfo = PokemonUpgrateCostConfig.Instance.GetPokeCardUpCostInfo(
                    PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, info.SkillTag, info.SkillLevel + 1);
                if (pokeCardUpInfo != null)
                {
                    var itemNum =
                        InfoManager.Instance.GetPlayerItemByTag(pokeCardUpInfo.GetAnotherCost().ItemTag);
                    var tempNum = itemNum == null ? 0 : itemNum.ItemNum;
                    TextSliderText.text = string.Format("{0}/{1}", tempNum,
                        pokeCardUpInfo.GetAnotherCost().ItemCount);
                    SliderCardNum.value = 1.0f * tempNum / pokeCardUpInfo.GetAnotherCost().ItemCount;
                }
            }

            // The image is requested only when a card container exists and the skill tag differs
            // from the last loaded one. The tag is recorded only in the callback, so calls made
            // before it returns each start their own request.
            var cardContainer = GenericResourceManager.Instance.GetCardContainer();
            if (cardContainer != null)
                //如果相同卡牌 要屏蔽掉 不重新加载了
                if (_loadSkillTag != info.SkillTag)
                    AssetManager.Instance.GetCacheAssetAsync<CardContainer>(
                        PockmonManager.Ins.PR.CurPokeInfo.PokemonTag,
                        (go, args) =>
                        {
                            // On a failed load the error is logged and the previous sprite stays.
                            // _loadSkillTag is left unchanged, so the next update tries again.
                            if (go == null)
                            {
                                DYLogger.LogError("get card info fail! poke tag:" +
                                                  PockmonManager.Ins.PR.CurPokeInfo.PokemonTag);
                                return;
                            }

                            var container = go.GetComponent<PokemonCardAvatarInfo>();
                            var value = basVa.GetSkillValByTagLv(info.SkillTag,
                                info.SkillLevel <= 0 ? 1 : info.SkillLevel);
                            
                            // The skill type is computed again inside the callback, because the
                            // callback runs later than the code outside it.
                            var isSkillType = value.SkillType == 1;
                            if (isSkillType)
                            {
                                // A type 1 card uses the pokemon's model image, keyed by tag * 10
                                // + rank; for example, tag 25 with rank 3 gives key 253. Other
                                // cards use the skill's own card image.
                                CardImage.sprite = container.GetPokemonModleImage(
                                    PockmonManager.Ins.PR.CurPokeInfo.PokemonTag * 10 +
                                    PockmonManager.Ins.PR.CurPokeInfo.PokemonRank);
                            }
                            else
                            {
                                CardImage.sprite = container.GetPokemonCardImage(info.SkillTag);
                            }

                            _loadSkillTag = info.SkillTag;
                        });

            // All lock masks and the lock text are reset first, so an unlocked card never keeps
            // masks from an earlier locked state.
            TextLockDes.gameObject.transform.parent.gameObject.SetActive(false);
            UnlockNormalDamageMask.SetActive(false);
            UnlockNoramlHealMask.SetActive(false);
            UnlockNoramlNoneMask.SetActive(false);
            UnlockStrokeNoneMask.SetActive(false);
            UnlockStrokeDamageMask.SetActive(false);
            UnlockStrokeHealMask.SetActive(false);
            if (info.SkillLevel <= 0)
            {
                //是未解锁状态
                var value = basVa.GetSkillValByTagLv(info.SkillTag, info.SkillLevel <= 0 ? 1 : info.SkillLevel);
                var isSkillType = value.SkillType == 1;

                // The six masks cover layout (skill type 1 or not) crossed with which badge is
                // showing: damage, heal or neither. The conditions exclude each other, so at most
                // one mask is active.
                UnlockNormalDamageMask.SetActive(!isSkillType
                                                 && TextCardDmg.transform.parent.gameObject.activeSelf
                                                 && !TextCardHeal.transform.parent.gameObject.activeSelf);

                UnlockNoramlHealMask.SetActive(!isSkillType
                                               && !TextCardDmg.transform.parent.gameObject.activeSelf
                                               && TextCardHeal.transform.parent.gameObject.activeSelf);

                UnlockNoramlNoneMask.SetActive(!isSkillType
                                               && !TextCardDmg.transform.parent.gameObject.activeSelf
                                               && !TextCardHeal.transform.parent.gameObject.activeSelf);

             


                UnlockStrokeNoneMask.SetActive(isSkillType
                                               && !TextCardDmg.transform.parent.gameObject.activeSelf
                                               && !TextCardHeal.transform.parent.gameObject.activeSelf);

                UnlockStrokeDamageMask.SetActive(isSkillType
                                                 && TextCardDmg.transform.parent.gameObject.activeSelf
                                                 && !TextCardHeal.transform.parent.gameObject.activeSelf);

                UnlockStrokeHealMask.SetActive(isSkillType
                                               && !TextCardDmg.transform.parent.gameObject.activeSelf
                                               && TextCardHeal.transform.parent.gameObject.activeSelf);

                // These two calls hide both the stroked and the plain level displays on a locked
                // card.
                ShowSliderObj(false);
                ShowStrokeObj(false);

                var pokeLvRewardInfo =
                    PockmonLevelRewardConfig.Ins.GetLvInfoBySkillTag(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, info.SkillTag);
                // The number in the unlock text defaults to 1. If a level reward entry exists, a
                // rarity 5 skill still uses 1, and any other rarity uses the entry's pokeLv.
                var dialogDes = 1;
                if (pokeLvRewardInfo != null)
                {
                    //查找到
                    var cfg = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(
                            PockmonManager.Ins.PR.CurPokeInfo.PokemonTag).GetSkillParValByTag(info.SkillTag);
                    //如果稀有度是5 
                    if (5 == cfg.SkillBaseValueList[0].Rarity)
                    {
                        dialogDes = 1;
                    }
                    else
                    {
                        dialogDes = pokeLvRewardInfo.pokeLv;
                    }
                }
                

                TextLockDes.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "pokemon_unlock_notification"),dialogDes);
                TextLockDes.gameObject.transform.parent.gameObject.SetActive(true);
            }
            
            //滑动条特效
            var isCanUpOrBr = PockmonManager.Ins.CanASkillUpOrBreak(PockmonManager.Ins.PR.CurPokeInfo, info);
            SliderCanUpBrEftGO.SetActive(isCanUpOrBr);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Toggles the stroked level display (StrokeCardLvGO).
    /// </summary>
    public void ShowSliderObj(bool show)
    {
        StrokeCardLvGO.SetActive(show);
    }

    /// <summary>
    /// Toggles the plain level display (NoneStrokeCardLvGO).
    /// </summary>
    public void ShowStrokeObj(bool show)
    {
        NoneStrokeCardLvGO.SetActive(show);
    }


    /// <summary>
    /// Fires the "CardUpgrate" trigger when the card object has an Animator, and does nothing
    /// otherwise.
    /// </summary>
    public void PlayCardUpgrateAni()
    {
        var animator = gameObject.GetComponent<Animator>();
        if (animator != null)
        {
            animator.SetTrigger("CardUpgrate");
        }
    }

}
