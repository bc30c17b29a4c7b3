/*
 * Scales a particle effect through its transform, uniformly by Scale or per axis by VecScale as
 * IsSync chooses. It runs in edit mode, so inspector edits apply at once through OnValidate.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticleScaler : ImplMonoBehaviour
{
    public bool IsSync = true;

    public float Scale = 1f;
    public Vector3 VecScale = Vector3.one;

    void OnValidate() 
    {
        SyncScale();
    }

    void SyncScale()
    {
        if(IsSync)
        {
            SetScale(Scale);
        }
        else
        {
            SetScale(VecScale);
        }
    }

    public void SetScale(float value)
    {
        SetScalingMode();
        this.transform.localScale = Vector3.one * value;
        this.Scale = value;
    }

    public void SetScale(Vector3 vec)
    {
        SetScalingMode();
        this.transform.localScale = vec;
        this.VecScale = vec;
    }

    void SetScalingMode()
    {
        var pl = this.GetComponentsInChildren<ParticleSystem>(true);
        if(pl != null && pl.Length > 0)
        {
            for(int i = pl.Length - 1;i >= 0;i--)
            {
                var main = pl[i].main;
                // Hierarchy mode makes every child system, inactive ones included, follow the
                // transform scale assigned right after this call.
                main.scalingMode = ParticleSystemScalingMode.Hierarchy;
            }
        }
    }
}
