/*
 * Renders one battle card's face from a BattleCardInfo. The card's SkillID is looked up through
 * BattleUtil to get skill and poke info, and SkillConfig supplies the name and description text.
 * UpdateData drives a full refresh through UpdateCardInfo, while UpdateCardCost redraws only the
 * cost. Cost, attack and heal numbers are tinted by comparing the current value with the base
 * value, and the last cost and base attack are cached for other code to read. Card art comes
 * either from preloaded avatar info or from an asset-cache load that finishes later.
 */
using UnityEngine;
using UnityEngine.UI;

using LitJson;


using UnityEngine.EventSystems;

public class BaseCardAvtar : BaseUI
{
    // 费用
    public Text TextCardFeiCost;
    // 攻击力
    public Text TextCardAttack;
    // 治疗
    public Text TextCardHeal;
    public Text TextCardSkillName;
    public Text TextCardSkillNameStroke;
    public Text TextCardSkillDes;

    // 能量占位
    public GameObject EnergyObject;

    // 技能开场图
    public Image ImageSpringHead;

    // 技能 Poke图
    public Image ImageSkill;
    // 技能边框
    public Image ImageFrame;

    // 以下为卡牌费用增减颜色控制
    [Header("费用增减颜色控制")]
    public Color CostColorUpModify = Color.red;
    /// <summary>
    /// Cost text takes CostColorUpModify when the current cost is above the base cost and
    /// CostColorDownModify when it is below. Attack and heal values use the two colours the other
    /// way round, so a raised value gets CostColorDownModify.
    /// </summary>
    public Color CostColorDownModify = Color.yellow;
    public Color CostColorDefault = Color.white;

    /// <summary>
    /// Holds the cost last shown, taken from SkillEnergyCostDamp. BattleCard3D compares CurCardCost
    /// with the player's energy to decide whether the card can be played.
    /// </summary>
    private int _curCardCost = 0;
    public int CurCardCost
    {
        get
        {
            return this._curCardCost;
        }
    }

    /// <summary>
    /// Holds the base attack from the skill, before the runtime modifier is added. It is set only
    /// on the attack branch of UpdateCardInfo, so a heal-only or zero-damage card keeps whatever
    /// value was stored before.
    /// </summary>
    private int _curDmgStoreValue = 0;
    public int CurDmgStoreValue
    {
        get
        {
            return this._curDmgStoreValue;
        }
    }

