/*
 * Turns this object to match the main camera's rotation once at Start, so it faces the camera the
 * way the camera was turned at that moment.
 */
using UnityEngine;

public class ExploreNameSampleCtrl : ImplMonoBehaviour
{
    Camera mainCamera;

    protected override void Start()
    {
        mainCamera = Camera.main;
        transform.rotation = mainCamera.transform.rotation;
    }
}
