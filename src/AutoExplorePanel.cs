/*
 * Keeps this hint over the current explore player on screen. Each call maps the player's world
 * position through the main camera to screen space, then through the UI camera into canvas-local
 * space, and eases the panel toward a point Yoffset above it.
 */
using UnityEngine;

/// <summary>
/// 自动探险提示，跟随玩家位置显示
/// </summary>
public class AutoExplorePanel : BaseUI
{
    public Camera UICamera;

    public Canvas UICanvas;

    private Transform Character;

    public float Yoffset = 85f;

    /// <summary>
    /// 更新提示位置
    /// </summary>
    public void UpdateHintPos()
    {
        Character = USingleton<ExploreMapController>.Instance.CurPlayer.transform;
        Vector3 screenPos = Camera.main.WorldToScreenPoint(Character.transform.position);
        // The screen z is replaced with the canvas plane distance so that ScreenToWorldPoint lands
        // on the canvas plane and not at the player's depth from the main camera.
        screenPos = new Vector3(screenPos.x, screenPos.y, UICanvas.planeDistance);
        Vector3 worldPos = UICamera.ScreenToWorldPoint(screenPos);
        Vector3 localPos = UICanvas.transform.worldToLocalMatrix.MultiplyPoint(worldPos);
        // This moves only part of the way each call, at a rate of deltaTime * 5. At 60 fps that is
        // about 8% of the gap per frame, so the hint trails the player smoothly.
        transform.localPosition = Vector3.Lerp(transform.localPosition, localPos + Vector3.up * Yoffset, Time.deltaTime * 5f);
    }
}
