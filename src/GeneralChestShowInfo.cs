/*
 * Display data for a chest's contents: the icon name, the copper range and the card count, with a
 * minimum count for blue, purple and gold cards.
 */
using UnityEngine;

public class GeneralChestShowInfo : BaseChestShowInfo {
	public int copperMinNum;
	public int copperMaxNum;
	public int cardNum;
	public int leastBlueCardNum;
	public int leastPurCardNum;
	public int leastGoldCardNum;
	public string chestIconName;

	/// <summary>
	/// Copies the arguments one to one; the parameterless constructor leaves every field at its
	/// default.
	/// </summary>
	public GeneralChestShowInfo(string iconName, int copperMin, int copperMax, int card, int leastBlue,int leastPur, int leastGold)
	{
		this.chestIconName = iconName;
		this.copperMinNum = copperMin;
		this.copperMaxNum = copperMax;
		this.cardNum = card;
		this.leastBlueCardNum = leastBlue;
		this.leastPurCardNum = leastPur;
		this.leastGoldCardNum = leastGold;
	}
	public GeneralChestShowInfo()
	{
	}
}
