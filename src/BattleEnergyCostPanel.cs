/*
 * Draws a fixed row of energy slots and a "current/limit" label for the local player. InitUI
 * creates MaxEnergyCount items once through ItemManager and keeps them in a list. Every later
 * update only restyles those items and never adds or removes any. UpdateCostPanel reads the energy
 * values from BattleManager and derives three states for each slot. UpdateDragCostPanel previews
 * the same row with a card's cost taken off.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleEnergyCostPanel : BaseUI
{
    [HeaderAttribute("能量上限")]
    public int MaxEnergyCount = 10;

    public GameObject EnergyCostItemPrefab;

    public Transform EnergyContainer;

    public Text CurrentEnergyState;

    private List<BattleEnergyCostItem> _cachedEnergyCostItemList = new List<BattleEnergyCostItem>();

    private int prevBattleEnergy;

    protected override void InitUI()
    {
        base.InitUI();

        InitAllConstItems();
    }

    /// <summary>
    /// 创建固定数目的灰色节点
    /// 节点创建之后常驻场景
    /// </summary>
    private void InitAllConstItems()
    {
        for (int i = 0; i < MaxEnergyCount; i++)
        {
            var item = ItemManager.Instance.CreateEnergyCostItem(EnergyCostItemPrefab, EnergyContainer);

            _cachedEnergyCostItemList.Add(item);
        }
    }
    
    /// <summary>
    /// 更新公共能量
    /// </summary>
	public void UpdateCostPanel()
	{
		int curEnery = BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.Energy;
		int curCanUseLimit = BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.MaxEnergy;
		// The last slot index that gets the reset style is the limit plus 9 minus MaxResetEnergy.
		// For example, with MaxEnergy 4 and MaxResetEnergy 10 this gives 3, so no slot meets i >=
		// 4 and i <= 3.
		int curMaxResetEneryIndex = curCanUseLimit + 9 - BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.MaxResetEnergy;
		UpdateCostPanel(curEnery,curCanUseLimit,curMaxResetEneryIndex);
	}
	public void UpdateDragCostPanel(int cardCost)
	{
		int curEnery = BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.Energy - cardCost;
		// Clamping at zero means a cost larger than the current energy shows an empty row rather
		// than a negative label.
		if (curEnery <= 0) curEnery = 0;
		int curCanUseLimit = BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.MaxEnergy;
		int curMaxResetEneryIndex = curCanUseLimit + 9 - BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.MaxResetEnergy;
		UpdateCostPanel(curEnery,curCanUseLimit,curMaxResetEneryIndex);
	}
	public void UpdateCostPanel(int curEnery,int curCanUseLimit,int curMaxResetEneryIndex)
	{
		this.CurrentEnergyState.text = string.Format("{0}/{1}", curEnery, curCanUseLimit);
        
		// The loop covers MaxEnergyCount slots, the same count InitAllConstItems created, so the
		// list must already hold that many. Example: energy 2 and limit 5 make slots 0-1 isUsed
		// and slots 2-4 ready to use.
		for (int i = 0; i < this.MaxEnergyCount; i++)
        {
			bool isUsed = i < curEnery;
			bool shouldBeReadyToUse = i < curCanUseLimit && i >= curEnery;
			bool shouldBeResetUsed = i >= curCanUseLimit && i <= curMaxResetEneryIndex;
			this._cachedEnergyCostItemList [i].UpdateCostItem (shouldBeReadyToUse, isUsed, shouldBeResetUsed);
        }
	}
}
