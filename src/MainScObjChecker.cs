/*
 * Turns main-screen objects on or off by the player's level, using inclusive level ranges set in
 * the inspector. The check runs on startup and whenever player info is updated.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;
using System;

public class MainScObjChecker : BaseUI
{
    [Serializable]
    public class LvObjectChecker
    {
        public int minLv;
        public int maxLv;
        public GameObject ActiveGO;
    }

    public List<LvObjectChecker> AllCheckers;

    protected override void InitUI()
    {
        base.InitUI();
        UpdateChecker();
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnUpdatePlayerInfo, OnUpdatePalyerInfo);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnUpdatePlayerInfo, OnUpdatePalyerInfo);
    }

    private void UpdateChecker()
    {
        int playerLv = InfoManager.Instance.CurPlayerInfo.GetPlayerLv();
        for (int i = 0; i < AllCheckers.Count; i++)
        {
            // Both ends of the range count: with minLv 5 and maxLv 10, levels 5 and 10 activate
            // the object and level 11 deactivates it. Entries without an object are skipped.
            bool active = AllCheckers[i].ActiveGO != null && AllCheckers[i].minLv <= playerLv && playerLv <= AllCheckers[i].maxLv;
            if (AllCheckers[i].ActiveGO != null)
            {
                AllCheckers[i].ActiveGO.SetActive(active);
            }
        }
    }

    /// <summary>
    /// 更新主界面的元素
    /// </summary>
    private object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        UpdateChecker();
        return null;
    }
}
