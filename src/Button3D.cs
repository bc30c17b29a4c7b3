using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A button on a 3D object with a collider: raises OnClick when the object is pressed and
/// released, OnEnter and OnExit when the pointer comes onto it and leaves it.
/// </summary>
public class Button3D : ImplMonoBehaviour
{
    public UnityEvent OnClick = new UnityEvent();
    public UnityEvent OnEnter = new UnityEvent();
    public UnityEvent OnExit = new UnityEvent();

    void OnMouseUpAsButton()
    {
        OnClick.Invoke();
    }

    void OnMouseEnter()
    {
        OnEnter.Invoke();
    }

    void OnMouseExit()
    {
        OnExit.Invoke();
    }
}
