/*
 * Drives the loading screen's progress bar from two sources. One is a fake progress that creeps up
 * in random steps until it reaches FadeSliderProgressValueMax; the other is real progress reported
 * through ResourceManager each time a bundle finishes loading. Both feed SetSliderProgress, which
 * only moves the bar forward and tweens it with DOTween. SetAllLoadBundleNum must be given the
 * bundle count before bundle loads are counted. The scene-load-finished event jumps the bar to
 * 100% and disables the child AudioListener.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LoadingSceneController : BaseSceneController
{

    public Slider SliderLoading;
    public Text TextloadProcess;
    public GameObject NormalBGGo;
    public GameObject ShBGGO;

    [Tooltip("假进度最大值")]
    [Range(0, 1)]
    public float FadeSliderProgressValueMax = 0.8f;

    [Tooltip("假进度步进时间间隔")]
    public float FadeSliderProgressUpdateGap = 0.5f;

    [Tooltip("假进度步进值")]
    [Range(0, 1)]
    public float FadeSliderProgreesUpdateValue = 0.2f;

    /// <summary>
    /// Countdown in seconds until the next fake step; it starts at 0, so the first Update steps
    /// immediately.
    /// </summary>
    private float _cachedUpdateFadeSliderProgressTime;
    /// <summary>
    /// Highest progress requested so far, from 0 to 1; the bar is never sent below it.
    /// </summary>
    private float _sliderTargetProgress;

    float _tweenSliderDuration = 1;

    /// <summary>
    /// 总共加载的bundle数目
    /// </summary>
    int _allLoadBundle;
    /// <summary>
    /// 已经加载bundle数目
    /// </summary>
    int _bundleLoaded;
    AudioListener _cachedAudioListener;

    /// <summary>
    /// Exactly one of the two backgrounds is active, chosen by Sh_Mg.Ins.LoadingBG. The bundle
    /// delegate registered here is removed in OnDestroy. Exceptions while reading the tween
    /// duration or the AudioListener are swallowed, which leaves the duration at 1 second.
    /// </summary>
    protected override void InitController()
    {
        NormalBGGo.SetActive(!Sh_Mg.Ins.LoadingBG);
        ShBGGO.SetActive(Sh_Mg.Ins.LoadingBG);
        ResetSlider();
        ResourceManager.Instance.AddOnOneAssetsLoadDelegate(OnOneBundleLoad);
        base.InitController();
        try
        {
            _tweenSliderDuration = UIManager.Instance.GlobalCanvas.TweenSliderDuration;
            _cachedAudioListener = GetComponentInChildren<AudioListener>();
        }
        catch (System.Exception)
        {
            
        }
        
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        EventDispatcher.Instance.RegistEvent(EventEnum.OnFinishSceneLoad, OnFinishLoadScene);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(EventEnum.OnFinishSceneLoad, OnFinishLoadScene);
    }

    public void SetAllLoadBundleNum(int allLoadBundle)
    {
        _allLoadBundle = allLoadBundle;
    }

    protected override void OnDestroy()
    {
        SliderLoading.value = 1;
        ResourceManager.Instance.RemoveOnOneAssetsLoadDelegate(OnOneBundleLoad);
        base.OnDestroy();
    }

    private void Update()
    {
        UpdateFadeSliderProgress();
    }

    void ResetSlider()
    {
        SliderLoading.value = 0;
        _sliderTargetProgress = 0;
        _cachedUpdateFadeSliderProgressTime = 0;
        TextloadProcess.text = string.Empty;
    }

    /// <summary>
    /// Values above 1 are clamped and values below the current target are ignored, so the bar never
    /// moves backwards. The text shows the truncated percentage, so 0.456 shows "45%".
    /// </summary>
    void SetSliderProgress(float value)
    {
        if(value > 1)
        {
            value = 1;
        }
        if (value < _sliderTargetProgress)
            return;

        SliderLoading.DOValue(value, _tweenSliderDuration);
        _sliderTargetProgress = value;
        TextloadProcess.text = (int)(value * 100) + "%";
    }

    /// <summary>
    /// With the defaults, the target grows every 0.5 s by a random amount between 0 and 0.2, capped
    /// at 0.8. Once real progress pushes the target past 0.8, fake steps stop.
    /// </summary>
    void UpdateFadeSliderProgress()
    {
        if (_sliderTargetProgress > FadeSliderProgressValueMax)
            return;

        _cachedUpdateFadeSliderProgressTime -= Time.deltaTime;
        if (_cachedUpdateFadeSliderProgressTime > 0)
            return;
        float targetValue = Mathf.Min(_sliderTargetProgress + Random.Range(0, FadeSliderProgreesUpdateValue), FadeSliderProgressValueMax);
        SetSliderProgress(targetValue);
        _cachedUpdateFadeSliderProgressTime = FadeSliderProgressUpdateGap;
    }

    void SetAudioListenerEnable(bool value)
    {
        if (null != _cachedAudioListener)
        {
            _cachedAudioListener.enabled = value;
        }
    }

    #region 事件

    public void OnOneBundleLoad(AssetBundleData data)
    {
        // Counts loads only when the total is known. For example, 3 of 4 bundles gives 0.75, and
        // loads beyond the total clamp at 1.
        if(_allLoadBundle > 0)
        {
            _bundleLoaded++;
            float progress = (float)_bundleLoaded / _allLoadBundle;
            if (progress > 1)
            {
                progress = 1;
            }
            SetSliderProgress(progress);
        }
    }


    object OnFinishLoadScene(string eventName, params object[] args)
    {
        SetSliderProgress(1);
        SetAudioListenerEnable(false);
        return null;
    }
    #endregion
}
