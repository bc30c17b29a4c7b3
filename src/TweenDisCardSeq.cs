/*
 * DOTweenSequence that adds an inspector-set Offset vector, labelled as the card's upward shift.
 */
using UnityEngine;
using DG.Tweening;

public class TweenDisCardSeq : DOTweenSequence
{
	[Header("卡牌上移Offset")]
	public Vector3 Offset;

}
