/*
 * Fills one cost row of a card-upgrade reward list: a frame chosen by UsePanel, the item icon, a
 * "have/need" label, a progress slider and a green or red fill sprite. The owner calls Init with
 * its panel and sets UsePanel before UpdateItem, because the kPopCardUpPanel branch reads the
 * parent panel's SkillInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class CradUpRewardItem : BaseUI
{
    public Sprite SpriteGreenFillBar;
    public Sprite SpriteRedFillBar;

    public Image ImageFrame;
    public Image ImageItem;
    public Slider SliderNUm;
    public Text TextNum;


    #region 成员变量
    PopCardUpPanelNew _parPanel;

    ItemUsePlace _usePanel;
    #endregion

    #region 访问器
    public ItemUsePlace UsePanel
    {

        get { return _usePanel; }
        set { _usePanel = value; }
    }
    #endregion
  
    public void Init(PopCardUpPanelNew parPanel)
    {
        _parPanel = parPanel;
    }

    public void UpdateItem(CardLibrRewardInfo info)
    {
        // Any other UsePanel value leaves ImageFrame's sprite unchanged. The card branch takes its
        // rarity from the first SkillBaseValueList entry of the selected pokemon's skill.
        switch (_usePanel)
        {
            case ItemUsePlace.kPopCardUpPanel:

                var pokemon = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(PockmonManager.Ins.CurSltPokeInfo().PokemonTag);
                PokemonConfigData.SkillBaseParValue curParVal = pokemon.GetSkillParValByTag(_parPanel.SkillInfo.SkillTag);

                if (curParVal !=null)
                {
                    ImageFrame.sprite = GenericResourceManager.Instance.GetCard_Rarity_SysItem_Frame(curParVal.SkillBaseValueList[0].Rarity);
                }
                else
                {
                    Debug.LogError("无法找到当前卡牌对应的卡牌稀有度配置信息!!!");
                }

                break;
            case ItemUsePlace.kStrenthPanel:

                ImageFrame.sprite = GenericResourceManager.Instance.GetSysItemFrame(GameConst.ItemPowerRank.kOrange);

                break;
            default:
                break;
        }

        ImageItem.sprite = GenericResourceManager.Instance.GetSysItemIcon(info.CurItemInfo.ItemTag);
        TextNum.text     = string.Format("{0}/{1}", info.CurNeedNum, info.CurItemInfo.ItemCount);
        // Example: CurNeedNum 3 and ItemCount 5 give "3/5", a slider value of 0.6 and the red bar;
        // 5 of 5 turns the bar green.
        SliderNUm.value  = (1.0f * info.CurNeedNum) / info.CurItemInfo.ItemCount;

        bool curHasEnought = info.CurNeedNum >= info.CurItemInfo.ItemCount;

        if (curHasEnought)
        {
            SliderNUm.fillRect.GetComponent<Image>().sprite = SpriteGreenFillBar;
        }
        else
        {
            SliderNUm.fillRect.GetComponent<Image>().sprite = SpriteRedFillBar;
        }
    }
}
