/*
 * Empty intermediate reward type; all behaviour comes from BaseRewardItem.
 */
#region Using

using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

#endregion

public class GenerAwardBaseItem : BaseRewardItem
{
    
}
