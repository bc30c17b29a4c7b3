/*
 * Loading transition panel. Init reads the durations of the text scale, text alpha and image fill
 * tweens and stores their combined length in the static AnimDuration. Show(true) starts the fill
 * tween once the longer text tween has had time to finish. The panel hides itself whenever the
 * scene manager reports a scene load.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingSwitchPanel :BaseUI
{
    public static float AnimDuration
    {
        get { return animDuration; }
    }

    public GameObject LoadingTextGO;
    public Image LoadingImage;

    private DOTweenFillAmount LoadingAnim;
    private DOTweenScale LoadingScaleAnim;
    private DOTweenAlpha LoadingAlphaAnim;

    private float textScaleAnimTime;
    private float textAlphaAnimTime;
    private static float animDuration;

    public override void Init()
    {
        LoadingAnim = LoadingImage.GetComponent<DOTweenFillAmount>();

        LoadingScaleAnim = LoadingTextGO.GetComponent<DOTweenScale>();

        LoadingAlphaAnim = LoadingTextGO.GetComponent<DOTweenAlpha>();

        textScaleAnimTime = LoadingScaleAnim.Duration;

        textAlphaAnimTime = LoadingAlphaAnim.Duration;

        // The text tweens run together and the fill follows them; for example, scale 0.3 s, alpha
        // 0.5 s and fill 1.0 s give 1.5 s.
        animDuration = textScaleAnimTime > textAlphaAnimTime ? textScaleAnimTime : textAlphaAnimTime;
        animDuration += LoadingAnim.Duration;
        base.Init();
    }

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if (show)
        {
            // Showing requires args[0] to be a bool; true switches the fill to clockwise before
            // the delayed play.
            bool real = (bool) args[0];

            if (real)
            {
                LoadingAnim.GetComponent<DOTweenFillAmount>().ClockWiseRotation();
            }

            Loom.QueueOnMainThreadWithDely(() => { LoadingAnim.Play(); },
                textScaleAnimTime > textAlphaAnimTime ? textScaleAnimTime : textAlphaAnimTime);
        }
    }

    protected override void InitEvent()
    {
        SceneManager.Instance.AddLoadSceneDelegate(OnLoadBattleFromAdventure);
    }

    protected override void RemoveEvent()
    {
        SceneManager.Instance.RemoveLoadSceneDelegate(OnLoadBattleFromAdventure);
    }
    /// <summary>
    /// 从探索进入战斗的过场关闭掉
    /// </summary>
    /// <param name="prevScene"></param>
    /// <param name="loadScene"></param>
    void OnLoadBattleFromAdventure(string prevScene, string loadScene)
    {
        // The scene names are not checked, so any reported load closes the panel.
        UIManager.Instance.ShowUI<LoadingSwitchPanel>(false);
    }
}