    /// <summary>
    /// 攻击UI是否处于开启状态 - 默认关闭
    /// </summary>
    /// <returns></returns>
    public bool IsAttackIconEnable()
    {
        // activeInHierarchy is also false when any ancestor of the icon's parent is inactive, not
        // only when the parent itself is switched off.
        return this.TextCardAttack.transform.parent.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// 治疗UI是否处于开启状态 - 默认关闭
    /// </summary>
    /// <returns></returns>
    public bool IsHealIconEnable()
    {
        return this.TextCardHeal.transform.parent.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// This is the entry point for a full refresh. BattleBaseCard3D calls it when it creates the
    /// avatar and on each later data change.
    /// </summary>
    public virtual void UpdateData(BattleCardInfo info)
    {
        this.UpdateCardInfo(info);

        this.UpdateCardImage(info);
    }

    /// <summary>
    /// Refreshes only the cost text, its colour and the cached cost, using the same colour rule as
    /// UpdateCardInfo; name, values and art are left as they are. Example: a base cost of 3 reduced
    /// to 2 shows "2" in CostColorDownModify, and CurCardCost becomes 2.
    /// </summary>
    public void UpdateCardCost(BattleCardInfo info)
    {
        PokeSkillInfo skillInfo;
        BattleUtil.Instance.TryGetSkillInfoByCardSkillID(info.SkillID, out skillInfo);
        BattlePokeInfo pokeInfo;
        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(info.SkillID, out pokeInfo);

        if (this.TextCardFeiCost != null)
        {
            if (skillInfo.SkillEnergyCostDamp > skillInfo.SkillEnergyCost)
            {
                this.TextCardFeiCost.color = this.CostColorUpModify;
            }
            else if (skillInfo.SkillEnergyCostDamp < skillInfo.SkillEnergyCost)
            {
                this.TextCardFeiCost.color = this.CostColorDownModify;
            }
            else
            {
                this.TextCardFeiCost.color = this.CostColorDefault;
            }

            this.TextCardFeiCost.text = skillInfo.SkillEnergyCostDamp.ToString();
        }

        // The cached cost is updated even when no cost text is assigned.
        this._curCardCost = skillInfo.SkillEnergyCostDamp;
    }

    /// <summary>
    /// Runs two independent try blocks, and each one looks up the skill and poke info again by
    /// SkillID. The first fills the name, the cost and the attack or heal figure; the second fills
    /// the description and images. A lookup failure in one block does not stop the other from
    /// running.
    /// </summary>
    private void UpdateCardInfo(BattleCardInfo info)
    {

        try
        {
            PokeSkillInfo skillInfo;
            BattleUtil.Instance.TryGetSkillInfoByCardSkillID(info.SkillID, out skillInfo);

            BattlePokeInfo pokeInfo;
            BattleUtil.Instance.TryGetPokeInfoByCardSkillID(info.SkillID, out pokeInfo);

            SkillConfigData skillConfigData = SkillConfig.Instance.GetSkillConfigDataBySkillTag(skillInfo.SkillTag);

            this.TextCardSkillName.text = skillConfigData.SkillName;
            this.TextCardSkillNameStroke.text = skillConfigData.SkillName;

            if (skillInfo.SkillEnergyCostDamp > skillInfo.SkillEnergyCost)
            {
                this.TextCardFeiCost.color = this.CostColorUpModify;
            }
            else if (skillInfo.SkillEnergyCostDamp < skillInfo.SkillEnergyCost)
            {
                this.TextCardFeiCost.color = this.CostColorDownModify;
            }
            else
            {
                this.TextCardFeiCost.color = this.CostColorDefault;
            }

            this.TextCardFeiCost.text = skillInfo.SkillEnergyCostDamp.ToString();
            this._curCardCost = skillInfo.SkillEnergyCostDamp;

            // The energy placeholder is hidden for cards whose skill rarity is 5.
            this.EnergyObject.SetActive(skillInfo.SkillRarity != 5);


            // 先默认关闭
            this.TextCardAttack.transform.parent.gameObject.SetActive(false);
            // Both icons start hidden, so a card with neither attack nor heal shows none. The
            // attack branch below wins over heal when both values are set, so at most one icon is
            // visible.
            this.TextCardHeal.transform.parent.gameObject.SetActive(false);

            // 攻击
            if (skillInfo.GetDmgByDmgType(GameConst.DmgType.kDmgTypeAttack) > 0)
            {
                int textCardAttackValue = skillInfo.GetDmgByDmgType(GameConst.DmgType.kDmgTypeAttack);
                int cardModifyValue = BattleUtil.Instance.CardRunTmeDmgModify(pokeInfo);
                // The shown attack is the base damage plus the runtime modifier from the poke's
                // current state, floored at zero. Example: base 5 and modifier -7 give -2, which
                // is shown as 0; because 0 < 5 the text takes CostColorUpModify.
                int valueAll = textCardAttackValue + cardModifyValue;

                if (valueAll < 0)
                {
                    valueAll = 0;
                }

                this._curDmgStoreValue = textCardAttackValue;

                this.TextCardAttack.text = valueAll.ToString();
                this.TextCardAttack.transform.parent.gameObject.SetActive(true);

                // The colour compares the shown value with the base: a raised attack gets
                // CostColorDownModify and a lowered one gets CostColorUpModify.
                if (valueAll > textCardAttackValue)
                {
                    this.TextCardAttack.color = this.CostColorDownModify;
                }
                else if (valueAll < textCardAttackValue)
                {
                    this.TextCardAttack.color = this.CostColorUpModify;
                }
                else
                {
                    this.TextCardAttack.color = this.CostColorDefault;
                }
            }
            // 治疗
            else if (skillInfo.SkillHeal > 0)
            {

                int textCardHealValue = skillInfo.SkillHeal;
                int cardModifyValue = BattleUtil.Instance.CardRunTimeHealModify(pokeInfo);
                // Unlike attack, the heal total is not floored at zero. Example: base heal 4 with
                // modifier +2 shows 6 in CostColorDownModify.
                int valueAll = textCardHealValue + cardModifyValue;

                this.TextCardHeal.text = valueAll.ToString();
                this.TextCardHeal.transform.parent.gameObject.SetActive(true);

                if (valueAll > textCardHealValue)
                {
                    this.TextCardHeal.color = this.CostColorDownModify;
                }
                else if (valueAll < textCardHealValue)
                {
                    this.TextCardHeal.color = this.CostColorUpModify;
                }
                else
                {
                    this.TextCardHeal.color = this.CostColorDefault;
                }
            }
        }
        catch (System.Exception ex)
        {
        }

        try
        {
            BattlePokeInfo tempPokeInfo;
            PokeSkillInfo tempPokeSkillInfo;

            BattleUtil.Instance.TryGetSkillInfoByCardSkillID(info.SkillID, out tempPokeSkillInfo);
            SkillConfigData skillConfigData = SkillConfig.Instance.GetSkillConfigDataBySkillTag(tempPokeSkillInfo.SkillTag);

            // The description, head icon, card art and frame are set only when the poke info
            // lookup succeeds; otherwise they keep their previous values.
            if (BattleUtil.Instance.TryGetPokeInfoByCardSkillID(info.SkillID, out tempPokeInfo))
            {
                // The description depends on the poke's awake level, and the head icon is looked
                // up by the model ID converted to a string.
                this.TextCardSkillDes.text = skillConfigData.GetSkillShortSingleDes(tempPokeInfo.PokeAwake);
                this.ImageSpringHead.sprite = GenericResourceManager.Instance.GetIcon(BattleUtil.Instance.GetPokeMoidleID(tempPokeInfo).ToString());

                // When preloaded avatar info exists, the art comes from it: rarity 5 uses the
                // model image keyed by model ID, and other rarities use the card image keyed by
                // skill tag.
                PokemonCardAvatarInfo modelInfo = BattleManager.Instance.Controller.GetPreloadAvatarInfo(tempPokeInfo.PokeTag);
                if (modelInfo != null)
                {
                    if (tempPokeSkillInfo.SkillRarity == 5)
                    {
                        this.ImageSkill.sprite = modelInfo.GetPokemonModleImage(BattleUtil.Instance.GetPokeMoidleID(tempPokeInfo));
                    }
                    else
                    {
                        this.ImageSkill.sprite = modelInfo.GetPokemonCardImage(tempPokeSkillInfo.SkillTag);
                    }
                }
                else
                {
                    // Without preloaded info, the art is loaded asynchronously from the asset
                    // cache by PokeTag, but only when GetCardContainer returns a container.
                    // Otherwise ImageSkill keeps its old sprite.
                    CardContainer container = GenericResourceManager.Instance.GetCardContainer();
                    if (container != null)
                    {
                        // The callback may run after this method has returned, and it uses the
                        // lookup results captured here. A null asset is logged and leaves
                        // ImageSkill unchanged.
                        AssetManager.Instance.GetCacheAssetAsync<CardContainer>(tempPokeInfo.PokeTag, (GameObject go, object[] arg2) =>
                         {
                             if (go == null)
                             {
                                 DYLogger.LogError("get card info fail! poke tag:" + tempPokeInfo.PokeTag);
                                 return;
                             }

                             PokemonCardAvatarInfo m_CardInfo = go.GetComponent<PokemonCardAvatarInfo>();
                             if (tempPokeSkillInfo.SkillRarity == 5)
                             {
                                 this.ImageSkill.sprite = m_CardInfo.GetPokemonModleImage(BattleUtil.Instance.GetPokeMoidleID(tempPokeInfo));
                             }
                             else
                             {
                                 this.ImageSkill.sprite = m_CardInfo.GetPokemonCardImage(tempPokeSkillInfo.SkillTag);
                             }
                         }, new object[0]);
                    }
                }

                // The frame sprite is chosen by skill rarity and is set whether or not any art was
                // found.
                this.ImageFrame.sprite = GenericResourceManager.Instance.GetCardFrame(tempPokeSkillInfo.SkillRarity);
              
            }
        }
        catch (System.Exception ex)
        {
        }
    }


    private void UpdateCardImage(BattleCardInfo info)
    {
        
    }

    /// <summary>
    /// Hand cards show the container of the plain name text; other cards show the container of the
    /// stroked name text instead.
    /// </summary>
    public void SetIsHandCard(bool isHandCard)
    {
        this.TextCardSkillName.transform.parent.gameObject.SetActive(isHandCard);
        this.TextCardSkillNameStroke.transform.parent.gameObject.SetActive(!isHandCard);
    }
}
