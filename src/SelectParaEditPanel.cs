/*
 * Edits the numeric parameters of one creature's card skills. Show stores a SelectTeamEditInfo,
 * and UpdatePanel fills a pool of eight toggles, binding one to each skill ID from the creature's
 * edit config. Switching a toggle on loads that skill's CardSkillEditInfo into the inputs through
 * UpdateChangePanel. Plain values are shown only when above zero, and the three damage lists fill
 * parallel row arrays. The confirm button writes back every visible plain field that holds an
 * integer, while damage inputs write their values when editing ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

//技能参数编辑面板
public class SelectParaEditPanel : BasePopupPanel
{
    #region 成员变量
    /// <summary>
    /// 开关条目预制
    /// </summary>
    public GameObject TogglePrefab;

    /// <summary>
    /// 开关组件的容器
    /// </summary>
    public Transform ToggleContainer;

    /// <summary>
    /// 宝可梦编辑信息
    /// </summary>
    private SelectTeamEditInfo _curPokemonInfo;

    /// <summary>
    /// 当前卡片技能编辑信息
    /// </summary>
    private CardSkillEditInfo _curCardSkillInfo;

    /// <summary>
    /// 最大技能数量
    /// </summary>
    private const int MaxSkillID = 8;

    /// <summary>
    /// 技能开关列表
    /// </summary>
    private List<SelectParaEditItem> _selTogItemList = new List<SelectParaEditItem>();

    /// <summary>
    /// 消耗能量输入框
    /// </summary>
    public InputField energyCostInput;
    /// <summary>
    /// 治疗
    /// </summary>
    public InputField healInput;
    /// <summary>
    /// 返还输入框，下回合后
    /// </summary>
    public InputField recoverInput;
    /// <summary>
    /// 消耗能量修正
    /// </summary>
    public InputField costModInput;
    /// <summary>
    /// 宝可梦最大生命修正
    /// </summary>
    public InputField maxHpModInput;
    /// <summary>
    /// 宝可梦治疗修正
    /// </summary>
    public InputField healModInput;
    /// <summary>
    /// 宝可梦护甲修正
    /// </summary>
    public InputField armorModInput;
    /// <summary>
    /// 伤害列表
    /// </summary>
    public GameObject DmgListGO;
    /// <summary>
    /// 额外伤害列表
    /// </summary>
    public GameObject DmgExtraListGO;
    /// <summary>
    /// 伤害修正
    /// </summary>
    public GameObject DmgModListGO;
    /// <summary>
    ///确认按钮
    /// </summary>
    public Button MakeSureBtn;

    /// <summary>
    /// The three arrays in each header group are parallel: damage entry i uses element i of each.
    /// Every array must be at least as long as the list it shows.
    /// </summary>
    [Header("Damage List")]
    public GameObject[] dlTypeGO;
    public Text[] dlText;
    public InputField[] dlInput;

    [Header("Damage Extra List")]
    public GameObject[] delTypeGO;
    public Text[] delText;
    public InputField[] delInput;

    [Header("Damage Modify")]
    public GameObject[] dmTypeGO;
    public Text[] dmText;
    public InputField[] dmInput;
    #endregion 成员变量

    #region 公有方法
    /// <summary>
    /// First hides every row, then shows row i only when entry i has a damageType above zero,
    /// filling it with "type=" and the damage. A list longer than the arrays throws an index error.
    /// </summary>
    public void InitOldDmgInfoToList(List<CardDamageInfo> curCDlist, GameObject[] objs, Text[] texts, InputField[] inputs)
    {
        var cdCount = curCDlist.Count;
        for (int j = 0; j < objs.Length; j++)
            objs[j].SetActive(false);
        for (int i = 0; i < cdCount; i++)
        {
            objs[i].SetActive(cdCount >= i + 1 && curCDlist[i].damageType > 0);
            if (objs[i].activeSelf)
            {
                texts[i].text = curCDlist[i].damageType.ToString() + "=";
                inputs[i].text = curCDlist[i].damage.ToString();
            }
        }

        // Listeners are attached for every entry, hidden ones included. Each listener captures its
        // own entry and the damage that entry held at setup.
        for (int i = 0; i < curCDlist.Count; i++)
        {
            var tempDmg = curCDlist[i].damage;
            var filldmg = 0;
            var input = inputs[i];
            var tempDmgInfo = curCDlist[i];
            // Clears earlier listeners so that reloading the same rows does not stack several
            // writers on one field.
            input.onEndEdit.RemoveAllListeners();
            input.onEndEdit.AddListener((value) =>
            {
                var valueInput = (string)value;
                int len = valueInput.Length;
                // Any text of two or more characters starting with '0' becomes "0", so "012"
                // becomes "0".
                if (valueInput.Length > 1 && valueInput[0] == '0')
                    valueInput = "0";

                // The check looks at the InputField, not valueInput. On failure, both the value
                // and the field's text are reset to "0".
                if (!Util.IsInteger(input))
                {
                    DYLogger.Log("自动校准为0");
                    valueInput = "0";
                    input.text = valueInput;
                }
                filldmg = int.Parse(valueInput);
                // A zero result keeps the damage captured at setup. With damage 30, typing "0" or
                // "05" leaves 30, and typing "45" stores 45.
                tempDmgInfo.damage = (filldmg == 0) ? tempDmg : filldmg;
            });
        }
    }
    /// <summary>
    /// 显示面板时刷新技能开关
    /// </summary>
    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        // Without args, the previous _curPokemonInfo is reused, so the first Show must pass one.
        if (args.Length > 0)
            _curPokemonInfo = (SelectTeamEditInfo)args[0];
        if (show) UpdatePanel(_curPokemonInfo.pockmonTag);
    }

    /// <summary>
    /// 面板赋值
    /// </summary>
    private void UpdatePanel(int pockmonTag)
    {
        // The toggles come from the config's SkillCardIDList for this tag, not from
        // cardSkillInfoList.
        var pokemonEditInfo = BaseDataConfig.Instance.GetSelectTeamEditDataByTag(pockmonTag);
        var skillIDList = pokemonEditInfo.SkillCardIDList;
        AddToggleItem();
        UpdateToggleItem(skillIDList);
    }

    /// <summary>
    /// 更新按钮事件
    /// </summary>
    private void UpdateEvent()
    {
        MakeSureBtn.onClick.AddListener(OnApplyNewSkillInfo);
    }

    /// <summary>
    /// 刷新时，更新输入框具体数值
    /// </summary>
    /// <param name="skillID">选中条目skillID</param>
    private void UpdateChangePanel(int skillID)
    {
        // The returned info fills every input below and is the object OnApplyNewSkillInfo writes
        // into.
        _curCardSkillInfo = SelectTeamEditModel.Instance.GetCardSkillEditInfo(_curPokemonInfo.cardSkillInfoList, skillID);

        // Each field is shown only when its value is above zero, though its text is always
        // written. A zero or negative field stays hidden, and since the confirm handler skips
        // hidden fields, it cannot be changed here.
        energyCostInput.gameObject.SetActive(_curCardSkillInfo.energyCost > 0);
        energyCostInput.text = _curCardSkillInfo.energyCost.ToString();

        healInput.gameObject.SetActive(_curCardSkillInfo.heal > 0);
        healInput.text = _curCardSkillInfo.heal.ToString();

        recoverInput.gameObject.SetActive(_curCardSkillInfo.recover > 0);
        recoverInput.text = _curCardSkillInfo.recover.ToString();

        costModInput.gameObject.SetActive(_curCardSkillInfo.costMod > 0);
        costModInput.text = _curCardSkillInfo.costMod.ToString();

        maxHpModInput.gameObject.SetActive(_curCardSkillInfo.maxHpMod > 0);
        maxHpModInput.text = _curCardSkillInfo.maxHpMod.ToString();

        healModInput.gameObject.SetActive(_curCardSkillInfo.healMod > 0);
        healModInput.text = _curCardSkillInfo.healMod.ToString();

        armorModInput.gameObject.SetActive(_curCardSkillInfo.armorHpMod > 0);
        armorModInput.text = _curCardSkillInfo.armorHpMod.ToString();

        //DamageList
        InitOldDmgInfoToList(_curCardSkillInfo.damageList, dlTypeGO, dlText, dlInput);

        //DamageExtraList
        InitOldDmgInfoToList(_curCardSkillInfo.extraDamageList, delTypeGO, delText, delInput);

        //DamageModList
        InitOldDmgInfoToList(_curCardSkillInfo.damageModList, dmTypeGO, dmText, dmInput);

        // Attaches the confirm handler at the end of each load.
        UpdateEvent();
    }

    /// <summary>
    /// 根据技能参数初始化Toggle列表
    /// </summary>
    private void UpdateToggleItem(List<int> skillIDList)
    {
        // skillIDList must hold at most MaxSkillID entries, because the pool has that many rows.
        for (int i = 0; i < skillIDList.Count; i++)
        {
            var tempTogItem = _selTogItemList[i];
            tempTogItem.SkillID = skillIDList[i];
            tempTogItem.LabelName = (tempTogItem.SkillID).ToString();
            var tempToggle = tempTogItem.SwitchToggle;
            // The listener fires on both on and off, but only on loads a skill. It reads the row's
            // SkillID when it fires.
            tempToggle.onValueChanged.AddListener((value) =>
            {
                if (tempToggle.isOn) UpdateChangePanel(tempTogItem.SkillID);
            });
        }
        // With 3 skills, rows 0 to 2 stay visible and rows 3 to 7 are hidden.
        for (int i = 0; i < _selTogItemList.Count; i++)
            _selTogItemList[i].gameObject.SetActive(i < skillIDList.Count);
        // Turning the first toggle on fires its listener, which loads that skill into the inputs;
        // if it is already on, the skill is loaded directly.
        if (_selTogItemList[0].SwitchToggle.isOn)
            UpdateChangePanel(_selTogItemList[0].SkillID);
        else
            _selTogItemList[0].SwitchToggle.isOn = true;                    //第一个默认选择
    }

    /// <summary>
    /// 添加技能开关Item
    /// </summary>
    public void AddToggleItem()
    {
        // The first call creates all eight rows at once. Later calls find the pool full and create
        // none.
        if (_selTogItemList.Count < MaxSkillID)
        {
            for (int i = 0; i < MaxSkillID; i++)
            {
                var toggle = ItemManager.Instance.CreateSkillToggleItem(TogglePrefab, ToggleContainer);
                toggle.gameObject.SetActive(true);
                _selTogItemList.Add(toggle);
            }
        }
    }

    /// <summary>
    /// 更新当前技能参数，新明确数值，用户确定时赋值
    /// </summary>
    private void OnApplyNewSkillInfo()
    {
        // Each of the seven blocks stands alone. A non-integer field is logged and keeps its old
        // value, without stopping the others. Damage rows are not read here, because they write
        // through their own onEndEdit listeners.
        if (energyCostInput.gameObject.activeSelf)
        {
            if (Util.IsInteger(energyCostInput))
            {
                _curCardSkillInfo.energyCost = int.Parse(energyCostInput.text);
            }
            else
            {
                DYLogger.Log("数据错误：EnergyCost数值错误,请重新输入！");
            }
        }

        if (healInput.gameObject.activeSelf)
        {
            if (Util.IsInteger(healInput))
            {
                _curCardSkillInfo.heal = int.Parse(healInput.text);
            }
            else
            {
                DYLogger.Log("数据错误：Heal数值错误,请重新输入！");
            }
        }

        if (recoverInput.gameObject.activeSelf)
        {
            if (Util.IsInteger(recoverInput))
            {
                _curCardSkillInfo.recover = int.Parse(recoverInput.text);
            }
            else
            {
                DYLogger.Log("数据错误：Recover数值错误,请重新输入！");
            }
        }

        if (costModInput.gameObject.activeSelf)
        {
            if (Util.IsInteger(costModInput))
            {
                _curCardSkillInfo.costMod = int.Parse(costModInput.text);
            }
            else
            {
                DYLogger.Log("数据错误：CostMod数值错误,请重新输入！");
            }
        }

        if (maxHpModInput.gameObject.activeSelf)
        {
            if (Util.IsInteger(maxHpModInput))
            {
                _curCardSkillInfo.maxHpMod = int.Parse(maxHpModInput.text);
            }
            else
            {
                DYLogger.Log("数据错误：MaxHpMod数值错误,请重新输入！");
            }
        }

        if (healModInput.gameObject.activeSelf)
        {
            if (Util.IsInteger(healModInput))
            {
                _curCardSkillInfo.healMod = int.Parse(healModInput.text);
            }
            else
            {
                DYLogger.Log("数据错误：HealMod数值错误,请重新输入！");
            }
        }

        if (armorModInput.gameObject.activeSelf)
        {
            if (Util.IsInteger(armorModInput))
            {
                _curCardSkillInfo.armorHpMod = int.Parse(armorModInput.text);

            }
            else
            {
                DYLogger.Log("数据错误：ArmorMod数值错误,请重新输入！");
            }
        }

        #endregion
    }
}
