/*
 * Level button on a map. A click stores CurLvID as the selected level and loads the battle scene,
 * but only if the shell config has data for that ID. UpdateItem disables and greys the button when
 * CurLvID is above the stored unlocked level; e.g. with level 3 unlocked, items 1–3 are clickable
 * and 4 onward are grey.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sh_LvItem : BaseUI
{
    public Button BtnItem;
    /// <summary>
    /// Set per button in the scene; GetTarLvMapGO in the shell controller also reads it to find
    /// which map prefab holds a level.
    /// </summary>
    public int CurLvID = 1;

    protected override void InitEvent()
    {
        base.InitEvent();
        this.BtnItem.onClick.AddListener(
            delegate ()
            {
                //只有有当前lvID对应数据时 可以进入
                if (Sh_Mg.Ins.CurSheScCtr.CurConfig.GetDataByLvID(CurLvID) != null)
                {
                    // Stored on the static singleton before the scene load, so the value survives
                    // the scene change.
                    Sh_Mg.Ins.CurSltLvID = CurLvID;
                    SceneManager.Instance.LoadSceneAsync("ShellBattleScene");
                }
                else
                {
                    Debug.LogError("can not find the config data!!!");
                }
            }
        );
    }

    public void UpdateItem()
    {
        this.BtnItem.interactable = CurLvID <= Sh_Mg.Ins.CurCanPlayLvID;
        Util.SetUIWidgetGrey(this.gameObject, CurLvID > Sh_Mg.Ins.CurCanPlayLvID, true, false);
    }
}
