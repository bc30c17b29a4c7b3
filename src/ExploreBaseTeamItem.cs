/*
 * Empty BaseUI subclass that ExploreCommonTeamItem derives from.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExploreBaseTeamItem : BaseUI
{

}
