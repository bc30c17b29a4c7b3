/*
 * Plays a cached button sound on pointer down, either regardless of interactable state
 * (DisInterPlayAudio) or only while the Button is interactable; the click handler does nothing.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.EventSystems;


[RequireComponent(typeof(Button))]
public class DYButtonSoundPlayer : ImplMonoBehaviour , IPointerDownHandler, IPointerClickHandler
{
    /// <summary>
    /// 不受Button可交互属性控精声音播放
    /// </summary>
    public bool DisInterPlayAudio;

    public DYAudioItem AudioItem;

    Button button;

    protected override void Start()
    {
        this.button = GetComponent<Button>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        PlayBtnAudio();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }

    void PlayBtnAudio()
    {
        // With DisInterPlayAudio set, the sound plays whatever the interactable state, and the
        // early return keeps the second check from playing it a second time.
        if (null!=button && DisInterPlayAudio)
        {
            if (null != AudioItem)
            {
                AudioManager.Instance.PlayCacheAudio(AudioItem);
            }

            return;
        }

        if (null!=button && button.interactable)
        {
            AudioManager.Instance.PlayCacheAudio(AudioItem);
        }
    }
}
