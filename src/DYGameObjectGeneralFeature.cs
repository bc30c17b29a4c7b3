/*
 * DelyDisActive deactivates this GameObject through Loom after a 0.010 delay.
 */
using UnityEngine;


public class DYGameObjectGeneralFeature : ImplMonoBehaviour
{
    public void DelyDisActive()
    {
        Loom.QueueOnMainThreadWithDely(() => { gameObject.SetActive(false); }, 0.010f);
    }
}
