using UnityEngine;

/// <summary>
/// The canvas that lives across scenes (UIManager.InitGlobalCanvas makes it once). It holds the
/// screens every scene shares: the reward, chest and item popups, the matchmaking and ranking
/// waiting screens, the loading switch and the guide. It also shows a small effect where the
/// player taps, unless that is switched off.
/// </summary>
public class GlobalCanvas : ImplMonoBehaviour
{
    [Header("加载场景进度条动画时间")]
    public float TweenSliderDuration = 0.5f;

    [Header("全局点击特效")]
    public GameObject GlobalClickEffectPrefab;
    public float GlobalClickEffectLifeTime = 1f;

    private bool _ignoreGlobalClick = false;
    private Vector3 _pressedScreenPos;

    private GeneralAwardPanel _generAwardPanel;
    private GeneralChestOpenPanel _generChestOpenPanel;
    private GeneralChestPreviewPanel _generChestPreviewPanel;
    private GeneralChestDescPanel _generChestDescPanel;
    private GeneralItemGroupDescPanel _generItemGroupDescPanel;
    private GeneralItemDescPanel _generItemDescPanel;
    private MatchmakingWaitingPanel _matchmakingWaitingPanel;
    private LoadingSwitchPanel _loadingSwitchPanel;
    private RankingSuccessPanel _rankingSuccessPanel;
    private RankingWaitingPanel _waitingPanel;
    private GuideGlobalUI _globalGuideUI;

    /// <summary>
    /// Parent of the screens, dialogs and asset containers that stay across scenes.
    /// </summary>
    public Transform Root
    {
        get { return transform; }
    }

    public RankingWaitingPanel WaitingPanel
    {
        get { return _waitingPanel; }
    }

    public GuideGlobalUI GlobalGuideUI
    {
        get { return _globalGuideUI; }
    }

    #region 全局面板
    public void InitGenerAwardPanel()
    {
        InitPanel(ref _generAwardPanel);
    }

    public void InitGenerChestOpenPanel()
    {
        InitPanel(ref _generChestOpenPanel);
    }

    public void InitGenerChestPreviewPanel()
    {
        InitPanel(ref _generChestPreviewPanel);
    }

    public void InitGenerChestDescPanel()
    {
        InitPanel(ref _generChestDescPanel);
    }

    public void InitGenerItemGroupDescPanel()
    {
        InitPanel(ref _generItemGroupDescPanel);
    }

    public void InitGenerItemDesPanel()
    {
        InitPanel(ref _generItemDescPanel);
    }

    public void InitMatchmakingWaitingPanelUI()
    {
        if (null != InitPanel(ref _matchmakingWaitingPanel))
        {
            _matchmakingWaitingPanel.InitGlobalCanvas(this);
        }
    }

    public void InitLoadingSwitchPanel()
    {
        InitPanel(ref _loadingSwitchPanel);
    }

    public void InitRankingWaitingPanel()
    {
        InitPanel(ref _waitingPanel);
    }

    public void InitRankingSuccessPanel()
    {
        InitPanel(ref _rankingSuccessPanel);
    }

    /// <summary>
    /// The guide is shown as soon as it is made; HideAllRegiestUIPanel hides it with the others.
    /// </summary>
    public void InitGlobalGuidePanel()
    {
        if (null == _globalGuideUI)
        {
            _globalGuideUI = UIManager.Instance.LoadUI<GuideGlobalUI>();
            if (null != _globalGuideUI)
            {
                _globalGuideUI.Show(true);
            }
        }
    }

    /// <summary>
    /// Loads and registers the screen once, hidden until something shows it; later calls (every
    /// time the main scene starts) keep the one made first.
    /// </summary>
    private T InitPanel<T>(ref T panel) where T : BaseUI
    {
        if (null == panel)
        {
            panel = UIManager.Instance.LoadUI<T>();
            if (null != panel)
            {
                panel.gameObject.SetActive(false);
            }
        }
        return panel;
    }

    /// <summary>
    /// A new reward popup each time; it destroys itself when its animation ends.
    /// </summary>
    public RankingWaitingRewardPanel ShowRankingOverTimeRewardPanel()
    {
        RankingWaitingRewardPanel panel = UIManager.Instance.CreateUIPrefab<RankingWaitingRewardPanel>(AssetBundleConst.kCommon);
        if (null != panel)
        {
            panel.transform.SetParent(Root, false);
        }
        return panel;
    }
    #endregion

    #region 全局点击特效
    /// <summary>
    /// While ignored, taps show no effect (the adventure map shows its own).
    /// </summary>
    public void SetGlobalClickIgnore(bool ignore)
    {
        _ignoreGlobalClick = ignore;
    }

    public void ShowGlobalClickEffect(Vector3 screenPos)
    {
        if (null == GlobalClickEffectPrefab)
        {
            return;
        }
        GameObject effectGO = Instantiate(GlobalClickEffectPrefab, Root, false);
        Canvas canvas = GetComponent<Canvas>();
        Camera uiCamera = null != canvas ? canvas.worldCamera : null;
        if (null != uiCamera)
        {
            // The tap is put on the canvas plane of the UI camera.
            screenPos.z = canvas.planeDistance;
            effectGO.transform.position = uiCamera.ScreenToWorldPoint(screenPos);
        }
        else
        {
            effectGO.transform.position = screenPos;
        }
        Destroy(effectGO, GlobalClickEffectLifeTime);
    }

    void Update()
    {
        if (_ignoreGlobalClick)
        {
            return;
        }
        if (Util.GetPointerDown())
        {
            _pressedScreenPos = Util.GetPointerPos();
        }
        if (Util.GetPointerUp())
        {
            Vector3 touchPos = Util.GetPointerPos();
            // A drag between press and release shows nothing.
            if (_pressedScreenPos == touchPos)
            {
                ShowGlobalClickEffect(touchPos);
            }
        }
    }
    #endregion
}
