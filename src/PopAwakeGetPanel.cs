/*
 * A popup that compares a creature's skill card and descriptions before and after its next
 * awakening. UpdatePanel reads the cached awakening from the parent panel set by IntParPanel and
 * picks the target awakening. It then updates two pooled avatar cards and fills the left and right
 * description lists from PokeLibMidConfig. At awakening 6 only the left list is filled, with all
 * entries shown, and a max marker replaces the right side.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PopAwakeGetPanel : BaseUI {

    private PokemonCardAvater _cacheAvarLeft;
    private PokemonCardAvater _cacheAvarRight;
    public Transform AvaCardTransLeft;
    public Transform AvaCardTransRight;

    [Space(10)]
    public GameObject SkillDesItemPref;
    public Transform SkillDesLayoutLeft;
    public Transform SkillDesLayoutRight;
    [Space(10)]
    public Button BtnClose;

    private List<SkillDesItemNew> _cacheSkillLeftDesItems = new List<SkillDesItemNew>();
    private List<SkillDesItemNew> _cacheSkillRightDesItems = new List<SkillDesItemNew>();

    public GameObject RightDesTransGO;
    public GameObject MaxAwakeGO;

    public PockAwakePanelNew ParPanel { get; private set; }

    /// <summary>
    /// Must be called before Show(true), because UpdatePanel reads ParPanel.CacheAwake.
    /// </summary>
    public void IntParPanel(PockAwakePanelNew pal) {
        ParPanel = pal;
    }

    protected override void InitEvent() {
        base.InitEvent();
        BtnClose.onClick.AddListener(() => {
            Show(false);
        });
    }

    protected override void RemoveEvent() {
        base.RemoveEvent();
    }

    public override void Show(bool show) {
        base.Show(show);
        if (show) {
            UpdatePanel();
        }
    }

    private void UpdatePanel() {
        var curPokemonInfo = PockmonManager.Ins.CurSltPokeInfo();
        int curAwakeNum = ParPanel.CacheAwake;

        //更新左侧 头像 图鉴卡
        //如果是最大觉醒点 更新左右为一致
        int tarAwake =  (curPokemonInfo.PokeAwake == 6) ? 6 : curAwakeNum + 1;

        var pokeData = PockmonManager.Ins.PR.PokeDataConfig;
        var skillCfgData = PockmonManager.Ins.GetSkillConfigDataByAwakeNum(curPokemonInfo.PokemonTag, tarAwake);
        // A missing config gives tag 0, and the skill info is then looked up by that tag.
        int skillTag = (skillCfgData != null) ? skillCfgData.SkillTag : 0;
        var tarSkillInfo = PockmonManager.Ins.GetPokeSkillInfoByTag(skillTag);

        var skillCfgDataFinal = PockmonManager.Ins.GetSkillConfigDataByAwakeNum(curPokemonInfo.PokemonTag, 6);
        int skillTagFinal = (skillCfgDataFinal != null) ? skillCfgDataFinal.SkillTag : 0;
        var tarSkillInfoFinal = PockmonManager.Ins.GetPokeSkillInfoByTag(skillTagFinal);
        if (ParPanel.CacheAwake < 6) {

            // Avatar cards are created once and afterwards only updated. Both sides show the same
            // skill info: tarSkillInfo below 6, the awakening-6 skill otherwise.
            if (_cacheAvarLeft == null) {
                _cacheAvarLeft = PockmonManager.Ins.PR.CreatePokeAvaterCard(AvaCardTransLeft, tarSkillInfo);
            }
            _cacheAvarLeft.UpdateAvater(tarSkillInfo, pokeData);
            _cacheAvarLeft.ShowSliderObj(false);
            _cacheAvarLeft.ShowStrokeObj(false);
            _cacheAvarLeft.TextLockDes.gameObject.transform.parent.gameObject.SetActive(false);

            if (_cacheAvarRight == null) {
                _cacheAvarRight = PockmonManager.Ins.PR.CreatePokeAvaterCard(AvaCardTransRight, tarSkillInfo);
            }
            _cacheAvarRight.UpdateAvater(tarSkillInfo, pokeData);
            _cacheAvarRight.ShowSliderObj(false);
            _cacheAvarRight.ShowStrokeObj(false);
            _cacheAvarRight.TextLockDes.gameObject.transform.parent.gameObject.SetActive(false);
        } else {
            if (_cacheAvarLeft == null) {
                _cacheAvarLeft = PockmonManager.Ins.PR.CreatePokeAvaterCard(AvaCardTransLeft, tarSkillInfoFinal);
            }
            _cacheAvarLeft.UpdateAvater(tarSkillInfoFinal, pokeData);
            _cacheAvarLeft.ShowSliderObj(false);
            _cacheAvarLeft.ShowStrokeObj(false);
            _cacheAvarLeft.TextLockDes.gameObject.transform.parent.gameObject.SetActive(false);

            if (_cacheAvarRight == null) {
                _cacheAvarRight =  PockmonManager.Ins.PR.CreatePokeAvaterCard(AvaCardTransRight, tarSkillInfoFinal);
            }
            _cacheAvarRight.UpdateAvater(tarSkillInfoFinal, pokeData);
            _cacheAvarRight.ShowSliderObj(false);
            _cacheAvarRight.ShowStrokeObj(false);
            _cacheAvarRight.TextLockDes.gameObject.transform.parent.gameObject.SetActive(false);
        }

        //更新文本描述
        PokeLibMidConfigData curMidData = null;
        if (ParPanel.CacheAwake < 6) {
            curMidData = PokeLibMidConfig.Ins.GetLibMidData(curPokemonInfo.PokemonTag, skillTag);
            // Without mid data no list is refreshed, and the right side and max marker keep their
            // earlier state.
            if (curMidData != null) {
                // The left list uses the current awakening with no New marks. The right list uses
                // the target, and entries unlocked exactly at the target are marked New.
                UpdateSkillDesItems(curMidData, tarSkillInfo, _cacheSkillLeftDesItems, SkillDesLayoutLeft, true, curAwakeNum, true);
                UpdateSkillDesItems(curMidData, tarSkillInfo, _cacheSkillRightDesItems, SkillDesLayoutRight, true, tarAwake, false);

                RightDesTransGO.SetActive(true);
                MaxAwakeGO.SetActive(false);
            }
        } else {
            curMidData = PokeLibMidConfig.Ins.GetLibMidData(curPokemonInfo.PokemonTag, tarSkillInfoFinal.SkillTag);
            if (curMidData != null) {
                // At the maximum the left list is forced fully visible.
                UpdateSkillDesItems(curMidData, tarSkillInfoFinal, _cacheSkillLeftDesItems, SkillDesLayoutLeft, true, tarAwake, true, true);

                RightDesTransGO.SetActive(false);
                MaxAwakeGO.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Pools items like the other lists and writes IsNew onto the config entries themselves, so the
    /// flag stays on that data until the next call. An entry is shown when its AwakeLimit is at
    /// most tarAwake, so target 3 shows limits 1 to 3; forceShow shows every entry.
    /// </summary>
    private void UpdateSkillDesItems(PokeLibMidConfigData tempData, PokemonSkillInfo skillInfo, List<SkillDesItemNew> items, Transform parTrans, bool limitAwake, int tarAwake, bool isLeft, bool forceShow = false) {
        int cachCount = items.Count;
        int tarCount = tempData.CldDatas.Count;

        int maxCount = Mathf.Max(cachCount, tarCount);
        SkillDesItemNew item = null;
        for (int i = 0; i < maxCount; i++) {
            if (i < cachCount) {
                item = items[i];
            } else {
                item = UIManager.Instance.CreateUI<SkillDesItemNew>(SkillDesItemPref, parTrans);
                items.Add(item);
            }

            if (i < tarCount) {
                item.Init(PockmonManager.Ins.PR._popUpPanelNew);
                if (limitAwake) {
                    if (tempData.CldDatas[i].AwakeLimit == tarAwake) {
                        tempData.CldDatas[i].IsNew = true;
                    } else {
                        tempData.CldDatas[i].IsNew = false;
                    }
                    if (isLeft) {
                        tempData.CldDatas[i].IsNew = false;
                    }
                } else {
                    tempData.CldDatas[i].IsNew = false;
                }
                item.UpdateItem(tempData.CldDatas[i], skillInfo);
                bool isActive = tempData.CldDatas[i].AwakeLimit <= tarAwake;
                item.gameObject.SetActive(isActive);

                if (forceShow) {
                    item.gameObject.SetActive(true);
                }
            } else {
                item.gameObject.SetActive(false);
            }
        }
        // Items that are both New and visible are moved to the end of the parent's child order, so
        // they appear after the rest.
        if (limitAwake) {
            for (int i =0; i < items.Count; i++) {
                if (items[i].CacheData.IsNew && items[i].transform.gameObject.activeSelf) {
                    items[i].transform.SetAsLastSibling();
                }
            }
        }
    }
}
