/*
 * Carries one stance value, set in the inspector.
 */
using UnityEngine;

public class ExploreSelectTeamElement :ImplMonoBehaviour
{
    /// <summary>
    /// 元素种类
    /// </summary>
    public ExploreSelectStance Stance;
}
