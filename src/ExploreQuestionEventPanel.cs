/*
 * Question event popup. On show it reads question_info from args[0], converts its choice tags,
 * looks up the question text and answer options from ExploreMapConfig, and gives each answer item
 * one choice tag and one option text.
 */
using UnityEngine.UI;
using UnityEngine;
using SprotoType;

/// <summary>
/// 问答事件
/// </summary>
public class ExploreQuestionEventPanel : BasePopupPanel
{
    public Text QuestionTxt;
    public ExploreAnswerItem[] answerItems;

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if (show)
        {
            SprotoType.c2s.adventure_active_event.response.qustion_info e = args[0] as SprotoType.c2s.adventure_active_event.response.qustion_info;
            var choiceTags = Util.ConvertList(e.choice_tag, true);
            var questTag = (int)e.question_tag;
            var questData = ExploreMapConfig.Instance.GetMapQuestionConfigDataByTag(questTag, choiceTags);

            QuestionTxt.text = questData.QuestionName;
            // The loop runs over answerItems.Length, so choiceTags and AnswerOptions need at least
            // that many entries. Indexing past their end throws.
            for (var i = 0; i < answerItems.Length; i++)
            {
                answerItems[i].answerID = choiceTags[i];
                answerItems[i].answerOptionsTxt.text = questData.AnswerOptions[i];
            }
        }
    }
}
