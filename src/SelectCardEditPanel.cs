/*
 * Lists a creature's card skills as rows in a popup. Show takes a SelectTeamEditInfo as args[0].
 * It looks up the creature's edit config by pockmonTag and, for each entry in cardSkillInfoList,
 * fetches the skill config at the same index of SkillCardIDList, then updates the row at that
 * index.
 */
using UnityEngine;

//卡牌技能编辑面板
public class SelectCardEditPanel : BasePopupPanel
{
    #region 成员变量
    /// <summary>
    /// 技能条目预制
    /// </summary>
   public GameObject SelectCardPrefab;
    /// <summary>
    /// 技能条目的父节点
    /// </summary>
    public Transform SelectCardContainer;
    /// <summary>
    /// 技能条目列表
    /// </summary>
    private System.Collections.Generic.List<SelectCardEditItem> selectCardItems
        = new System.Collections.Generic.List<SelectCardEditItem>();
    #endregion 成员变量

    #region 公有方法

    /// <summary>
    /// Reuses existing skill items and creates only as many as the current creature needs; extra
    /// items from a larger earlier list are hidden.
    /// </summary>
    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if (show)
        {
            // When show is true, args[0] must be a SelectTeamEditInfo, or the cast throws.
            SelectTeamEditInfo pokemonInfo = (SelectTeamEditInfo)args[0];
            var skillInfoList = pokemonInfo.cardSkillInfoList;
            // The count comes from cardSkillInfoList, but IDs are read from the config's
            // SkillCardIDList, so the config list must be at least this long.
            int skillInfoCount = skillInfoList.Count;
            for (int i = 0; i < skillInfoCount; i++)
            {
                var pokeEditConfig = BaseDataConfig.Instance.
                    GetSelectTeamEditDataByTag(pokemonInfo.pockmonTag);
                var skillConfig = SkillConfig.Instance.GetSkillConfigDataBySkillTag(
                    pokeEditConfig.SkillCardIDList[i]);
                // Grows the pool by one item per pass until it reaches the count. With 2 pooled
                // rows and 4 skills, passes 0 and 1 each append a row, giving 4.
                if (selectCardItems.Count < skillInfoCount)
                {
                    var item = ItemManager.Instance.CreateSkillDesEditItem(
                        skillConfig, SelectCardPrefab, SelectCardContainer);
                    selectCardItems.Add(item);
                }
                selectCardItems[i].gameObject.SetActive(true);
                selectCardItems[i].UpdateItem(skillConfig);
            }
            for (int i = skillInfoCount; i < selectCardItems.Count; i++)
            {
                selectCardItems[i].gameObject.SetActive(false);
            }
        }
    }
    #endregion 公有方法
}
