/*
 * End-of-battle result panel that shows the lose, win or PingGO view, selected by args[0] as 1, 2
 * or 3. Init must hand it the battle controller before Show(true, 2), because the win branch reads
 * the selected level's rewards and the config from that controller. A win adds the level's gold
 * and diamond rewards and advances the persisted unlocked level. The exit button returns to the
 * shell scene and clears the item counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sh_CompletePanel : BaseUI
{
    public GameObject WinGO;
    public GameObject LoseGO;
    public GameObject PingGO;
    public Button BtnExit;

    Sh_BattleCtr _curCtr;

    public void Init(Sh_BattleCtr Ctr)
    {
        _curCtr = Ctr;
    }

    public override void Show(bool show, params object[] args)
    {
        if (show)
        {
            int _panelIndex = (int)args[0];
            WinGO.SetActive(false);
            LoseGO.SetActive(false);
            PingGO.SetActive(false);
            switch (_panelIndex)
            {
                case 1:
                    LoseGO.SetActive(true);
                    break;
                case 2:
                    WinGO.SetActive(true);
                    // Rewards are added straight to the stored totals, not through GoldModify, so
                    // no shortage check or shell controller refresh happens here.
                    Sh_Mg.Ins.GoldNum += _curCtr.CurSltData.GoldGetNum;
                    Sh_Mg.Ins.DiamondNum += _curCtr.CurSltData.DiamondGetNum;
                    // Max stops replays from lowering progress: with level 5 unlocked, winning
                    // level 3 gives max(5,4)=5, while winning level 5 gives 6.
                    Sh_Mg.Ins.CurCanPlayLvID = Mathf.Max(Sh_Mg.Ins.CurCanPlayLvID, _curCtr.CurSltData.LvID + 1);
                    // Clamps to the highest LvID in the config, so winning the last level leaves
                    // that level unlocked instead of pointing past the end.
                    if (Sh_Mg.Ins.CurCanPlayLvID >= _curCtr.CurConfig.GetMaxLvID())
                    {
                        Sh_Mg.Ins.CurCanPlayLvID = _curCtr.CurConfig.GetMaxLvID();
                    }
                    break;
                case 3:
                    PingGO.SetActive(true);
                    break;
                default:
                    break;
            }

        }
        base.Show(show, args);
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        this.BtnExit.onClick.AddListener(delegate ()
        {
            SceneManager.Instance.LoadSceneAsync("ShellScene");
            // Item counters are zeroed on every exit, whatever the result.
            Sh_Mg.Ins.ResetItem();
        });
    }
}
