/*
 * A concrete UnityEvent type whose listeners receive one EffectElement argument.
 */
using UnityEngine;


public class EffectUnityEvent : UnityEngine.Events.UnityEvent<EffectElement>
{
}
