/*
 * Holds inspector-configured animation curves, keyed by movement type, for unit moves.
 */
using System;
using UnityEngine;

public class PokeMoveActionCurve : ImplMonoBehaviour
{
    [Header("精灵移动曲线配置")]
    public CurItem[] Curs;
    [Serializable]
    public class CurItem
    {
        public PokeMoveCurTpye curveType;
        public AnimationCurve curve;
    }

    /// <summary>
    /// Scans in order and returns the first entry with a matching type, or null when nothing
    /// matches or Curs is empty.
    /// </summary>
    public CurItem GetCurItemByType(PokeMoveCurTpye type)
    {
        for (int i = 0; i < Curs.Length; i++)
        {
            if (Curs[i].curveType == type)
            {
                return Curs[i];
            }
        }
        return null;
    }

}
