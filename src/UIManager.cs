using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes, registers and shows the screens. A screen is registered under its type; ShowUI shows
/// the registered one, and a screen that nobody made is loaded from its prefab, named like its
/// class, in the "common" bundle, put under the GlobalCanvas and registered. Also shows the tip
/// and confirm dialogs and the network-linking and loading tips, which live on the GlobalCanvas.
/// </summary>
public class UIManager : Manager
{
    /// <summary>
    /// Seconds a request may run before the linking tip appears, so quick replies show no tip.
    /// </summary>
    public const float kNetwordLinkingTipDelay = 0.5f;

    /// <summary>
    /// A loading tip that nobody hides is hidden after this many seconds.
    /// </summary>
    public const float kLoadingTipAutoHideTime = 30f;

    private const string kDefaultLoadingTipKey = "LoadingTip";

    private static UIManager _instance;
    public static UIManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIManager();
            }
            return _instance;
        }
    }

    private UIManager()
    {
    }

    private Dictionary<Type, BaseUI> _registUIDic = new Dictionary<Type, BaseUI>();

    /// <summary>
    /// Keys of the requests and loads that keep the linking tip and the loading tip up.
    /// </summary>
    private List<string> _netLinkingTipKeys = new List<string>();
    private List<string> _loadingTipKeys = new List<string>();
    private LoadingTipAnimPanel _loadingTipPanel;

    private GlobalCanvas _globalCanvas;
    /// <summary>
    /// Null until InitGlobalCanvas has run (it needs the "common" bundle).
    /// </summary>
    public GlobalCanvas GlobalCanvas
    {
        get { return _globalCanvas; }
    }

    /// <summary>
    /// Forgets every pending tip key and hides the tip; registered screens stay with their scenes.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        _netLinkingTipKeys.Clear();
        _loadingTipKeys.Clear();
        UpdateLoadingTipPanel();
    }

    #region Global canvas
    /// <summary>
    /// Creates the GlobalCanvas from the "common" bundle once; it survives scene loads.
    /// </summary>
    public void InitGlobalCanvas()
    {
        if (null != _globalCanvas)
        {
            return;
        }
        _globalCanvas = CreateUIPrefab<GlobalCanvas>(AssetBundleConst.kCommon);
        if (null != _globalCanvas)
        {
            UnityEngine.Object.DontDestroyOnLoad(_globalCanvas.gameObject);
        }
    }

    private Transform GetUIRoot()
    {
        return null != _globalCanvas ? _globalCanvas.Root : null;
    }
    #endregion

    #region Create
    /// <summary>
    /// Instantiates the prefab under parent and returns its T.
    /// </summary>
    public T CreateUI<T>(GameObject prefab, Transform parent) where T : BaseUI
    {
        GameObject go = InstantiateUIGO(prefab, parent);
        if (null == go)
        {
            return null;
        }
        return Util.GetComponent<T>(go, true);
    }

    /// <summary>
    /// Instantiates the prefab under parent, shows or hides it, and returns its T.
    /// </summary>
    public T CreateUI<T>(GameObject prefab, Transform parent, bool show) where T : BaseUI
    {
        T ui = CreateUI<T>(prefab, parent);
        if (null != ui)
        {
            ui.Show(show);
        }
        return ui;
    }

    /// <summary>
    /// Instantiates the prefab under parent as it is and returns its T.
    /// </summary>
    public T CreateUIPrefab<T>(GameObject prefab, Transform parent) where T : Component
    {
        GameObject go = InstantiateUIGO(prefab, parent);
        if (null == go)
        {
            return null;
        }
        return Util.GetComponent<T>(go, true);
    }

    /// <summary>
    /// Instantiates the prefab named like T from the bundle, at the root, and returns its T.
    /// </summary>
    public T CreateUIPrefab<T>(string bundleName) where T : Component
    {
        GameObject prefab = LoadUIPrefab(bundleName, typeof(T).Name);
        if (null == prefab)
        {
            return null;
        }
        return CreateUIPrefab<T>(prefab, null);
    }

    private GameObject InstantiateUIGO(GameObject prefab, Transform parent)
    {
        if (null == prefab)
        {
            DYLogger.LogError("CreateUI fail! prefab is null");
            return null;
        }
        // false keeps the prefab's local layout under the new parent.
        return UnityEngine.Object.Instantiate(prefab, parent, false);
    }

    private GameObject LoadUIPrefab(string bundleName, string prefabName)
    {
        GameObject prefab = ResourceManager.Instance.GetLoadedAsset(bundleName, prefabName) as GameObject;
        if (null == prefab)
        {
            DYLogger.LogError("Load UI prefab fail! bundle=" + bundleName + " prefab=" + prefabName);
        }
        return prefab;
    }

    /// <summary>
    /// Loads the screen of the given type from its prefab in the "common" bundle, puts it under the
    /// GlobalCanvas and registers it. The screen keeps the state its prefab has.
    /// </summary>
    public T LoadUI<T>() where T : BaseUI
    {
        return LoadUI(typeof(T)) as T;
    }

    private BaseUI LoadUI(Type uiType)
    {
        GameObject prefab = LoadUIPrefab(AssetBundleConst.kCommon, uiType.Name);
        if (null == prefab)
        {
            return null;
        }
        GameObject go = InstantiateUIGO(prefab, GetUIRoot());
        BaseUI ui = go.GetComponent(uiType) as BaseUI;
        if (null == ui)
        {
            ui = go.AddComponent(uiType) as BaseUI;
        }
        _registUIDic[uiType] = ui;
        return ui;
    }
    #endregion

    #region Regist & show
    /// <summary>
    /// Registers the screen under T, replacing one registered before.
    /// </summary>
    public void RegistUI<T>(T ui) where T : BaseUI
    {
        _registUIDic[typeof(T)] = ui;
    }

    /// <summary>
    /// The registered screen of this type, or null; a destroyed screen is forgotten.
    /// </summary>
    private BaseUI GetRegistUI(Type uiType)
    {
        BaseUI ui;
        if (!_registUIDic.TryGetValue(uiType, out ui))
        {
            return null;
        }
        if (null == ui)
        {
            _registUIDic.Remove(uiType);
            return null;
        }
        return ui;
    }

    public T ShowUI<T>() where T : BaseUI
    {
        return ShowUI<T>(true);
    }

    /// <summary>
    /// Shows or hides the registered screen of type T with the arguments. A screen that is not
    /// registered is loaded for showing; hiding it does nothing and returns null.
    /// </summary>
    public T ShowUI<T>(bool show, params object[] args) where T : BaseUI
    {
        T ui = GetRegistUI(typeof(T)) as T;
        if (null == ui)
        {
            if (!show)
            {
                return null;
            }
            ui = LoadUI<T>();
            if (null == ui)
            {
                return null;
            }
        }
        ui.Show(show, args);
        return ui;
    }

    /// <summary>
    /// ShowUI for a type known only at run time, such as a mission's jump target.
    /// </summary>
    public BaseUI ShowUI(Type uiType, bool show)
    {
        if (null == uiType || !typeof(BaseUI).IsAssignableFrom(uiType))
        {
            DYLogger.LogError("ShowUI fail! not a UI type: " + uiType);
            return null;
        }
        BaseUI ui = GetRegistUI(uiType);
        if (null == ui)
        {
            if (!show)
            {
                return null;
            }
            ui = LoadUI(uiType);
            if (null == ui)
            {
                return null;
            }
        }
        ui.Show(show);
        return ui;
    }

    /// <summary>
    /// Hides every registered screen that is showing.
    /// </summary>
    public void HideAllRegiestUIPanel()
    {
        List<BaseUI> uiList = new List<BaseUI>(_registUIDic.Values);
        for (int i = 0; i < uiList.Count; i++)
        {
            if (null != uiList[i] && uiList[i].IsShowing)
            {
                uiList[i].Show(false);
            }
        }
    }

    /// <summary>
    /// The main screen shrinks away before it opens a screen of this type, unless that screen is
    /// already showing.
    /// </summary>
    public bool IsAllowMainUIScaleTween(Type uiType)
    {
        BaseUI ui = GetRegistUI(uiType);
        return null == ui || !ui.IsShowing;
    }
    #endregion

    #region Dialog
    /// <summary>
    /// Shows the text of key in the language table's tag group in a tip that closes by itself.
    /// </summary>
    public DialogTips ShowDialogTips(string tag, string key)
    {
        return ShowDialogTips(GameMsgManager.GetMsg(tag, key));
    }

    public DialogTips ShowDialogTips(string content)
    {
        return ShowDialogTips(content, false);
    }

    public DialogTips ShowDialogTips(string content, bool showImageBG)
    {
        DialogTips dialog = CreateDialog<DialogTips>();
        if (null == dialog)
        {
            return null;
        }
        dialog.Init(content);
        dialog.ShowImageBG(showImageBG);
        dialog.AutoDestroy = true;
        dialog.Show(true);
        return dialog;
    }

    /// <summary>
    /// Shows a yes/no dialog; handler gets the answer and args, then the dialog closes.
    /// </summary>
    public DialogConfirmable ShowDialogConfirmable(string content, DialogBase.DialogHandler handler = null, params object[] args)
    {
        DialogConfirmable dialog = CreateDialog<DialogConfirmable>();
        if (null == dialog)
        {
            return null;
        }
        dialog.Init(content, handler, args);
        dialog.Show(true);
        return dialog;
    }

    public void DestroyDialog(DialogBase dialog)
    {
        if (null == dialog)
        {
            return;
        }
        dialog.DestroyUI();
    }

    private T CreateDialog<T>() where T : DialogBase
    {
        GameObject prefab = LoadUIPrefab(AssetBundleConst.kCommon, typeof(T).Name);
        if (null == prefab)
        {
            return null;
        }
        return CreateUIPrefab<T>(prefab, GetUIRoot());
    }
    #endregion

    #region Linking & loading tip
    /// <summary>
    /// Keeps the linking tip up until HideNetwordLinkingTip is called with the same key.
    /// </summary>
    public void ShowNetwordLinkingTip(string key)
    {
        if (!_netLinkingTipKeys.Contains(key))
        {
            _netLinkingTipKeys.Add(key);
        }
        UpdateLoadingTipPanel();
    }

    public void HideNetwordLinkingTip(string key)
    {
        _netLinkingTipKeys.Remove(key);
        UpdateLoadingTipPanel();
    }

    public void ShowLoadingTipAnim()
    {
        ShowLoadingTipAnim(kDefaultLoadingTipKey);
    }

    /// <summary>
    /// Keeps the loading tip up until HideLoadingTipAnim is called with the same key, or until
    /// kLoadingTipAutoHideTime has passed.
    /// </summary>
    public void ShowLoadingTipAnim(string key)
    {
        if (!_loadingTipKeys.Contains(key))
        {
            _loadingTipKeys.Add(key);
        }
        UpdateLoadingTipPanel();
        if (null != _loadingTipPanel && _loadingTipPanel.IsShowing)
        {
            _loadingTipPanel.SetAutoHideTime(key, kLoadingTipAutoHideTime);
        }
    }

    public void HideLoadingTipAnim()
    {
        HideLoadingTipAnim(kDefaultLoadingTipKey);
    }

    public void HideLoadingTipAnim(string key)
    {
        _loadingTipKeys.Remove(key);
        UpdateLoadingTipPanel();
    }

    /// <summary>
    /// The tip shows while any key is held: at once for a loading key, after
    /// kNetwordLinkingTipDelay for linking keys alone. Before the GlobalCanvas exists no tip is
    /// shown; the keys are kept all the same.
    /// </summary>
    private void UpdateLoadingTipPanel()
    {
        bool needShow = _netLinkingTipKeys.Count > 0 || _loadingTipKeys.Count > 0;
        if (null == _loadingTipPanel)
        {
            if (!needShow || null == _globalCanvas)
            {
                return;
            }
            GameObject prefab = LoadUIPrefab(AssetBundleConst.kCommon, typeof(LoadingTipAnimPanel).Name);
            if (null == prefab)
            {
                return;
            }
            _loadingTipPanel = CreateUIPrefab<LoadingTipAnimPanel>(prefab, GetUIRoot());
            _loadingTipPanel.Show(false);
        }

        if (needShow)
        {
            if (!_loadingTipPanel.IsShowing)
            {
                _loadingTipPanel.Show(true);
                _loadingTipPanel.SetDelayShowTime(_loadingTipKeys.Count > 0 ? 0 : kNetwordLinkingTipDelay);
            }
            else if (_loadingTipKeys.Count > 0)
            {
                _loadingTipPanel.SetDelayShowTime(0);
            }
            _loadingTipPanel.ShowNetwordLinkingGO(_netLinkingTipKeys.Count > 0);
        }
        else if (_loadingTipPanel.IsShowing)
        {
            _loadingTipPanel.Show(false);
        }
    }
    #endregion
}
