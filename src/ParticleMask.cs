/*
 * Clips child particle systems to this mask's rectangle by writing its world-space bounds into
 * each child renderer material's _MinX, _MinY, _MaxX and _MaxY values. ApplyMask reruns on start,
 * on rect resize and when children change.
 */
using UnityEngine;

public class ParticleMask : UnityEngine.UI.Mask
{
    protected override void Start()
    {
        base.Start();
        ApplyMask();
    }

    [ContextMenu("ApplyMask")]
    void ApplyMask()
    {
        float minX;
        float minY;
        float maxX;
        float maxY;

        Vector3[] v = new Vector3[4];
        var rt = transform as RectTransform;
        rt.GetWorldCorners(v);

        // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so v[0] gives the
        // minimum and v[2] the maximum.
        minX = v[0].x;
        minY = v[0].y;
        maxX = v[2].x;
        maxY = v[2].y;

        ParticleSystem[] pl = this.transform.GetComponentsInChildren<ParticleSystem>();
        for(int i = pl.Length - 1;i >= 0;i--)
        {
            Renderer r = pl[i].GetComponent<Renderer>();
            r.material.SetFloat("_MinX", minX);
            r.material.SetFloat("_MinY", minY);
            r.material.SetFloat("_MaxX", maxX);
            r.material.SetFloat("_MaxY", maxY);
        }
    }

    protected override void OnRectTransformDimensionsChange()
    {
        base.OnRectTransformDimensionsChange();
        ApplyMask();
    }

    void OnTransformChildrenChanged()
    {
        ApplyMask();
    }
}
