/*
 * One energy cost slot: UpdateCostItem sets the unchecked, checked and reset markers together, and
 * the other two methods toggle the checked marker or the reminder effect alone.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BattleEnergyCostItem : BaseUI
{
    public int Index;
    public GameObject UnCheckPowerGO;
    public GameObject CheckPowerGO;
    public GameObject ResetPowerGO;
    public GameObject RemindEftGO;

    public void UpdateCostItem(bool uncheckSta, bool checkSta, bool unAvaSta)
    {
        UnCheckPowerGO.SetActive(uncheckSta);
        CheckPowerGO.SetActive(checkSta);
        ResetPowerGO.SetActive(unAvaSta);
    }

    public void SetCheckGOState(bool show)
    {
        CheckPowerGO.SetActive(show);
    }

    public void SetRemindEftState(bool show)
    {
        RemindEftGO.SetActive(show);
    }
}
