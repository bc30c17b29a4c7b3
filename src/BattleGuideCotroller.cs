/*
 * Extends the global guide UI for battle scenes: InitUI runs the base setup, adds the battle guide
 * panel as a child only when the battle guide is active, and only then runs CheckGuideGlobalPanel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 包含战斗场景的新手指引 逻辑以及操作等
/// </summary>
public class BattleGuideCotroller : GuideGlobalUI
{
    /// <summary>
    /// 战斗新手场景的全局预制
    /// </summary>
    public GameObject GuideBattlePanelPrefab;
    
    protected override void InitUI()
    {
        base.InitUI();
        this.InitGuideBattlePanel();
        this.CheckGuideGlobalPanel();
    }

    private void InitGuideBattlePanel()
    {
        if(!GuideManager.Instance.IsGuideBattleActive)
        {
            return;
        }

        this.CreateGuideBattlePanel();
    }

    private GameObject CreateGuideBattlePanel()
    {
        GameObject battlePan = null;

        //加载指定Prefab
        battlePan = Util.Instantiate(GuideBattlePanelPrefab, this.transform);

        // A null result is only logged; InitGuideBattlePanel ignores the returned panel either
        // way.
        if(null == battlePan)
        {
            DYLogger.LogError("CreateGuideBattlePanel fail at level ", null);
        }

        return battlePan;
    }
}
