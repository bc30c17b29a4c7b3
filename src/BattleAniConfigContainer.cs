/*
 * Holds the editor-assigned animation and effect configs for each creature. It resolves a skill's
 * animation entry in two steps: a linear search by PokeCilenID, then a skill lookup inside the
 * match.
 */
using UnityEngine;

/// <summary>
/// 精灵配置容器用于编辑器进行精灵动画特效再编辑
/// </summary>
public class BattleAniConfigContainer : ImplMonoBehaviour
{
    //精灵配置容器，将所有精灵配置添加进来
    [Header("精灵配置信息")]
    public BattleEffectAndAniConfig[] AllPokeConfig; //所有巡回赛精灵动作配置

    //根据ID获取得某个技能动画	
    public BattleEffectAndAniConfig.SkillItem GetSkillItemByID(int ID,int SkillID)
    {
        // The search result is used without a check, so ID must exist in AllPokeConfig.
        return GetAniConfigByID(ID).GetSkillAniConfigBySkillID(SkillID);
    }
    /// <summary>
    /// 根据ID获取动画配置
    /// </summary>
    public BattleEffectAndAniConfig GetAniConfigByID(int ID)
    {
        for (int i = 0; i < AllPokeConfig.Length; i++)
        {
            if (AllPokeConfig[i].PokeCilenID == ID)
            {
                return AllPokeConfig[i];
            }
        }

        return null;
    }
}
