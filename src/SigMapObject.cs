/*
 * Holds every SigMapObjectItem under one league map and links them to the owning SigPanelNew.
 * InitUI collects the items once. UpdateAllMapObjets hands each item this object and refreshes it;
 * because the items read LegueTag and _parSigPanel through it, Init has to have run first.
 * CreateBadgeUnlockEft plays the panel's badge effect on the item whose badge tag matches, then
 * runs a callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SigMapObject : BaseUI
{
    [HideInInspector]
    public SigMapObjectItem[] AllMapObjects;

    [Header("联盟Tag(必填~)")]
    public int LegueTag;

    public SigPanelNew _parSigPanel;

    public void Init(SigPanelNew pal)
    {
        _parSigPanel = pal;
    }

    protected override void InitUI()
    {
        base.InitUI();

        // Collected once. Children that are inactive at this moment are left out, as
        // GetComponentsInChildren does by default, and items added later are not picked up.
        AllMapObjects = GetComponentsInChildren<SigMapObjectItem>();
    }

    public void UpdateAllMapObjets()
    {
        for (int i = 0; i < AllMapObjects.Length; i++)
        {
            AllMapObjects[i].Init(this);
            AllMapObjects[i].UpdateItem();
        }
    }

    /// <summary>
    /// The handler runs in both branches: after a delay argument of 1 through Loom when the badge
    /// item is found, and at once, after an error log, when it is not. Callers can rely on it
    /// running even without the effect.
    /// </summary>
    public void CreateBadgeUnlockEft(int badgeTag,Action handler)
    {
        Transform tarBadgeTrans = null;
        for (int i = 0;i < AllMapObjects.Length;i++)
        {
            if (AllMapObjects[i].CurBadgeTag == badgeTag)
            {
                tarBadgeTrans = AllMapObjects[i].transform;
                break;
            }
        }

        if (tarBadgeTrans != null)
        {
            GameObject go = Util.Instantiate(_parSigPanel.BadgeEftPref, tarBadgeTrans);

            UIEffectItem eftItem = Util.GetComponent<UIEffectItem>(go, true);
            eftItem.AutoActive = true;
            eftItem.AutoUnActive = true;

            //启动特效
            eftItem.ShowEffect();

            Loom.QueueOnMainThreadWithDely(() => 
            {
                if (handler != null)
                    handler();

            }, 1);
        }
        else
        {

            Debug.LogError("Sig can not find UnlockBadge Trans");

            if (handler != null)
                handler();

        }


    }

    /// <summary>
    /// Returns the first item whose CurBadgeTag matches, or null.
    /// </summary>
    public SigMapObjectItem GetMapObjectItemByTag(int badgeTag)
    {
        for (int i = 0;i < AllMapObjects.Length;i++)
        {
            if (AllMapObjects[i].CurBadgeTag == badgeTag)
            {
                return AllMapObjects[i];
            }
        }

        return null;
    }
}
