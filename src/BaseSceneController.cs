using UnityEngine;

/// <summary>
/// Base of the controller on a scene's root object. In Awake it registers the root with
/// SceneManager under the scene's name (SceneManager waits for that root while it loads a scene),
/// then runs InitController and InitEvent. When the root is destroyed it removes the listeners
/// and the registration.
/// </summary>
public class BaseSceneController : ImplMonoBehaviour
{
    /// <summary>
    /// Name of the scene this root belongs to, the name the scene was loaded by.
    /// </summary>
    private string _sceneName;

    protected override void Awake()
    {
        base.Awake();
        _sceneName = gameObject.scene.name;
        SceneManager.Instance.OnSceneAwake(_sceneName, gameObject);
        InitController();
        InitEvent();
    }

    protected virtual void InitController()
    {
    }

    protected virtual void InitEvent()
    {
    }

    protected virtual void RemoveEvent()
    {
    }

    protected override void OnDestroy()
    {
        RemoveEvent();
        // A root replaced by a newer root of the same scene leaves the newer registration alone.
        if (SceneManager.Instance.GetSceneRootGO(_sceneName) == gameObject)
        {
            SceneManager.Instance.OnSceneDestroy(_sceneName, gameObject);
        }
        base.OnDestroy();
    }

    /// <summary>
    /// Called by SceneManager when an additively loaded scene becomes the current one again.
    /// </summary>
    public virtual void OnEnterAdditiveScene()
    {
    }

    /// <summary>
    /// Called by SceneManager when another additive scene takes this scene's place.
    /// </summary>
    public virtual void OnExitAdditiveScene()
    {
    }
}
