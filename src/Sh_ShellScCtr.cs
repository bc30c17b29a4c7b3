/*
 * Controller for the shell scene. On init it registers itself as Sh_Mg.Ins.CurSheScCtr, draws the
 * currency labels and the map, and runs payment setup once per session. The four shop buttons open
 * the shared child panel with section numbers 1–4. The currency methods call UpdateCtr again after
 * every change, which rebuilds the map each time. It also hosts the toast and waiting-tip helpers
 * that other panels reach through the singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sh_ShellScCtr : BaseSceneController
{
    public Sh_ConfigData CurConfig;
    public Sh_IapConfigData CurIapConfig;

    [Header("地图 ！！！请保证地图按钮上面关卡ID的正确性！！！")]
    public Transform MapLayoutTrans;
    public GameObject[] MapObjects;

    [Space(10)]
    public Button BtnGold;

    [Space(10)]
    public Button BtnItem;

    [Space(10)]
    public Button BtnPoke;

    [Space(10)]
    public Button BtnMail;
    public Text TextGoldNum;
    public Text TextDiamondNum;

    [Space(10)]
    public Sh_ChildPanel CurChildPanel;

    // 弹窗（Dialog）
    public GameObject PopPanelGO;
    public Transform PopPanelLayout;


    // 支付等待弹窗
    public GameObject WaitingTipGO;


    protected override void InitController()
    {
        base.InitController();


        // Must come before UpdateCtr and any shop action, since GoldModify, DiamondModify and the
        // panels reach this controller through the singleton.
        Sh_Mg.Ins.CurSheScCtr = this;
        UpdateCtr();
        Sh_Mg.Ins.LoadingBG = true;
        // An exception from payment setup is only logged; the flag stays false, so the next shell
        // scene load tries again.
        try {
            if (!Sh_Mg.Ins.HasInitPayAviInfos)
            {
                Payment_ShellTest.InitShellTestAvilablePayment(CurIapConfig);
                Sh_Mg.Ins.HasInitPayAviInfos = true;
            }
        }
        catch (System.Exception e) 
        {
            Debug.LogException(e);
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        this.BtnGold.onClick.AddListener(
            delegate ()
            {
                CurChildPanel.Show(true, 1);
            }
        );

        this.BtnItem.onClick.AddListener(
            delegate ()
            {
                CurChildPanel.Show(true, 2);
            }
        );

        this.BtnPoke.onClick.AddListener(
            delegate ()
            {
                CurChildPanel.Show(true, 3);
            }
        );

        this.BtnMail.onClick.AddListener(delegate ()
        {
            CurChildPanel.Show(true, 4);
        });
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }
    /// <summary>
    /// update scene controller panel
    /// </summary>
    public void UpdateCtr()
    {
        TextGoldNum.text = Sh_Mg.Ins.GoldNum.ToString();
        TextDiamondNum.text = Sh_Mg.Ins.DiamondNum.ToString();

        //处理地图
        Util.ClearChild(MapLayoutTrans);
        // Old map children are removed first, so only one map instance sits under MapLayoutTrans.
        int curLvID = Sh_Mg.Ins.CurCanPlayLvID;
        // Picks the map prefab that contains the highest unlocked level; e.g. with level 7
        // unlocked and maps holding levels 1–5 and 6–10, the second map is chosen.
        GameObject curMapGO = GetTarLvMapGO(curLvID);
        // With no matching map, the currency labels are still updated, but no map is shown.
        if (curMapGO == null)
        {
            Debug.LogError("current mapObject is null ,ID为: " + curLvID.ToString());
            return;
        }
        // A new map instance is created on every call, including after each currency change.
        Sh_MapObject mapObject = UIManager.Instance.CreateUI<Sh_MapObject>(curMapGO, MapLayoutTrans);
        //更新UI
        mapObject.UpdateItems();
    }

    /// <summary>
    /// Returns the first prefab in array order holding a level item with that ID, so an ID placed
    /// on two maps resolves to the earlier one; inactive level items are not searched.
    /// </summary>
    GameObject GetTarLvMapGO(int lv)
    {
        for (int i = 0; i < MapObjects.Length; i++)
        {
            Sh_LvItem[] curItems = MapObjects[i].GetComponentsInChildren<Sh_LvItem>();
            for (int j = 0; j < curItems.Length; j++)
            {
                if (curItems[j].CurLvID == lv)
                {
                    return MapObjects[i];
                }
            }
        }
        return null;
    }

    public void ShowPopPabel(string diaStr)
    {
        // Each message gets its own panel instance, which destroys itself after its tween.
        Sh_PopPanel curPanel = UIManager.Instance.CreateUI<Sh_PopPanel>(PopPanelGO, PopPanelLayout, true);
        curPanel.UpdatePopPanel(diaStr);
    }

    public void ShowWaitingTipGO(bool show)
    {
        Debug.LogWarning("ShowWaiting Tip " + show);
        this.WaitingTipGO.SetActive(show);
    }
}
