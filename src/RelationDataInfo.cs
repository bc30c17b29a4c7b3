/*
 * Declares a class whose only member is an empty parameterless constructor.
 */
using SprotoType;
using UnityEngine;

public class RelationDataInfo
{
	public RelationDataInfo()
	{ 
	}
}
