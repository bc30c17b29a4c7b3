/*
 * Subclass of ExploreBaseTeamItem that adds no members.
 */
using UnityEngine;

public class ExploreCommonTeamItem : ExploreBaseTeamItem
{

}
