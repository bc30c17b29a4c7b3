/*
 * Popup that shows a description string passed as the first Show argument, or an empty text when
 * no argument is given.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 探险战利品Panel
/// </summary>
public class ExploreExtraRewardPanel : BasePopupPanel
{
    public Text DescriptionText;

    public override void Show(bool show, params object[] args)
    {
        base.Show(show);
        if (show)
        {
            string description = string.Empty;
            if (args.Length > 0)
            {
                // The first argument must be a string, or the cast throws.
                description = (string)args[0];
            }
            DescriptionText.text = description;
        }
    }
}
