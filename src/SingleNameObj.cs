/*
 * A league tab that stores its league tag and shows the localized name from league config. A click
 * forwards to the panel's OnLegueSlt. SetSltStat keeps the selected and unselected objects in
 * opposite states.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleNameObj : BaseUI
{
    public Text TextName;

    public Button BtnObj;

    public GameObject SltGO;

    public GameObject UnSltGO;

    public int LegueTag { get; private set; }


    protected override void InitEvent()
    {
        base.InitEvent();
        BtnObj.onClick.AddListener(()=> {
            SingModeManager.Ins.SingPanel.OnLegueSlt(this);
        });
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    public void UpdateItem(int legueTag)
    {
        LegueTag = legueTag;
        var legueInfo = SigMLegueConfig.Ins.GetSigLegueInfoByTag(LegueTag);
        TextName.text = GameMsgManager.GetMsg("solo_mission", legueInfo.LegueName);
    }

    public void SetSltStat(bool isSlt)
    {
        SltGO.SetActive(isSlt);
        UnSltGO.SetActive(!isSlt);
    }
}
