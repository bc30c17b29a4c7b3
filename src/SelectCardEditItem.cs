/*
 * Fills one skill row from a SkillConfigData. The title shows SkillName, and both description
 * texts are cleared.
 */
using UnityEngine.UI;
using UnityEngine;

//技能条目的编辑预制
public class SelectCardEditItem : BaseUI
{
    #region 成员变量

    public Text CardTitleText;          // 技能标题
    public Text CardDescText;           // 技能描述
    public Text CardShortDescText;      //技能缩略描述

    #endregion

    #region 公有方法

    /// <summary>
    /// skillData must not be null, because SkillName is read from it directly.
    /// </summary>
    public void UpdateItem(SkillConfigData skillData)
    {
        CardTitleText.text = skillData.SkillName;
        CardShortDescText.text = string.Empty;
        CardDescText.text = string.Empty;
    }
    #endregion
}
