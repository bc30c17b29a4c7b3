/*
 * Turns the outline on or off for every renderer under this object, choosing its colour by side.
 * Renderers are gathered in Start, so setter calls made before Start only store their flags, which
 * Start then applies. When enabled, the shader's maximumLOD is set to 200, the width to
 * OutlineWeight, and the colour to the self or target colour. When disabled, maximumLOD goes to
 * 100 and the width to 0.
 */
using UnityEngine;

/// <summary>
/// 战斗口袋描边材质切换
/// </summary>
public class BattlePokeMaterialSwitcher : MonoBehaviour
{
    public Color OutlineColorTarget = Color.red;
    public Color OutlineColorSelf = Color.blue;
    public float OutlineWeight = 0.005f;
    bool _outlineEnable;
    bool _selfOutline;
    Renderer [] _cacheRender;

    public void SetOutlineEnable(bool outlineEnable)
    {
        _outlineEnable = outlineEnable;
        UpdateMeterialRanderInfo();
    }

    public void SetIsSelf(bool isSelf)
    {
        _selfOutline = isSelf;
        UpdateMeterialRanderInfo();
    }

    private void Start()
    {
        // Only renderers present at Start are cached; renderers added later are not updated.
        _cacheRender = gameObject.GetComponentsInChildren<Renderer>();
        UpdateMeterialRanderInfo();
    }

    public void UpdateMeterialRanderInfo()
    {
        if (_cacheRender == null)
        {
            return;
        }

        foreach(Renderer render in _cacheRender)
        {
            if (_outlineEnable)
            {
                // Reading Renderer.material gives each renderer its own material instance, so
                // these changes do not touch the shared material asset.
                render.material.shader.maximumLOD = 200;
                render.material.SetFloat("_OutlineWidth", OutlineWeight);
                if (_selfOutline)
                {
                    render.material.SetColor("_OutlineColor", OutlineColorSelf);
                }
                else
                {
                    render.material.SetColor("_OutlineColor", OutlineColorTarget);
                }
            }
            else
            {
                // Dropping maximumLOD to 100 and the width to 0 turns the outline off.
                render.material.shader.maximumLOD = 100;
                render.material.SetFloat("_OutlineWidth", 0f);
            }
          }
    }
}
