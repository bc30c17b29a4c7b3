/*
 * Sets up the login screen: it fetches the debug and release login panel components, refreshes the
 * server list, then plays the intro Spine animation sequence. ShowAnnounce plays two one-shot
 * clips followed by a looping idle clip. When the idle clip starts, it hides the debug panel and
 * shows the release panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using System.Collections.Generic;
using Spine;

public class LoginSceneController : BaseSceneController {
    public GameObject DebugPanel;
    public GameObject ReleasePanel;
    public GameObject AnnouncePanel;
    public Button BtnShowAnnocePanel;
    public Transform AnnounceContainer;

    public Text TextAppVersion;

    public SkeletonGraphic LoadingAnimation;

    public SerListPanel ServerListPanel;

    protected override void InitController() {
        Util.GetComponent<DebugLoginPanel>(DebugPanel, true);
        Util.GetComponent<ReleaseLoginPanel>(ReleasePanel, true);
        ServerListPanel.UpdatPanel();
        ShowAnnounce();
    }

    public void ShowAnnounce() {
        TextAppVersion.text = "App v1.0.0";
        List<string> animations = new List<string>();
        //循环播放开始
        animations.Add("part1_appear_once");
        animations.Add("part2_guodu_once");
        animations.Add("part3_idle_Loop");
        int index = 0;
        LoadingAnimation.AnimationState.SetAnimation(0, animations[index], false);
        // The handler captures index. The first completion plays clip 1 once, and the second plays
        // clip 2 looped and swaps the panels. Any later Complete event reaches the last branch,
        // which only reapplies the panel swap.
        LoadingAnimation.AnimationState.Complete += (TrackEntry trackEntry)=> {
            index++;
            if (index < animations.Count - 1)
            {
                LoadingAnimation.AnimationState.SetAnimation(0, animations[index], false);
            }
            else if (index < animations.Count)
            {
                LoadingAnimation.AnimationState.SetAnimation(0, animations[index], true);
                DebugPanel.SetActive(false);
                ReleasePanel.SetActive(true);
            }
            else
            {
                DebugPanel.SetActive(false);
                ReleasePanel.SetActive(true);
            }
        };
    }

    protected override void InitEvent()
    {
        base.InitEvent();
    }

    protected override void Awake()
    {
        base.Awake();
    }
}
