/*
 * Keeps this GameObject alive across scene loads, starting from Awake.
 */
using UnityEngine;

public class DYDontDestroyOnLoad : ImplMonoBehaviour
{
    protected override void Awake()
    {
        base.Awake();

        DontDestroyOnLoad(this.gameObject);
    }
}
