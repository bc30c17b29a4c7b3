/*
 * Empty base type shared by the chest and item-group display classes.
 */
using UnityEngine;

public class BaseChestShowInfo {
	public BaseChestShowInfo()
	{
	}
}
