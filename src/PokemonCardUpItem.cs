/*
 * A clickable list entry for one skill card. The first UpdateData builds a card face under
 * AvaCardTrans, and later calls refresh that same card. A glow shows when the skill can be
 * upgraded or broken through, is below the player's level and is not rarity 5. A click opens the
 * card upgrade popup with the stored skill and hides the shared card container.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///     pokemon属性升级界面展示的主要的item
///     主要点击触发展示升级界面
/// </summary>
public class PokemonCardUpItem : BaseUI
{
    [Space(5)]
    public Transform AvaCardTrans;

    public Button BtnCard;

    public GameObject EftCanUpAnBrGO;

    private PokemonCardAvater _cacheAvar;

    private PokemonSkillInfo _cacheInfo;

    public PokemonCardAvater CacheAvar => _cacheAvar;

    public PokemonSkillInfo CacheInfo => _cacheInfo;

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnCard.onClick.AddListener(OnBtnCardClick);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }


    /// <summary>
    /// The skill is cached before anything else, because the click handler passes this stored
    /// record to the popup.
    /// </summary>
    public void UpdateData(PokemonSkillInfo info)
    {
        _cacheInfo = info;

        if (_cacheAvar == null)
            _cacheAvar =
                PockmonManager.Ins.PR.CreatePokeAvaterCard(AvaCardTrans, info, PockmonManager.Ins.PR.PokeDataConfig);
        else
            _cacheAvar.UpdateAvater(info, PockmonManager.Ins.PR.PokeDataConfig);

        var isCanUpOrBr = PockmonManager.Ins.CanASkillUpOrBreak(PockmonManager.Ins.PR.CurPokeInfo, info);

        var ct = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag)
            .GetSkillParValByTag(info.SkillTag);
        var isLock = false;
        // Rarity is read from the first base value entry. Rarity 5 cards never show the glow, even
        // when an upgrade is possible.
        if (5 == ct.SkillBaseValueList[0].Rarity)
        {
            isLock = true;
        }
        // The glow needs all three conditions. For example, a skill at level 10 with the player at
        // level 10 shows no glow.
        EftCanUpAnBrGO.SetActive(isCanUpOrBr && info.SkillLevel < InfoManager.Instance.CurPlayerInfo.GetPlayerLv()&&!isLock);
    }

    /// <summary>
    /// The shared card container is hidden while the popup is open, and a guide trigger event fires
    /// for the tutorial system.
    /// </summary>
    private void OnBtnCardClick()
    {
        var panel = UIManager.Instance.ShowUI<PopCardUpPanelNew>(true, _cacheInfo);
        PockmonManager.Ins.PR.CardContainer.gameObject.SetActive(false);

        //添加引导触发点
        GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnUpgradeSkillCard);
    }
}
