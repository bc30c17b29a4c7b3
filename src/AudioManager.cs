/*
 * Plays background music and sound effects through AudioSource components created under one
 * persistent root object. The on/off switches, volume ratios and DSP buffer size are kept in
 * PlayerPrefs. Init must run before any play method, since it creates the root, the shared
 * one-shot source and the two music sources. Music alternates between those two sources so one can
 * fade out while the other fades in. Looping effects come from a reusable pool where a source with
 * no clip counts as free, and clip-keyed sources serve repeated cached sounds.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : Manager, IReleasable
{
    /// <summary>
    /// Each value is written directly into AudioConfiguration.dspBufferSize. GetDSPSize casts the
    /// stored int back, so a saved size other than these three gives an unnamed enum value.
    /// </summary>
    public enum DSPBufferSize
    {
        kDSPSizeHigh = 256,
        kDSPSizeMedium = 512,
        kDSPSizeLow = 1024,
    }

    private static AudioManager _instance;

    public float BGMFadeOutTime = 0.7f;
    public float BGMFadeInTime;
    public float DefaultVolume = 1.0f;
    public bool EnableBGMSwitch = true;

    /// <summary>
    /// Pool of looping-effect sources filled by CreateAudioSource. An entry is reused once its clip
    /// is cleared and is dropped when its object has been destroyed.
    /// </summary>
    private List<AudioSource> _cachedAudioSource = new List<AudioSource>(2);
    /// <summary>
    /// One dedicated source per clip, keyed by the clip's instance ID. Entries are added here and
    /// never removed.
    /// </summary>
    private Dictionary<int, AudioSource> _cachedHandleAudioSource = new Dictionary<int, AudioSource>();
    private AudioSource _cachedOneShotAudioSource;
    /// <summary>
    /// This is the music source in use, and _backupBGMAudioSource is the other one; SwitchBGM swaps
    /// the two to cross-fade.
    /// </summary>
    private AudioSource _cachedBGMAudioSource;
    private AudioSource _backupBGMAudioSource;
    /// <summary>
    /// 保存背景音乐原本音量值
    /// </summary>
    private float _originBGMVolume = 1.0f;
    private Transform AudioRoot;

    private string _currentBGMName;
    private DYAudioItem _currentBGMAudioItem;
    public DYAudioItem CurBGMAudioItem { get { return _currentBGMAudioItem; } }
    /// <summary>
    /// 缓冲区大小
    /// </summary>
    private int _audioBufferSize = 256;

    private float _soundVolumeRatio = 1;
    private float _bgmVolumeRatio = 1;

    public float SoundVolumeRation
    {
        get
        {
            return _soundVolumeRatio;
        }
    }

    public float BGMVolumerRation
    {
        get
        {
            return _bgmVolumeRatio;
        }
    }

    private bool _closeSound;
    private bool _closeBGM;
    public static AudioManager Instance
    {
        get
        {
            return _instance ?? (_instance = new AudioManager());
        }
    }

    private AudioManager()
    {

    }

    /// <summary>
    /// Target music volume. Example: item volume 0.8, DefaultVolume 1.0 and ratio 0.5 give 0.4.
    /// </summary>
    private float _currentBGMVolume
    {
        get
        {
            return _originBGMVolume * DefaultVolume * _bgmVolumeRatio;
        }
    }

    /// <summary>
    /// The saved buffer size is applied before any source exists, and 1024 is used when none is
    /// saved. Both music sources loop; the one-shot source does not.
    /// </summary>
    public override IManager Init()
    {
        _closeSound = PlayerPrefs.GetInt("close_sound", 0) == 1;
        _closeBGM = PlayerPrefs.GetInt("close_bgm", 0) == 1;


        _soundVolumeRatio = PlayerPrefs.GetFloat("sound_volume_ratio", 1.0f);
        _bgmVolumeRatio = PlayerPrefs.GetFloat("bgm_volume_ration", 1.0f);

        _audioBufferSize = PlayerPrefs.GetInt("audio_bsp_size", 1024);
        AudioConfiguration config = AudioSettings.GetConfiguration();
        config.dspBufferSize = _audioBufferSize;
        AudioSettings.Reset(config);

        AudioRoot = new GameObject("#AudioRoot").transform;
        GameObject.DontDestroyOnLoad(AudioRoot);
        _cachedOneShotAudioSource = CreateNewAudioSource(false, DefaultVolume);
        _cachedBGMAudioSource = CreateNewAudioSource(true, DefaultVolume);
        _backupBGMAudioSource = CreateNewAudioSource(true, DefaultVolume);
        return base.Init();
    }

    protected override void InitEvent()
    {
        SceneManager.Instance.AddLoadSceneDelegate(OnLoadSceneHandle);
    }
    /// <summary>
    /// 音效是否关闭
    /// </summary>
    /// <returns></returns>
    public bool IsSoundClosed()
    {
        return _closeSound;
    }

    /// <summary>
    /// 背景音乐是否关闭
    /// </summary>
    /// <returns></returns>
    public bool IsBGMClose()
    {
        return _closeBGM;
    }

    public void CloseSound()
    {
        _closeSound = true;
        PlayerPrefs.SetInt("close_sound", 1);
        PlayerPrefs.Save();
    }

    public void OpenSound()
    {
        _closeSound = false;
        PlayerPrefs.SetInt("close_sound", 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Starts the current music source and fades it from its present volume up to the target over
    /// BGMFadeInTime.
    /// </summary>
    public void OpenBGM()
    {
        _closeBGM = false;
        _cachedBGMAudioSource.Play();
        _cachedBGMAudioSource.DOFade(_currentBGMVolume, BGMFadeInTime);
        PlayerPrefs.SetInt("close_bgm", 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Music is stopped before the audio configuration is reset and started again afterwards unless
    /// it is switched off. Effects playing at that moment are not restarted.
    /// </summary>
    public void SetDSPSize(DSPBufferSize bufferSize)
    {
        if ((int)bufferSize == _audioBufferSize)
        {
            return;
        }

        _cachedBGMAudioSource.Stop();
        _audioBufferSize = (int)bufferSize;

        AudioConfiguration config = AudioSettings.GetConfiguration();
        config.dspBufferSize = _audioBufferSize;
        AudioSettings.Reset(config);

        PlayerPrefs.SetInt("audio_bsp_size", _audioBufferSize);
        PlayerPrefs.Save();

        if (!_closeBGM)
        {
            _cachedBGMAudioSource.Play();
        }

    }

    public DSPBufferSize GetDSPSize()
    {
        return (DSPBufferSize)_audioBufferSize;
    }

    /// <summary>
    /// Only stores the ratio. Sounds already playing keep their volume, and later plays read the
    /// new value.
    /// </summary>
    public void SetSoundVolume(float value)
    {
        value = Mathf.Clamp(value, 0, 1);
        PlayerPrefs.SetFloat("sound_volume_ratio", value);
        _soundVolumeRatio = value;
    }

    /// <summary>
    /// Unlike the sound ratio, this is pushed to the current music source at once.
    /// </summary>
    public void SetBGMVolume(float value)
    {
        value = Mathf.Clamp(value, 0, 1);

        PlayerPrefs.SetFloat("bgm_volume_ration", value);
        _bgmVolumeRatio = value;

        // 立即生效
        if (null != _cachedBGMAudioSource)
        {
            _cachedBGMAudioSource.volume = _currentBGMVolume;
        }
    }

    /// <summary>
    /// Fades to silence, then pauses the source, so OpenBGM can start it again.
    /// </summary>
    public void CloseBGM()
    {
        _closeBGM = true;
        _cachedBGMAudioSource.DOFade(0, BGMFadeOutTime).OnComplete(() =>
        {
            _cachedBGMAudioSource.Pause();
        });
        PlayerPrefs.SetInt("close_bgm", 1);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// There are four outcomes. A name equal to the current one is ignored. A new name with fade
    /// on, or no music yet, cross-fades between the two sources. A new name with fade off swaps the
    /// clip on the current source at full target volume. A null item stops music. Apart from the
    /// early returns, CurBGMAudioItem is updated in every case.
    /// </summary>
    public void SwitchBGM(DYAudioItem audioItem, bool fade = true)
    {
        if (!EnableBGMSwitch)
        {
            return;
        }

        if (audioItem != null)
        {
            // 切换相同音乐
            if (_currentBGMName != null && audioItem.name == _currentBGMName)
            {
                return;
            }

            // 切换不同音乐
            if (_currentBGMName == null || (audioItem.name != _currentBGMName && fade))
            {
                // After the swap, the old music is on the backup source and fades out, while the
                // newly current source starts silent and fades up. The tween callbacks read the
                // fields when they run, not the source their tween started on.
                AudioSource tmp = _cachedBGMAudioSource;
                _cachedBGMAudioSource = _backupBGMAudioSource;
                _backupBGMAudioSource = tmp;

                // DOComplete finishes any tween still running on that source, firing its
                // callbacks, before a new fade begins. The new source's volume is set to 0 only
                // after this call, so a callback fired here can't leave it audible.
                _backupBGMAudioSource.DOComplete();
                _backupBGMAudioSource.DOFade(0, BGMFadeOutTime).OnComplete(() =>
                {
                    _backupBGMAudioSource.volume = 0;
                    _backupBGMAudioSource.Stop();
                });

                _cachedBGMAudioSource.Stop();
                _cachedBGMAudioSource.volume = 0;

                _currentBGMName = audioItem.name;
                _cachedBGMAudioSource.clip = audioItem.TargetClip;

                Debug.LogWarning("BGM close: " + _closeBGM);
                if (!_closeBGM)
                {
                    Debug.LogWarning("Play BGM: " + _currentBGMName + " " + _currentBGMVolume);
                    _cachedBGMAudioSource.Play();

                    // The item's volume is stored before DOFade reads _currentBGMVolume, so the
                    // fade target includes it.
                    _originBGMVolume = audioItem.Volume;

                    _cachedBGMAudioSource.DOComplete();
                    _cachedBGMAudioSource.DOFade(_currentBGMVolume, BGMFadeInTime).OnComplete(() =>
                        {
                            _cachedBGMAudioSource.volume = _currentBGMVolume;
                        });
                }
            }
            else
            {
                Debug.LogWarning("BGM Stop");
                _cachedBGMAudioSource.Stop();

                _currentBGMName = audioItem.name;
                _cachedBGMAudioSource.clip = audioItem.TargetClip;

                _originBGMVolume = audioItem.Volume;
                _cachedBGMAudioSource.volume = _currentBGMVolume;

                if (!_closeBGM)
                {
                    _cachedBGMAudioSource.Play();
                }
            }
        }
        else
        {
            Debug.LogWarning("BGM item null");
            _cachedBGMAudioSource.Stop();
            _currentBGMName = null;
        }

        _currentBGMAudioItem = audioItem;
    }

    public void PlayCacheAudio(DYAudioItem audioItem)
    {
        PlayCacheAudio(audioItem.TargetClip, audioItem.Volume);
    }

    /// <summary>
    /// Restarts the clip's own source even while it is playing, so rapid calls cut the previous
    /// play short. The source is created even while sound is switched off.
    /// </summary>
    public void PlayCacheAudio(AudioClip clip, float volume)
    {
        int clipId = clip.GetInstanceID();

        if (!_cachedHandleAudioSource.ContainsKey(clipId))
        {
            AudioSource audioSrc = CreateNewAudioSource(false, DefaultVolume);
            audioSrc.clip = clip;
            _cachedHandleAudioSource.Add(clipId, audioSrc);
        }

        if (!_closeSound)
        {
            _cachedHandleAudioSource[clipId].volume = volume * DefaultVolume * _soundVolumeRatio;
            _cachedHandleAudioSource[clipId].Play();
        }
    }

    public void PlayBlockingCacheAudio(DYAudioItem audioItem)
    {
        PlayBlockingCacheAudio(audioItem.TargetClip, audioItem.Volume);
    }

    /// <summary>
    /// Works like PlayCacheAudio, except a call is ignored while that clip's source is still
    /// playing, so the sound never overlaps or restarts.
    /// </summary>
    public void PlayBlockingCacheAudio(AudioClip clip, float volume)
    {
        int clipId = clip.GetInstanceID();

        if (!_cachedHandleAudioSource.ContainsKey(clipId))
        {
            AudioSource audioSrc = CreateNewAudioSource(false, DefaultVolume);
            audioSrc.clip = clip;
            _cachedHandleAudioSource.Add(clipId, audioSrc);
        }

        if (!_closeSound && !_cachedHandleAudioSource[clipId].isPlaying)
        {
            _cachedHandleAudioSource[clipId].volume = volume * DefaultVolume * _soundVolumeRatio;
            _cachedHandleAudioSource[clipId].Play();
        }
    }

    /// <summary>
    /// Any non-zero StartDelay defers the play through Loom by that amount.
    /// </summary>
    public void PlayAudio(DYAudioItem audioItem)
    {
        if (null == audioItem)
        {
            DYLogger.LogError("audio item cannot be null!");
            return;
        }

        if (audioItem.StartDelay != 0)
        {
            Loom.QueueOnMainThreadWithDely(() =>
            {
                PlayAudio(audioItem.TargetClip, audioItem.IsLoop, audioItem.Volume);
            }, audioItem.StartDelay);
        }
        else
        {
            PlayAudio(audioItem.TargetClip, audioItem.IsLoop, audioItem.Volume);
        } 
    }

	/// <summary>
	/// Plays on a source the caller owns. Neither the sound switch nor DefaultVolume applies here.
	/// </summary>
	public AudioSource PlayAudio(DYAudioItem audioItem, AudioSource audioSource, bool isLoop = false)
	{
		audioSource.clip = audioItem.TargetClip;
		audioSource.loop = isLoop;
		audioSource.volume = audioItem.Volume * _soundVolumeRatio;
		audioSource.Play();

		return audioSource;
	}

    /// <summary>
    /// A looping clip gets a pooled source, which is returned so the caller can keep it; StopAudio
    /// frees it by clearing its clip. With sound off, the source is still claimed with its clip set
    /// but is not started. A non-looping clip goes to the shared one-shot source, and null is
    /// returned.
    /// </summary>
    public AudioSource PlayAudio(AudioClip clip, bool isLoop, float volume = 1f)
    {
        if (null == clip)
        {
            DYLogger.LogError("audio clip cannot be null!");
            return null;
        }

        if (isLoop)
        {
            AudioSource audioSrc = CreateAudioSource(true, volume * _soundVolumeRatio);
            audioSrc.clip = clip;
            if (!_closeSound)
            {
                audioSrc.Play();
            }
            return audioSrc;
        }
        else
        {
            PlayOneShotAudio(clip, volume);
            return null;
        }
    }

    /// <summary>
    /// PlayOneShot lets many clips overlap on one source; a scene load stops them all.
    /// </summary>
    public void PlayOneShotAudio(AudioClip clip, float volume)
    {
        if (!_closeSound)
        {
            _cachedOneShotAudioSource.PlayOneShot(clip, volume * _soundVolumeRatio);
        }
    }

    /// <summary>
    /// Scanning from the end, only the first source whose clip matches is paused or resumed.
    /// Destroyed entries are dropped along the way.
    /// </summary>
    public void PauseAudio(DYAudioItem audioItem, bool pause)
    {
        for (int i = _cachedAudioSource.Count - 1; i >= 0; --i)
        {
            AudioSource audioSrc = _cachedAudioSource[i];

            if (null == audioSrc)
            {
                _cachedAudioSource.RemoveAt(i);
                continue;
            }

            if (audioSrc.clip == audioItem.TargetClip)
            {
                if (pause)
                {
                    audioSrc.Pause();
                }
                else
                {
                    audioSrc.UnPause();
                }

                break;
            }
        }
    }

    /// <summary>
    /// Stops the first matching source from the end and clears its clip, which returns it to the
    /// pool that CreateAudioSource scans.
    /// </summary>
    public void StopAudio(DYAudioItem audioItem)
    {
        if (audioItem == null || audioItem.TargetClip == null)
        {
            return;
        }
        for (int i = _cachedAudioSource.Count - 1; i >= 0; --i)
        {
            AudioSource audioSrc = _cachedAudioSource[i];

            if (null == audioSrc)
            {
                _cachedAudioSource.RemoveAt(i);
                continue;
            }

            if (audioSrc.clip == audioItem.TargetClip)
            {
                audioSrc.Stop();
                DisposeAudioSource(audioSrc);

                break;
            }
        }
    }

    public void Release()
    {
    }

    private void DisposeAudioSource(AudioSource audioSrc)
    {
        if (null == audioSrc)
        {
            return;
        }

        audioSrc.clip = null;
    }

    /// <summary>
    /// Reuses the last pooled source that has no clip, or else adds a new 2D source under the root.
    /// The caller must set a clip to mark it busy.
    /// </summary>
    private AudioSource CreateAudioSource(bool isLoop, float volume)
    {
        AudioSource audioSrc = null;

        for (int i = _cachedAudioSource.Count - 1; i >= 0; --i)
        {
            AudioSource item = _cachedAudioSource[i];

            if (null == item)
            {
                _cachedAudioSource.RemoveAt(i);
                continue;
            }

            if (null == item.clip)
            {
                audioSrc = item;
                break;
            }
        }

        if (null == audioSrc)
        {
            GameObject obj = new GameObject("AudioSource");
            audioSrc = obj.AddComponent<AudioSource>();
            audioSrc.spatialBlend = 0;
            obj.transform.SetParent(AudioRoot, false);
            _cachedAudioSource.Add(audioSrc);
        }

        audioSrc.loop = isLoop;
        audioSrc.volume = volume;

        return audioSrc;
    }

    /// <summary>
    /// Creates a source outside the pool; the manager keeps no reference to it unless it is one of
    /// the sources Init stores.
    /// </summary>
    public AudioSource CreateNewAudioSource(bool isLoop, float volume, Transform parent = null)
    {
        AudioSource audioSrc = null;
        GameObject obj = new GameObject("AudioSource");
        audioSrc = obj.AddComponent<AudioSource>();
        audioSrc.spatialBlend = 0;
        if (null == parent)
        {
            parent = AudioRoot;
        }
        obj.transform.SetParent(parent, false);
        audioSrc.loop = isLoop;
        audioSrc.volume = volume;
        return audioSrc;
    }

    /// <summary>
    /// Registered in InitEvent. A scene load stops only the one-shot effects; music keeps playing.
    /// </summary>
    private void OnLoadSceneHandle(string prevScene, string loadScene)
    {
        _cachedOneShotAudioSource.Stop();
    }
}
