/*
 * Empty BaseUI subclass that serves as the component type for history card entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleHistoryCardItem : BaseUI
{

}
