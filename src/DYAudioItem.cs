using UnityEngine;

/// <summary>
/// A sound as the scenes and prefabs configure it: the clip and how AudioManager plays it. The
/// object's name identifies the background music, so switching to the same item keeps it playing.
/// Play and Stop hand the sound to AudioManager.
/// </summary>
public class DYAudioItem : ImplMonoBehaviour
{
    public AudioClip TargetClip;

    [Range(0, 1)]
    public float Volume = 1f;

    public bool IsLoop = false;

    [Header("延时播放(秒)")]
    public float StartDelay = 0f;

    public void Play()
    {
        AudioManager.Instance.PlayAudio(this);
    }

    public void Stop()
    {
        AudioManager.Instance.StopAudio(this);
    }
}
