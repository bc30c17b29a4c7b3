/*
 * One creature-and-rank row. UpdateItem shows the rank's name from the config and keeps the
 * SelectTeamEditInfo. The search button opens SelectCardEditPanel with that info. The apply button
 * assigns the info to the team slot selected in SelectTeamEditModel, updates the slot's display,
 * the slot-to-info dictionary and the current team list, then raises OnUpdateSelPockmonData.
 */
using UnityEngine.UI;
using UnityEngine;

//宝可梦的单个技能、等级编辑项
public class SelectPockmonEditItem : BaseUI
{
    #region 成员变量
    public Text PockmonNameText;                //宝可梦技能文本信息名字
    public Button SearchSkillBtn;               //宝可梦技能搜索按钮
    public Button ApplyPockmonBtn;              //宝可梦技能编辑确定后，整理需要提交数据包并更新到文本UI上
    private SelectTeamEditInfo _teamInfo;      //宝可梦技能信息

    #endregion

    #region 公有方法
    public void UpdateItem(SelectTeamEditInfo teamInfo)
    {
        var teamEditConfigData = BaseDataConfig.Instance.GetSelectTeamEditDataByTag(teamInfo.pockmonTag);
        // pockmonRank counts from 1: rank 1 reads RankNameList[0], and rank 0 would throw.
        PockmonNameText.text = teamEditConfigData.RankNameList[teamInfo.pockmonRank - 1];
        _teamInfo = teamInfo;
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        SearchSkillBtn.onClick.AddListener(OnSearchPockmonSkill);
        ApplyPockmonBtn.onClick.AddListener(OnApplyPockmonInfo);
    }
    /// <summary>
    /// 搜索宝可梦技能
    /// </summary>
    private void OnSearchPockmonSkill()
    {
        UIManager.Instance.ShowUI<SelectCardEditPanel>(true, _teamInfo);
    }

    #endregion

    #region 私有方法
    /// <summary>
    /// 更新宝可梦的相关信息
    /// </summary>
    private void OnApplyPockmonInfo()
    {
        var selSelectTeamDic = SelectTeamEditModel.Instance.SelectTeamDic;
        var selCurSelectTeamInfos = SelectTeamEditModel.Instance.CurSelectTeamInfos;

        var curSelectedItem = SelectTeamEditModel.Instance.CurSelectedTeamItem;
        // With no slot selected, the button does nothing.
        if (curSelectedItem != null)
        {
            curSelectedItem.HasPockmonSelected = true;
            curSelectedItem.PockmonHeadName = PockmonNameText.text;
            if (selSelectTeamDic.ContainsKey(curSelectedItem))
            {
                var tempTeamInfo = selSelectTeamDic[curSelectedItem];
                // Swaps the slot's old info for the new one so each slot has one entry. The new
                // info goes to the end, so [A,B,C] with B's slot given D becomes [A,C,D].
                if (selCurSelectTeamInfos.Count > 0 && selCurSelectTeamInfos.Contains(tempTeamInfo))
                {
                    selCurSelectTeamInfos.Remove(tempTeamInfo);
                    selCurSelectTeamInfos.Add(_teamInfo);
                }
                selSelectTeamDic[curSelectedItem] = _teamInfo;
            }
            else
            {
                // A slot's first assignment adds the info to both the dictionary and the list.
                selSelectTeamDic.Add(curSelectedItem, _teamInfo);
                selCurSelectTeamInfos.Add(_teamInfo);
            }
            
            //单个宝可梦的信息需要更新到SelectTeam的数据模块
            SelectTeamEditModel.Instance.UpdateAllSelectTeamInfo(_teamInfo);

            // SelectTeamEditPanel handles this event to refresh the selected slot's HP field and
            // its confirm button.
            EventDispatcher.Instance.DispatchEvent(EEvents.OnUpdateSelPockmonData, null, _teamInfo);
        }
    }
    #endregion
}
