/*
 * One toggle row in the skill toggle group. UpdateItem puts SwitchToggle into TogGroup and resets
 * SkillID to 0. LabelName can only be set, and it writes the label text.
 */
using UnityEngine;
using UnityEngine.UI;


//技能开关组条目的编辑预制
public class SelectParaEditItem : BaseUI
{
    #region 成员变量 

    public Toggle SwitchToggle;             // 开关
    public Text ToggleLabelText;            // 开关的标签文本
    public ToggleGroup TogGroup;            // 开关组
    /// <summary>
    /// SelectParaEditPanel sets this when it binds rows to skill IDs, and its toggle listener reads
    /// it back.
    /// </summary>
    [HideInInspector]
    public int SkillID;                     // 技能ID

    #endregion 成员变量

    #region 公有方法

    public void UpdateItem()
    {
        SwitchToggle.group = TogGroup;
        SkillID = 0;
    }
    #endregion 公有方法

    #region set方法

    public string LabelName
    {
        set
        {
            ToggleLabelText.text = value;
        }
    }
    #endregion set方法
}
