/*
 * Plays the configured audio item through the audio manager when a pointer presses down on an
 * interactable Toggle; the Toggle is fetched in Start, and while it is null nothing plays.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 播放toggle声音
/// </summary>
[RequireComponent(typeof(Toggle))]
public class DYToggleSoundPlayer : ImplMonoBehaviour, IPointerDownHandler
{
    public DYAudioItem AudioItem;

    private Toggle toggle;

    protected override void Start()
    {
        base.Start();
        toggle = GetComponent<Toggle>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (toggle != null && toggle.interactable)
        {
            AudioManager.Instance.PlayCacheAudio(AudioItem);
        }
    }
}
