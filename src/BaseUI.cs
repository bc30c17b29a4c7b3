using UnityEngine;

/// <summary>
/// Base of every screen, popup and list row. When the object comes alive (Awake) it runs Init,
/// then InitUI, then InitEvent, so a screen made with a plain Instantiate is ready as well as one
/// made through UIManager. Show activates or deactivates the object and remembers the state.
/// </summary>
public class BaseUI : ImplMonoBehaviour
{
    /// <summary>
    /// The state last given to Show(bool).
    /// </summary>
    protected bool _isShowing = false;

    /// <summary>
    /// Set once RemoveEvent has run for the destruction of this UI, so it runs only once.
    /// </summary>
    private bool _eventRemoved = false;

    /// <summary>
    /// True after Show(true) while the object is still active; false after Show(false) or once the
    /// object was switched off directly.
    /// </summary>
    public bool IsShowing
    {
        get { return _isShowing && gameObject.activeSelf; }
    }

    protected override void Awake()
    {
        base.Awake();
        Init();
        InitUI();
        InitEvent();
    }

    /// <summary>
    /// Runs once from Awake before InitUI and InitEvent; callers may run it again later.
    /// </summary>
    public virtual void Init()
    {
    }

    /// <summary>
    /// Looks up or prepares the widgets. Runs from Awake after Init.
    /// </summary>
    protected virtual void InitUI()
    {
    }

    /// <summary>
    /// Adds the listeners. Runs from Awake after InitUI.
    /// </summary>
    protected virtual void InitEvent()
    {
    }

    /// <summary>
    /// Removes what InitEvent added. Runs when the UI is destroyed.
    /// </summary>
    protected virtual void RemoveEvent()
    {
    }

    public virtual void Show(bool show)
    {
        // The state is stored before the object is switched, so OnEnable of the widgets already
        // reads the new state.
        _isShowing = show;
        gameObject.SetActive(show);
    }

    /// <summary>
    /// The arguments are for the screens that override this; the base only shows or hides.
    /// </summary>
    public virtual void Show(bool show, params object[] args)
    {
        Show(show);
    }

    /// <summary>
    /// Removes the listeners, then destroys the whole object.
    /// </summary>
    public virtual void DestroyUI()
    {
        DoRemoveEvent();
        _isShowing = false;
        Destroy(gameObject);
    }

    protected override void OnDestroy()
    {
        // A UI destroyed with its scene, not through DestroyUI, leaves no listener behind either.
        DoRemoveEvent();
        base.OnDestroy();
    }

    private void DoRemoveEvent()
    {
        if (_eventRemoved)
        {
            return;
        }
        _eventRemoved = true;
        RemoveEvent();
    }
}
