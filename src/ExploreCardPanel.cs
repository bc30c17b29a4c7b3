/*
 * Popup listing the skill cards of one team member, passed as a PokemonInfo in args[0]. For each
 * skill it reads the skill ID from that member's team-edit config, looks up the skill config and
 * binds a pooled ExploreCardItem.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ExploreCardPanel : BasePopupPanel
{
    public GameObject SelectCardPrefab;
    public Transform SelectCardContainer;
    private List<ExploreCardItem> selectCardItems = new List<ExploreCardItem>();
    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if (show)
        {
            PokemonInfo info = (PokemonInfo)args[0];
            int skillNum = info.PokemonSkillInfos.Count;
            for (int index = 0; index < skillNum; index++)
            {
                // Precondition: SkillCardIDList holds at least as many entries as
                // PokemonSkillInfos.
                SelectTeamEditConfigData teamEditData = BaseDataConfig.Instance.GetSelectTeamEditDataByTag(info.PokemonTag);
                SkillConfigData skillConfigData = SkillConfig.Instance.GetSkillConfigDataBySkillTag(teamEditData.SkillCardIDList[index]);
                // Grows the pool only while it is smaller than this member's skill count. Extra
                // items left over from a member with more skills are hidden after the loop.
                if (selectCardItems.Count < skillNum)
                {
                    // The new item is appended at the end, which may not be this index, so the
                    // item at index is rebound below.
                    ExploreCardItem selectCardItem = ItemManager.Instance.CreateCardDesItem(skillConfigData, SelectCardPrefab, SelectCardContainer);
                    selectCardItems.Add(selectCardItem);
                }
                ExploreCardItem item = selectCardItems[index];
                item.UpdateItem(skillConfigData);
                item.gameObject.SetActive(true);
            }
            for (int index = skillNum; index < selectCardItems.Count; index++)
            {
                selectCardItems[index].gameObject.SetActive(false);
            }
        }
    }
    
}
