/*
 * Adds two events near the end of an EffectElement's Duraction. BeforeFinsihEvent fires when the
 * remaining time drops to BeforeFinsihEventTriggerTime, and UIFinishEvent fires within 0.05 s of
 * the end. Two flags keep each event to one firing per ShowEffect call, which re-arms them.
 */
using static Loom;
using UnityEngine;
using UnityEngine.Events;

public class UIEffectItem : EffectElement
{
    [Tooltip("结束特效播放前触发事件时间(倒数)")]
    public float BeforeFinsihEventTriggerTime;

    public EffectUnityEvent BeforeFinsihEvent = new EffectUnityEvent();
	public EffectUnityEvent UIFinishEvent = new EffectUnityEvent();
	private bool hasDispaserEevent = false;
	private bool hasDispaserUIFinishEvent = false;

	protected override void EffectUpdate()
    {
        CheckTriggerBeforeFinishEvent();
        base.EffectUpdate();
    }

    public override void ShowEffect()
    {
        base.ShowEffect();
        hasDispaserEevent = false;
		hasDispaserUIFinishEvent = false;
	}

    void CheckTriggerBeforeFinishEvent()
    {
        if (!_inited)
        {
            return;
        }

        if (!_isShowed)
        {
            return;
        }

        // Remaining time is Duraction minus ExistTime. For example, with Duraction 3 and a trigger
        // time of 0.5, the event fires once ExistTime reaches 2.5.
        if (!hasDispaserEevent && Duraction - ExistTime <= BeforeFinsihEventTriggerTime)
        {
            BeforeFinsihEvent.Invoke(this);
            hasDispaserEevent = true;
        }
		if (!hasDispaserUIFinishEvent && Duraction - ExistTime <= 0.05f)
		{
			UIFinishEvent.Invoke(this);
			hasDispaserUIFinishEvent = true;
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
