/*
 * Swaps a death display from its active model to its static model.
 */
using UnityEngine;

public class DeathModleElement : ImplMonoBehaviour
{
    public GameObject StaticModule;
    public GameObject ActiveModule;

    public void SwitchToStatic()
    {
        ActiveModule.SetActive(false);
        StaticModule.SetActive(true);
    }
}
