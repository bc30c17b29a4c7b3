/*
 * Clicking the button sends this item's answerID through ExploreManager. The reply's bool is
 * handed to the map's current event trigger, if one is set, and then the question panel is closed.
 */
using HedgehogTeam.EasyTouch;
using SprotoType;
using static SprotoType.c2s;
using UnityEngine;
using UnityEngine.UI;
	
public class ExploreAnswerItem : BaseUI
{
	[HideInInspector]
	public int answerID;

	public Button answerBtn;
	public Text answerOptionsTxt;

    #region 事件

    protected override void InitEvent()
    {
        answerBtn.onClick.AddListener(() =>
        {
            ExploreManager.Instance.AdventureQuestionHandle(answerID, (value) =>
            {
                // With no current trigger the panel still closes.
                if (USingleton<ExploreMapController>.Instance.CurEventTrigger != null)
                {
                    USingleton<ExploreMapController>.Instance.CurEventTrigger.OnTriggerAnswerQuestion(value);
                }
                UIManager.Instance.ShowUI<ExploreQuestionEventPanel>(false);
            });
        });
    }

    #endregion

}
