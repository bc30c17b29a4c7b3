/*
 * Fills a player's name, hand-count and energy labels from a BattlePlayerInfo. For the opponent,
 * it also plays short effects when those numbers change. The last seen hand count and energy are
 * kept in two fields and compared on each UpdatePanel call. Effect prefabs come from the battle UI
 * root's EneCostPanelNew and are created under this panel's effect parents. Each one is destroyed
 * by a main-thread callback queued with a delay of 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BattlePlayerInfoPanel : BaseUI
{
    public Text TextPlayerName;
    public Text TextCardNum;
    public Text TextEnergyNum;
    public Image ImageHead;
    /// <summary>
    /// 当前回合特效标记根节点
    /// </summary>
    public GameObject CurRoundEftGO;

    public Transform EftCardCostPar;
    public Transform EftEneryPar;

    [HeaderAttribute("结束面板终点位置")]
    public Transform RoundEndPos;

    public void UpdatePanel(BattlePlayerInfo info)
    {
        bool isSelf = info.PlayerID == BattleManager.Instance.BattlePlayer;
        // The real name comes from the start info for the local player or in kMatchmakingNormal
        // mode. Otherwise the opponent is shown under LocalOpponentName.
        if(isSelf || BattleManager.Instance.CurBattleInfo.CurGameMode == GameConst.GameMode.kMatchmakingNormal /*竞技场就可以显示对方名字*/)
        {
            this.TextPlayerName.text = BattleManager.Instance.CurBattleInfo.GetStartAdInfo(isSelf).PlayerName;
        }
        else
        {
            this.TextPlayerName.text = BattleManager.Instance.LocalOpponentName;
        }
        this.TextCardNum.text = info.HandCardInfoList.Count.ToString();
        this.TextEnergyNum.text = info.Energy.ToString();

        if (!isSelf)
        {
            // Any change in hand count, up or down, plays the same card effect.
            if (oriCardNum != info.HandCardInfoList.Count)
            {
                CreateCardCostEft();
                oriCardNum = info.HandCardInfoList.Count;
            }
            if (oriEneryNum != info.Energy)
            {
                // Rising energy plays the gain effect and falling energy plays the cost effect.
                // For example, going from 3 to 5 plays the gain effect.
                if (oriEneryNum < info.Energy)
                {
                    CreateEneryEft(true);
                }
                else
                {
                    CreateEneryEft(false);
                }       
                oriEneryNum = info.Energy;
            }
        }
        // The stored values are refreshed for both players. Because the fields start at 0, an
        // opponent's first update with cards or energy plays the effects.
        oriCardNum = info.HandCardInfoList.Count;
        oriEneryNum = info.Energy;
    }

    /// <summary>
    /// 设置当前回合特效标记显示
    /// </summary>
    /// <param name="show"></param>
    public void SetCurRoundEftState(bool show)
    {

        // Panels with no marker object assigned skip the call.
        if((CurRoundEftGO != null))
            CurRoundEftGO.SetActive(show);
    }

	private int oriCardNum;
	private int oriEneryNum;

    public void CreateCardCostEft()
    {
		// Returns without spawning anything when no effect parent is assigned.
		if (this.EftCardCostPar == null) return;
        GameObject tempGO = Util.Instantiate(BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.EftCardCost, this.EftCardCostPar);
        // Each spawned copy is destroyed by its own queued callback.
        Loom.QueueOnMainThreadWithDely(() =>
        {
            GameObject.Destroy(tempGO);
        }, 1);
    }
    public void CreateEneryEft(bool isGet)
    {
        if (this.EftEneryPar == null) return;
        GameObject tarObj = isGet ? BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.EftCardGetEnery : BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.EftCardCostEnery;
        GameObject tempGO = Util.Instantiate(tarObj, this.EftEneryPar);
        Loom.QueueOnMainThreadWithDely(() =>
        {
            GameObject.Destroy(tempGO);
        }, 1);
    }
}
