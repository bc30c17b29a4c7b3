/*
 * Shows visual effects through an effect container made in Init, either under the explore panel's
 * UI effect container or under a world-space parent. The convenience overloads all funnel into the
 * four-argument ShowUIEffect or ShowEffect. Those skip effect number 0, create the effect, decide
 * whether it blocks the animation queue and set its target transform. They then play it at once or
 * hand it to the animator controller's queue. The Vector3 overloads build a temporary anchor
 * object as the target and destroy it when the effect finishes. A dictionary keeps one saved
 * effect per number for later lookup and removal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ExploreEffectController : USingleton<ExploreEffectController>
{

    [Header("冒险特效Container预设")]
    public GameObject ExploreEffectContainerPrefab;
    [Header("生成世界级特效的父位置")]
    public Transform WorldEffectContainerTrans;

    /// <summary>
    /// Assigned only in Init; every show call dereferences it, so Init must run before any effect
    /// is shown.
    /// </summary>
    private ExploreEffectContainer effectContainer;

    /// <summary>
    /// Saved effects keyed by effect number; a number holds at most one entry.
    /// </summary>
    Dictionary<int, ExploreEffectElement> effectDic = new Dictionary<int, ExploreEffectElement>();

    /// <summary>
    /// Read from the explore map controller on every access, so UI effects go under whichever panel
    /// is current at call time.
    /// </summary>
    Transform UIEffectContainerTrans
    {
        get
        {
            return USingleton<ExploreMapController>.Instance.BasePanel.ExploreEffectTrans;
        }
    }

    ExplorePanel basePanel
    {
        get
        {
            return USingleton<ExploreMapController>.Instance.BasePanel;
        }
    }
    /// <summary>
    /// Holds the last effect that DestroyEffect removed from the dictionary.
    /// </summary>
    ExploreEffectElement selfEffect;
    public void Init()
    {
        // The container is instantiated under this controller's transform and then registered with
        // AssetManager.
        effectContainer = Util.Instantiate<ExploreEffectContainer>(ExploreEffectContainerPrefab, transform);
        AssetManager.Instance.InitContainer<ExploreEffectContainer>(effectContainer);
    }

    #region 画UI上相关的特效
    /// <summary>
    /// If no effect is created, for example for effect number 0, the anchor is destroyed at once
    /// and null is returned. Otherwise the anchor lives until the effect's finish event.
    /// </summary>
    public ExploreEffectElement ShowUIEffect(ExploreEffectName name,Vector3 pos,Action finishedAction =null)
    {
        GameObject newTrans = new GameObject();
        newTrans.transform.position = pos;
        newTrans.transform.rotation = Quaternion.identity;
        // Parenting happens after the position is set, and Unity's default SetParent keeps world
        // position, so the anchor stays at pos.
        newTrans.transform.SetParent(UIEffectContainerTrans);

        var targetPos = newTrans.transform;

        ExploreEffectElement result = ShowUIEffect(name,targetPos);
        if (result == null)
        {
            Destroy(newTrans);
            return null;
        }

        // On finish, the optional callback runs first and the anchor is destroyed afterwards.
        result.FinishEffectEvent.AddListener(delegate (EffectElement arg)
        {
            if (finishedAction!=null)
            {
                finishedAction();
            }

            Destroy(newTrans);
        });

        return result;
        
    }
    public ExploreEffectElement ShowUIEffect(ExploreEffectName effectName, Transform targetPos)
    {
        return ShowUIEffect((int)effectName, targetPos);
    }

    public ExploreEffectElement ShowUIEffect(int effectNumber, Transform targetPos)
    {
        return ShowUIEffect(effectNumber,targetPos, false);
    }
    public ExploreEffectElement ShowUIEffect(int effectNumber, Transform targetPos,bool enQueue)
    {
        return ShowUIEffect(effectNumber, targetPos, enQueue, false);
    }
    /// <summary>
    /// The number 0 check comes before CreateEffect, so no effect object is made for it.
    /// </summary>
    public ExploreEffectElement ShowUIEffect(int effectNumber, Transform targetPos, bool enQueue,bool blockAnim)
    {
        // Effect number 0 means no effect, and callers get null back.
        if (effectNumber == 0)
        {
            return null;
        }

        ExploreEffectElement newEffect = effectContainer.CreateEffect(effectNumber, UIEffectContainerTrans);

        // An effect that is looping, enqueued and blocking is logged as an error and then queued
        // without blocking.
        if (newEffect.IsLooping && enQueue && blockAnim)
        {
            DYLogger.LogError("ShowEffect Err! showing a loop effect, but set to enqueue and blockanim!, force to unable blockAnim, effectNumber = " + effectNumber);
            blockAnim = false;
        }

        if (blockAnim)
        {
            newEffect.SetBlockQueue(true);
        }
        else
        {
            newEffect.SetBlockQueue(false);
        }

        // The target is set before either branch, so both immediate play and the queued path use
        // it.
        newEffect.SetPreTargetPos(targetPos);

        if (enQueue)
        {
            // Queued effects are not played here; playing them is left to the animator controller.
            USingleton<ExploreAnimatorController>.Instance.ExpressEnQueue(newEffect, true);
        }
        else
        {
            newEffect.Play();
        }
        return newEffect;

    }
    #endregion

    #region 画3D场景里的特效
    /// <summary>
    /// Same anchor pattern as the UI version, but the anchor has no parent and no finish callback
    /// is accepted.
    /// </summary>
    public ExploreEffectElement ShowEffect(ExploreEffectName name, Vector3 pos)
    {
        GameObject newTrans = new GameObject();
        newTrans.transform.position = pos;
        newTrans.transform.rotation = Quaternion.identity;

        var targetPos = newTrans.transform;

        ExploreEffectElement result = ShowEffect(name, targetPos);
        if (result == null)
        {
            Destroy(newTrans);
            return null;
        }


        result.FinishEffectEvent.AddListener(delegate (EffectElement arg)
        {
            Destroy(newTrans);
        });

        return result;
    }
    public ExploreEffectElement ShowEffect(ExploreEffectName effectName, Transform targetPos)
    {
        return ShowEffect((int)effectName, targetPos);
    }

    public ExploreEffectElement ShowEffect(int effectNumber, Transform targetPos)
    {
        return ShowEffect(effectNumber, targetPos, false);
    }
    public ExploreEffectElement ShowEffect(int effectNumber, Transform targetPos, bool enQueue)
    {
        return ShowEffect(effectNumber, targetPos, enQueue, false);
    }

    /// <summary>
    /// The tag looked up by name goes through the same number 0 check in ShowEffect.
    /// </summary>
    public ExploreEffectElement ShowEffectByName(string effectName, Transform targetPos, bool enQueue, bool blockAnim) {
        int effectID=effectContainer.GetEffectTagByName( effectName);
        return ShowEffect(effectID, targetPos, enQueue, blockAnim);
    }



    public ExploreEffectElement ShowEffect(int effectNumber, Transform targetPos, bool enQueue, bool blockAnim)
    {
        if (effectNumber == 0)
        {
            return null;
        }
        // World effects are parented under the inspector-assigned WorldEffectContainerTrans rather
        // than the panel.
        ExploreEffectElement newEffect = effectContainer.CreateEffect(effectNumber, WorldEffectContainerTrans);
        if (newEffect.IsLooping && enQueue && blockAnim)
        {
            DYLogger.LogError("ShowEffect Err! showing a loop effect, but set to enqueue and blockanim!, force to unable blockAnim, effectNumber = " + effectNumber);
            blockAnim = false;
        }

        if (blockAnim)
        {
            newEffect.SetBlockQueue(true);
        }
        else
        {
            newEffect.SetBlockQueue(false);
        }

        newEffect.SetPreTargetPos(targetPos);

        if (enQueue)
        {
            USingleton<ExploreAnimatorController>.Instance.ExpressEnQueue(newEffect, true);
        }
        else
        {
            newEffect.Play();
        }
        return newEffect;
    }

    #endregion

    public void ShowAllPowerEffect()
    {
        basePanel.PowerItems.ForEach(delegate (ExplorePowerItem powerItem)
        {
            powerItem.ShowBuffEffect();
        });
    }
    /// <summary>
    /// Hiding also turns off each item's light effect, which ShowAllPowerEffect never turns on.
    /// </summary>
    public void HideAllPowerEffect()
    {
        basePanel.PowerItems.ForEach(delegate (ExplorePowerItem powerItem)
        {
            powerItem.HideBuffEffect();
            powerItem.HideLightEffect();
        });
    }
    public void SaveEffect(ExploreEffectName effectName,ExploreEffectElement effect)
    {
        SaveEffect((int)effectName,effect);
    }

    /// <summary>
    /// A second save for the same number is ignored, and the first effect stays stored.
    /// </summary>
    public void SaveEffect(int effectNum, ExploreEffectElement effect)
    {
        if (!effectDic.ContainsKey(effectNum))
        {
            effectDic.Add(effectNum,effect);
        }
    }

    public ExploreEffectElement GetUsualEffect(ExploreEffectName name)
    {
        return GetUsualEffect((int)name);
    }


    /// <summary>
    /// Returns null for a number that was never saved or has already been destroyed.
    /// </summary>
    public ExploreEffectElement GetUsualEffect(int effectNum)
    {
        if (effectDic.ContainsKey(effectNum))
        {
            return effectDic[effectNum];
        }
        return null;
    }

    public void DestroyEffect(ExploreEffectName effectName)
    {
        DestroyEffect((int)effectName);
    }

    /// <summary>
    /// Unknown numbers do nothing. A saved effect has its GameObject deactivated and its
    /// ExploreEffectElement passed to Destroy, and its entry is removed so the number can be saved
    /// again.
    /// </summary>
    public void DestroyEffect(int effectNum)
    {
        if (effectDic.ContainsKey(effectNum))
        {
            selfEffect = effectDic[effectNum];
            effectDic[effectNum].gameObject.SetActive(false);
            Destroy(effectDic[effectNum]);
            effectDic.Remove(effectNum);
        }
    }

   
}
