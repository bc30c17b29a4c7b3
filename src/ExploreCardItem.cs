/*
 * Shows a skill card's name and blanks both description texts on each bind.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExploreCardItem:BaseUI
{
    public Text CardTitleText;
    public Text CardDescText;
    public Text CardShortDescText;

    public void UpdateItem(SkillConfigData skillData)
    {
        CardTitleText.text = skillData.SkillName;
        CardShortDescText.text = string.Empty;
        CardDescText.text = string.Empty;
    }
}
