// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent with runtime listeners and the persistent calls
// that a prefab or scene wires (from the stand-in's values files: a target object, a method, an optional argument).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
	public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

	public enum PersistentListenerMode { EventDefined = 0, Void = 1, Object = 2, Int = 3, Float = 4, String = 5, Bool = 6 }

	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized] internal readonly List<Delegate> listeners = new List<Delegate>();
		[NonSerialized] internal readonly List<PersistentCall> persistentCalls = new List<PersistentCall>();

		internal void Add(Delegate d) { if (d != null) listeners.Add(d); }
		internal void Remove(Delegate d)
		{
			int i = listeners.LastIndexOf(d);
			if (i >= 0) listeners.RemoveAt(i);
		}
		public void RemoveAllListeners() { listeners.Clear(); }
		public int GetPersistentEventCount() { return persistentCalls.Count; }
		public string GetPersistentMethodName(int index) { return persistentCalls[index].method.Name; }
		public Object GetPersistentTarget(int index) { return persistentCalls[index].target; }
		public void SetPersistentListenerState(int index, UnityEventCallState state) { persistentCalls[index].state = state; }

		// Persistent calls first (a destroyed target is skipped), then the listeners in the order added; one added or
		// removed during Invoke takes effect next time.
		internal void Raise(Action<Delegate> call, params object[] args)
		{
			// An exception from a persistent call or a listener is logged and the remaining calls
			// still run; in Unity an exception thrown by a listener leaves Invoke, so the later
			// listeners are skipped.
			foreach (PersistentCall p in persistentCalls.ToArray())
			{
				if (p.state == UnityEventCallState.Off || !p.target) continue;
				try { p.method.Invoke(p.target, p.hasArg ? new[] { p.arg } : p.method.GetParameters().Length == 0 ? null : args); }
				catch (Exception e) { Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
			}
			foreach (Delegate d in listeners.ToArray())
			{
				try { call(d); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}

	public enum UnityEventCallState { Off = 0, EditorAndRuntime = 1, RuntimeOnly = 2 }

	// A call wired in the prefab or scene: the method on the target, with its own argument or the event's.
	internal sealed class PersistentCall
	{
		public Object target;
		public MethodInfo method;
		public bool hasArg;
		public object arg;
		public UnityEventCallState state = UnityEventCallState.RuntimeOnly;

		public PersistentCall With(Object newTarget)
		{
			PersistentCall c = (PersistentCall)MemberwiseClone();
			c.target = newTarget;
			return c;
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call); }
		public void RemoveListener(UnityAction call) { Remove(call); }
		public void Invoke() { Raise(d => ((UnityAction)d)()); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call); }
		public void RemoveListener(UnityAction<T0> call) { Remove(call); }
		public void Invoke(T0 arg0) { Raise(d => ((UnityAction<T0>)d)(arg0), arg0); }
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { Add(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { Remove(call); }
		public void Invoke(T0 arg0, T1 arg1) { Raise(d => ((UnityAction<T0, T1>)d)(arg0, arg1), arg0, arg1); }
	}

	[Serializable]
	public class UnityEvent<T0, T1, T2> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1, T2> call) { Add(call); }
		public void RemoveListener(UnityAction<T0, T1, T2> call) { Remove(call); }
		public void Invoke(T0 arg0, T1 arg1, T2 arg2) { Raise(d => ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2), arg0, arg1, arg2); }
	}

	[Serializable]
	public class UnityEvent<T0, T1, T2, T3> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1, T2, T3> call) { Add(call); }
		public void RemoveListener(UnityAction<T0, T1, T2, T3> call) { Remove(call); }
		public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3) { Raise(d => ((UnityAction<T0, T1, T2, T3>)d)(arg0, arg1, arg2, arg3), arg0, arg1, arg2, arg3); }
	}
}
