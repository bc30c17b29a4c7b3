/*
 * Hides its object once its longest particle effect should have finished. Awake takes the largest
 * main duration among all child particle systems, inactive ones included, with 0.1 seconds as the
 * floor, and Start schedules SetActive(false) after that delay.
 */
using UnityEngine;

public class EffectAutoInVisble : ImplMonoBehaviour
{
    protected ParticleSystem[] _cachedParticles;

    /// <summary>
    /// 在大厅里面播放受击等特效,持续时间基本都是0.1f，防止出现找不到特效的时候
    /// </summary>
    private float _duration = 0.1f;

    protected override void Awake()
    {
        base.Awake();

        _cachedParticles = GetComponentsInChildren<ParticleSystem>(true);

        //đém dur
        foreach (ParticleSystem ef in _cachedParticles)
        {
            _duration = Mathf.Max(_duration, ef.main.duration);
        }


    }

    protected override void Start()
    {
        base.Start();

        DelayInvisble();

    }

    //to not-active
    private void DelayInvisble()
    {
        Loom.QueueOnMainThreadWithDely(() =>
        {
            gameObject.SetActive(false);
        }, _duration);
    }

}
