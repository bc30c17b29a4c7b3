/*
 * Instance lazily builds a GameObject named "#" plus T's name, keeps it across scene loads, adds T
 * to it, and returns that same component afterward.
 */
using UnityEngine;

public class AutoUSingleton<T>:ImplMonoBehaviour where T : AutoUSingleton<T>{
    protected static T _instance = null;

    public AutoUSingleton() { }
   public static T Instance
    {
        get { 
            if (null == _instance) {
                GameObject go = new GameObject("#" + typeof(T).Name);
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<T>();
            }
            return _instance; 
        }
    }
}
