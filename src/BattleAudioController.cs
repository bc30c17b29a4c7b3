/*
 * Plays battle sound effects fetched by ID from an audio container that loads asynchronously, and
 * passes background music switching to AudioManager. InitAutio must run, and its callback must
 * complete, before PlaySpringAudio can play anything; until then each request is logged as an
 * error and dropped.
 */
using JetBrains.Annotations;
using UnityEngine;

public class BattleAudioController : ImplMonoBehaviour
{
    public DYAudioItem[] BattleBGM;
    public DYAudioItem GameResultBGM;

    private SpringAudioContainer _springAudioContainer;
    private DYAudioItem _lastPlayAudioItem;
    public void InitAutio()
    {
        //资源查找
        AssetManager.Instance.GetContainer<SpringAudioContainer>((SpringAudioContainer container) =>
        {
            _springAudioContainer = container;
        });
    }

    protected override void Awake()
    {
        base.Awake();
        InitEvent();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        RemoveEvent();
    }

    void InitEvent()
    {
    }
    void RemoveEvent()
    {
    }

    void PlaySpringAudio(int springID)
    {
        if (_springAudioContainer == null)
        {
            Debug.LogError("Cur SpringAudioContainer is null!!!");
            return;
        }

        _springAudioContainer.GetAssetAsync(springID, (DYAudioItem item) =>
        {
            if (item != null)
            {
                PlayAudio(item);
            }
        });

    }

    void PlayAudio(DYAudioItem audioItem)
    {
        // Stopping the previous item first means only the most recently started effect keeps
        // playing. The reference is then replaced, so the next call stops this one.
        if (null != _lastPlayAudioItem)
        {
            _lastPlayAudioItem.Stop();
        }

        audioItem.Play();

        _lastPlayAudioItem = audioItem;
    }

    void PlayBGM(DYAudioItem bgm)
    {
        AudioManager.Instance.SwitchBGM(bgm, true);
    }
}
