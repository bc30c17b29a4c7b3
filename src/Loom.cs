using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// The main-thread runner: a MonoBehaviour made on first use and kept across scene loads. It runs
/// coroutines for plain classes, calls the registered per-frame updates, and runs the actions that
/// any thread queues for the main thread. RunAsync starts work on a background thread.
/// </summary>
public class Loom : MonoBehaviour
{
    private static Loom _instance;

    /// <summary>
    /// Created on first access, which must be on the main thread.
    /// </summary>
    public static Loom Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("Loom");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<Loom>();
            }
            return _instance;
        }
    }

    private class DelayedAction
    {
        public Action Action;
        public float Delay;
        public float DueTime;
    }

    // Filled from any thread under the lock; emptied by Update on the main thread.
    private static readonly object _queueLock = new object();
    private static List<Action> _queuedActions = new List<Action>();
    private static List<DelayedAction> _queuedDelayedActions = new List<DelayedAction>();

    // Main thread only.
    private List<Action> _runningActions = new List<Action>();
    private List<DelayedAction> _waitingDelayedActions = new List<DelayedAction>();
    private List<Action> _updateHandlers = new List<Action>();

    /// <summary>
    /// Runs action on the main thread in the next Update.
    /// </summary>
    public static void QueueOnMainThread(Action action)
    {
        QueueOnMainThreadWithDely(action, 0f);
    }

    /// <summary>
    /// Runs action on the main thread once delay seconds of game time (Time.time) have passed,
    /// counted from the Update that takes it from the queue.
    /// </summary>
    public static void QueueOnMainThreadWithDely(Action action, float delay)
    {
        if (action == null)
        {
            return;
        }
        lock (_queueLock)
        {
            if (delay > 0f)
            {
                _queuedDelayedActions.Add(new DelayedAction() { Action = action, Delay = delay });
            }
            else
            {
                _queuedActions.Add(action);
            }
        }
    }

    /// <summary>
    /// Runs action on a new background thread. An exception it throws is logged.
    /// </summary>
    public static void RunAsync(Action action)
    {
        Thread thread = new Thread(() =>
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        });
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>
    /// Starts the routine on this object with the engine's own StartCoroutine.
    /// </summary>
    public Coroutine StartUnityStartCoroutine(IEnumerator routine)
    {
        return base.StartCoroutine(routine);
    }

    /// <summary>
    /// update is called every frame, on the main thread, until RemoveUpdate.
    /// </summary>
    public void RegisterUpdate(Action update)
    {
        if (update != null)
        {
            _updateHandlers.Add(update);
        }
    }

    public void RemoveUpdate(Action update)
    {
        _updateHandlers.Remove(update);
    }

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    void Update()
    {
        lock (_queueLock)
        {
            _runningActions.AddRange(_queuedActions);
            _queuedActions.Clear();
            for (int i = 0; i < _queuedDelayedActions.Count; i++)
            {
                DelayedAction delayed = _queuedDelayedActions[i];
                delayed.DueTime = Time.time + delayed.Delay;
                _waitingDelayedActions.Add(delayed);
            }
            _queuedDelayedActions.Clear();
        }

        for (int i = 0; i < _waitingDelayedActions.Count; i++)
        {
            if (_waitingDelayedActions[i].DueTime <= Time.time)
            {
                _runningActions.Add(_waitingDelayedActions[i].Action);
                _waitingDelayedActions.RemoveAt(i);
                i--;
            }
        }

        // One failing action is logged and does not keep the others from running.
        for (int i = 0; i < _runningActions.Count; i++)
        {
            try
            {
                _runningActions[i]();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
        _runningActions.Clear();

        // A copy, because an update may remove itself or register another while running.
        Action[] updates = _updateHandlers.ToArray();
        for (int i = 0; i < updates.Length; i++)
        {
            try
            {
                updates[i]();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    /// <summary>
    /// Tells the game the application is quitting (event 10001, which stops the network loop).
    /// </summary>
    void OnApplicationQuit()
    {
        EventDispatcher.Instance.DispatchEvent(10001);
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
