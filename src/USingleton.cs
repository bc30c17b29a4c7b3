/*
 * Instance is the T component whose Awake ran last; OnDestroy clears it only while that component
 * is still registered, and nothing creates one.
 */
using UnityEngine;
public class USingleton<T> : MonoBehaviour where T : USingleton<T>
{
    protected static T _instance = null;

    public USingleton() { }
    public static T Instance
    {
        get
        {
            return _instance;
        }
    }

    protected virtual void Awake()
    {
        _instance = this as T;
    }

    protected virtual void OnDestroy()
    {
        if (_instance == this)
            _instance = null;
    }
}
