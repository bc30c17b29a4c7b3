/*
 * A Unity component that plays the after-UI expression steps of the current explore event.
 * DoEnqueueAfterUI walks AfterUIElement in array order and switches on each entry's ChooseOptions.
 * For an effect entry it shows the named effect on the current event trigger's transform and gives
 * the effect the entry's force-complete flag and timeline moment. ExpressDetailElement holds the
 * Inspector data for one step.
 */
using UnityEngine;

public class ExploreExpressionElement : ImplMonoBehaviour {
    /// <summary>
    /// Read from ExploreMapController on every access, so effects attach to whichever trigger is
    /// current when DoEnqueueAfterUI runs.
    /// </summary>
    private ExploreEventTrigger eventTrigger { get { return USingleton<ExploreMapController>.Instance.CurEventTrigger; } }

    [Header("UI前置效果")]
    public ExpressDetailElement[] BeforeUIElement;
    [Header("UI后置效果")]
    public ExpressDetailElement[] AfterUIElement;

    public void DoEnqueueAfterUI()
    {
        for (int i = 0; i < AfterUIElement.Length; i++)
        { 
            ExpressDetailElement elem = AfterUIElement[i];
            switch (elem.ChooseOptions)
            { 
                case ExploreExpressionOptions.kExpress_Effect:
                    //添加特效
                    ExploreEffectElement effectElem = USingleton<ExploreEffectController>.Instance.ShowEffectByName(elem.EventEffectName, eventTrigger.transform, true, true);
                    // The effect receives the timeline moment and force-complete flag, so its own
                    // timing decides when it plays.
                    effectElem.SetExpressionElement(elem.ForceToComplete, elem.TimerShaftTime);

                    break; 
                case ExploreExpressionOptions.kExpress_Anim:
                    //添加动画
                    if (!string.IsNullOrEmpty(elem.PlayerAnimNameChange))
                    {
                    }
                    
                    break;
                case ExploreExpressionOptions.kExpress_Audio:
                    if (elem.EventAudio != null)
                    { 
                    }
                    
                    break;
                default:
                    break;
            } 
        }
    }
}

/// <summary>
/// Serializable so the arrays can be edited in the Inspector; which fields matter depends on
/// ChooseOptions.
/// </summary>
[System.Serializable]
public class ExpressDetailElement
{
    [Header("时间轴时刻")]
    public float TimerShaftTime;
    [Header("表现元素")]
    public ExploreExpressionOptions ChooseOptions;

    [Header("特效元素表现")]
    public string EventEffectName;
    [Header("动画元素表现-玩家动画")]
    public string PlayerAnimNameChange;
    [Header("声音元素表现")]
    public DYAudioItem EventAudio;

    [Header("是否强制完成")]
    public bool ForceToComplete;
}
