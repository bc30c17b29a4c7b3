/*
 * Pairs a PokeID with an integer count for each GameConst.BuffTag.
 */
using UnityEngine;
using System.Collections.Generic;
public class PrefBuffRecoInfo
{
    public int PokeID;
    public Dictionary<GameConst.BuffTag, int>  CountDic = new Dictionary<GameConst.BuffTag, int>(); 
}
