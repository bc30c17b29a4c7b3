using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's event hub, used on the main thread. Handlers are kept per key in three separate key
/// spaces: numbers (int and uint are one space, so (uint)13033 and 13033 are the same event),
/// strings, and types. A type key is the type's name together with the name of the class it is
/// nested in, so Protocol.s2c.X and SprotoType.s2c.X are the same event: a push that
/// NetworkManager dispatches as Protocol.s2c.X reaches the listeners of either.
/// A handler registered twice is called twice; RemoveEvent takes one registration away.
/// </summary>
public class EventDispatcher
{
    private static EventDispatcher _instance;

    public static EventDispatcher Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new EventDispatcher();
            }
            return _instance;
        }
    }

    private EventDispatcher()
    {
    }

    private Dictionary<long, List<EventDispatcherDelegate>> _numberEvents = new Dictionary<long, List<EventDispatcherDelegate>>();
    private Dictionary<string, List<EventDispatcherDelegate>> _stringEvents = new Dictionary<string, List<EventDispatcherDelegate>>();
    private Dictionary<string, List<EventDispatcherDelegate>> _typeEvents = new Dictionary<string, List<EventDispatcherDelegate>>();

    #region Regist
    public void RegistEvent(int eventKey, EventDispatcherDelegate handler)
    {
        AddHandler(_numberEvents, eventKey, handler);
    }

    public void RegistEvent(string eventKey, EventDispatcherDelegate handler)
    {
        AddHandler(_stringEvents, eventKey, handler);
    }

    public void RegistEvent<T>(EventDispatcherDelegate handler)
    {
        AddHandler(_typeEvents, GetTypeKey(typeof(T)), handler);
    }
    #endregion

    #region Remove
    public void RemoveEvent(int eventKey, EventDispatcherDelegate handler)
    {
        RemoveHandler(_numberEvents, eventKey, handler);
    }

    public void RemoveEvent(string eventKey, EventDispatcherDelegate handler)
    {
        RemoveHandler(_stringEvents, eventKey, handler);
    }

    public void RemoveEvent<T>(EventDispatcherDelegate handler)
    {
        RemoveHandler(_typeEvents, GetTypeKey(typeof(T)), handler);
    }
    #endregion

    #region Dispatch
    /// <summary>
    /// Handlers get eventName, or the key as text when it is null, and args.
    /// </summary>
    public void DispatchEvent(int eventKey, string eventName = null, params object[] args)
    {
        Dispatch(_numberEvents, eventKey, eventName ?? eventKey.ToString(), args);
    }

    public void DispatchEvent(uint eventKey, string eventName = null, params object[] args)
    {
        Dispatch(_numberEvents, eventKey, eventName ?? eventKey.ToString(), args);
    }

    public void DispatchEvent(string eventKey, string eventName = null, params object[] args)
    {
        Dispatch(_stringEvents, eventKey, eventName ?? eventKey, args);
    }

    /// <summary>
    /// Handlers get eventName, or T's name when it is null, and args.
    /// </summary>
    public void DispatchEvent<T>(string eventName, params object[] args)
    {
        Dispatch(_typeEvents, GetTypeKey(typeof(T)), eventName ?? typeof(T).Name, args);
    }
    #endregion

    private static string GetTypeKey(Type type)
    {
        return type.DeclaringType != null ? type.DeclaringType.Name + "." + type.Name : type.Name;
    }

    private static void AddHandler<TKey>(Dictionary<TKey, List<EventDispatcherDelegate>> events, TKey eventKey, EventDispatcherDelegate handler)
    {
        if (handler == null)
        {
            return;
        }
        List<EventDispatcherDelegate> handlers;
        if (!events.TryGetValue(eventKey, out handlers))
        {
            handlers = new List<EventDispatcherDelegate>();
            events.Add(eventKey, handlers);
        }
        handlers.Add(handler);
    }

    private static void RemoveHandler<TKey>(Dictionary<TKey, List<EventDispatcherDelegate>> events, TKey eventKey, EventDispatcherDelegate handler)
    {
        List<EventDispatcherDelegate> handlers;
        if (handler != null && events.TryGetValue(eventKey, out handlers))
        {
            handlers.Remove(handler);
        }
    }

    private static void Dispatch<TKey>(Dictionary<TKey, List<EventDispatcherDelegate>> events, TKey eventKey, string eventName, object[] args)
    {
        List<EventDispatcherDelegate> handlers;
        if (!events.TryGetValue(eventKey, out handlers) || handlers.Count == 0)
        {
            return;
        }
        if (args == null)
        {
            args = new object[0];
        }
        // A copy, because a handler may register or remove handlers of this event while it runs.
        // One failing handler is logged and does not keep the others from running.
        EventDispatcherDelegate[] current = handlers.ToArray();
        for (int i = 0; i < current.Length; i++)
        {
            try
            {
                current[i](eventName, args);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
