/*
 * Lets the player assemble a team from fixed slots and submit it. The first Show wires each slot:
 * its toggle sets or clears the model's selected slot, clicking its HP input selects it, and
 * finishing an HP edit pushes the parsed value into the model. When a creature is assigned,
 * OnUpdateSelPockmonData refreshes the selected slot's HP and the confirm button. Confirming sends
 * CurSelectTeamInfos through InfoManager.
 */
using UnityEngine;
using UnityEngine.UI;
using Sproto;
using SprotoType;
using c2s = SprotoType.c2s;
using s2c = SprotoType.s2c;


 /// <summary>
 /// 选择宝可梦的阵容面板
 /// </summary>
public class SelectTeamEditPanel : BasePopupPanel
{
    #region 成员变量
    public Transform SelectPockmonLayout;       //父节点
    public GameObject SelectPockmonPrefab;      //预制
    public GameObject[] SelectTeamGOArray;      //宝可梦数组
    public Button MakeSureBtn;                  //确定按钮
    /// <summary>
    /// Guards the wiring so later shows do not add duplicate listeners.
    /// </summary>
    private bool hasInitialized = false;        //是否初始化过

    #endregion

    #region 公有方法
    /// <summary>
    /// 初始化界面
    /// </summary>
    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            UpdatePanel();
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        MakeSureBtn.onClick.AddListener(OnSureSelectTeamInfo);
        EventDispatcher.Instance.RegistEvent(EEvents.OnUpdateSelPockmonData, OnUpdateSelPokemonData);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(EEvents.OnUpdateSelPockmonData, OnUpdateSelPokemonData);
    }
    #endregion

    #region 私有方法
    /// <summary>
    /// 更新面板
    /// </summary>
    private void UpdatePanel()
    {
        // At least three chosen infos are needed; with two, confirm stays disabled.
        MakeSureBtn.interactable = SelectTeamEditModel.Instance.CurSelectTeamInfos.Count >= 3;
        if (!hasInitialized)
        {
            for (int i = 0; i < SelectTeamGOArray.Length; i++)
            {
                SelectTeamEditItem teamItem = SelectTeamGOArray[i].GetComponent<SelectTeamEditItem>();
                Toggle toggle = teamItem.SelectedToggle;
                InputField input = teamItem.PockmonHpInput;

                // Turning a slot's toggle on makes it the selected slot and enables its advanced
                // button. Turning it off clears the selection and disables the button.
                toggle.onValueChanged.AddListener((value) =>
                {
                    if (toggle.isOn)
                    {
                        SelectTeamEditModel.Instance.CurSelectedTeamItem = teamItem;
                        teamItem.AdvanceOptionsBtn.interactable = true;
                    }
                    else
                    {
                        SelectTeamEditModel.Instance.CurSelectedTeamItem = null;
                        teamItem.AdvanceOptionsBtn.interactable = false;
                    }
                });
                // Clicking the HP field selects its slot, so the advanced button and later
                // assignments target it.
                UIEventTrigger.Get(input.gameObject).OnClick += delegate (UnityEngine.EventSystems.PointerEventData value)
                {
                    toggle.isOn = true;
                };

                input.onEndEdit.AddListener((value) =>
                {
                    var selSelectTeamDic = SelectTeamEditModel.Instance.SelectTeamDic;
                    SelectTeamEditInfo tempTeamInfo;
                    // Edits are ignored for slots without an info, and for text that is not an
                    // int, such as "" or "abc".
                    if (!selSelectTeamDic.TryGetValue(teamItem, out tempTeamInfo)
                        || tempTeamInfo == null)
                        return;
                    var enterValue = (string)value;
                    int hpValue;
                    if (!int.TryParse(enterValue, out hpValue))
                        return;

                    //宝可梦的血量改变
                    SelectTeamEditModel.Instance.UpdateAllSelectTeamInfo(tempTeamInfo, hpValue);
                });
            }
            hasInitialized = true;
        }
    }

    /// <summary>
    /// 宝可梦选定按钮事件
    /// </summary>
    private void OnSureSelectTeamInfo()
    {
        var listPokemonInfo = SelectTeamEditModel.Instance.CurSelectTeamInfos;
        InfoManager.Instance.RPCSystemPokemonPresetation(listPokemonInfo, (rpcRsp) =>
        {
            var data = rpcRsp as c2s.matchmaking_normal_begin_match.response;
                if (!data.result)
                {
            }
        });
    }

    /// <summary>
    /// 接收到OnUpdateSelPockmonData事件
    /// </summary>
    private object OnUpdateSelPokemonData(string eventName, params object[] param)
    {
        var teamInfo = (SelectTeamEditInfo)param[0];
        // Needs CurSelectedTeamItem to be set. The apply path raises this event only after
        // checking that it is.
        SelectTeamEditModel.Instance.CurSelectedTeamItem.PockmonHpInput.text = teamInfo.pockmonHp.ToString();
        // Confirm needs three or more infos and also every slot assigned. With four slots and
        // three assigned, the count passes but the empty slot keeps it disabled.
        bool canConfirm = SelectTeamEditModel.Instance.CurSelectTeamInfos.Count >= 3;
        for (int i = 0; i < SelectTeamGOArray.Length; i++)
        {
            var item = SelectTeamGOArray[i].GetComponent<SelectTeamEditItem>();
            // Every slot's HasPockmonSelected counts toward the result.
            canConfirm = canConfirm
                && item.HasPockmonSelected;
        }
        MakeSureBtn.interactable = canConfirm;
        return null;
    }
    #endregion

    /// <summary>
    /// 提前创建Item，按照pockmonTag来区分
    /// </summary>
    public void CreateItemInAdvance()
    {
        var idList = SelectTeamEditModel.Instance.PockmonIDList;
        for (int i = 0; i < idList.Count; i++)
        {
            var pokemonEditInfo = BaseDataConfig.Instance.GetSelectTeamEditDataByTag(idList[i]);
            var rankCount = pokemonEditInfo.RankNameList.Count;
          
            for (int j = 0; j < rankCount; j++)
            {
                // Ranks are passed from 1, matching the rank-minus-one index in
                // SelectPockmonEditItem. An ID with three rank names gets items for ranks 1, 2 and
                // 3.
                var teamItemInfo = SelectTeamEditModel.Instance.GetSelectTeamEditInfo(idList[i], 0, j + 1);
                ItemManager.Instance.
                    CreatePokemonEditItem(teamItemInfo, SelectPockmonPrefab, SelectPockmonLayout);
            }
        }
    }
}
