/*
 * A serializable pair of group and priority integers, editable in the inspector.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class EffectPriority
{
    public int Group;
    public int Priority;
}
