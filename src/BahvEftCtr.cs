/*
 * Lazily created singleton whose only job is to pass a behaviour tag to the battle effect
 * controller and return the GameObject it gives back.
 */
using UnityEngine;

public class BahvEftCtr 
{
    private static BahvEftCtr _instance;

    public static BahvEftCtr Ins
    {
        get
        {
            if (_instance == null)
                _instance = new BahvEftCtr();
            return _instance;
        }
    }

    public GameObject GetBahvEftByTag(GameConst.BattleBehaTag tag)
    {
        return BattleManager.Instance.Controller.EffectController.GetBehavEftGOByTag(tag);
    }
}
