/*
 * Shows one star-challenge mission. The target config for missionTag gives a format string that is
 * filled with progress and goal, and the star lights once progress reaches the goal.
 */
using HedgehogTeam.EasyTouch;
using SprotoType;
using static SprotoType.c2s;
using UnityEngine;
using UnityEngine.UI;

public class ExploreStarChallengeItem : BaseUI
{
    public GameObject UnCheckedGO;

    public GameObject CheckedGO;

    public Text DescriptionText;

    bool hasStar;

    public bool HasStar
    {
        get
        {
            return hasStar;
        }
        set
        {
            hasStar = value;

            UnCheckedGO.SetActive(!value);
            CheckedGO.SetActive(value);
        }
    }

    public void UpdateItem(AdventureMissionInfo info)
    {
        MapTargetConfigData configData = ExploreMapConfig.Instance.GetMapTargetConfigDataByTag(info.missionTag);

        string desStr = string.Format(configData.TargetDesc, info.missionProgress, info.missionGoal);
        DescriptionText.text = desStr;

        // Progress 3 of goal 5 leaves the star off; 5 of 5, or more, turns it on.
        HasStar = info.missionProgress >= info.missionGoal;
    }
}
