/*
 * In-battle options popup. On open it shows the surrender button only outside replay playback and
 * the return button only during it, and loads both volume sliders from AudioManager; slider
 * changes are written straight back. Surrender sends an RPC and closes the popup at once, without
 * waiting for the reply.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using static SprotoType.c2s;
using Sproto;
using Debug = DYLogger;

public class PopOptionPanel : BasePopupPanel
{
    public Slider SliderMusicVlu;
    public Slider SliderMusic;
    public Button BtnClose;
    public Button BtnSur;
    public Button BtnPlayBReturn;

    /// <summary>
    /// The sliders are set before base.Show; a changed value fires onValueChanged, which pushes the
    /// same value back to AudioManager.
    /// </summary>
    public override void Show(bool show)
    {
        if (show)
        {
            BtnSur.gameObject.SetActive(!BattleRecordMgr.Instance.IsPlaying);
            BtnPlayBReturn.gameObject.SetActive(BattleRecordMgr.Instance.IsPlaying);
            SliderMusicVlu.value = AudioManager.Instance.SoundVolumeRation;
            SliderMusic.value = AudioManager.Instance.BGMVolumerRation;
        }
        base.Show(show);
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnClose.onClick.AddListener(() =>
        {
            Show(false);
        });
        BtnSur.onClick.AddListener(() =>
        {
            BattleManager.Instance.RPCGameSurrender((args) =>
            {
                var response = args as gameplay_surrender.response;

                if(response.result)
                { }
            });
            Show(false);
        });
        // Resets the battle and record managers, restores time scale 1, starts the async load of
        // MainScene and clears the still-in-gameplay flag before closing.
        BtnPlayBReturn.onClick.AddListener(() =>
        {
            BattleManager.Instance.Reset();
            BattleRecordMgr.Instance.Reset();
            Util.SetTimeScale(1f);
            SceneManager.Instance.LoadSceneAsync("MainScene");
            BattleRecordMgr.Instance.IsStillInGamePlay = false;
            Show(false);
        });

        SliderMusicVlu.onValueChanged.AddListener((val) =>
        {
            AudioManager.Instance.SetSoundVolume(val);
        });

        SliderMusic.onValueChanged.AddListener((val) =>
        {
            AudioManager.Instance.SetBGMVolume(val);
        });
    }
}
