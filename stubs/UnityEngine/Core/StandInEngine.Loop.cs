// Stand-in for the Unity player loop: the frame, Time, the mouse's messages, coroutines and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static partial class StandInEngine
	{
		// ---- time ----
		internal static float time, deltaTime, unscaledDeltaTime, fixedTime, levelLoadTime;
		internal static double unscaledTime;
		internal static int frameCount;
		internal static float timeScale = 1f;
		internal static float fixedDeltaTime = 0.02f;
		static float fixedAccumulator;
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static long virtualTicks;        // frame time run so far, as Stopwatch-independent ticks (100 ns)
		static long realtimeBase;        // clock offset after Reset
		internal static bool inFrame;

		// Wall-clock seconds, or frame time run if frames ran faster than the clock: readable from any thread.
		internal static float RealtimeSinceStartup()
		{
			// Wall time here counts from the last ResetAll, not from start-up as Unity's
			// Time.realtimeSinceStartup does.
			double wall = (clock.Elapsed.Ticks - Interlocked.Read(ref realtimeBase)) / 1e7;
			double run = Interlocked.Read(ref virtualTicks) / 1e7;
			return (float)Math.Max(wall, run);
		}

		static void Frame(float dt)
		{
			if (inFrame) throw new InvalidOperationException("RunFrame called from inside a frame.");
			inFrame = true;
			try
			{
				frameCount++;
				unscaledDeltaTime = dt;
				deltaTime = dt * timeScale;
				unscaledTime += dt;
				time += deltaTime;
				Interlocked.Add(ref virtualTicks, (long)(dt * 1e7));

				RunSceneLoads();
				behaviours.RemoveAll(b => b.destroyed);
				RunStarts();
				SendMouseEvents();
				fixedAccumulator += deltaTime;
				// Unity caps the time one frame can feed this loop at Time.maximumDeltaTime, but
				// this stub has no cap: a 1 s frame at the default 0.02 s step runs FixedUpdate 50
				// times.
				while (fixedDeltaTime > 0f && fixedAccumulator >= fixedDeltaTime)
				{
					fixedAccumulator -= fixedDeltaTime;
					fixedTime += fixedDeltaTime;
					CallAll(m => m.FixedUpdate);
				}
				CallAll(m => m.Update);
				RunInvokes();
				RunCoroutines(false);
				CallAll(m => m.LateUpdate);
				RunCoroutines(true);
				RunPendingDestroys();
			}
			finally
			{
				inFrame = false;
			}
		}

		static void RunStarts()
		{
			while (pendingStart.Count > 0)
			{
				MonoBehaviour[] batch = pendingStart.ToArray();
				pendingStart.Clear();
				foreach (MonoBehaviour mb in batch)
				{
					if (mb.destroyed || mb.started || !mb.enableCalled) continue;
					mb.started = true;
					object r = Call(mb, MessagesOf(mb.GetType()).Start);
					if (r is IEnumerator e) StartCoroutine(mb, e);
				}
			}
		}

		static void CallAll(Func<Messages, MethodInfo> pick)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.destroyed || !mb.started || !mb.enableCalled) continue;
				MethodInfo m = pick(MessagesOf(mb.GetType()));
				if (m != null) Call(mb, m);
			}
		}

		// ---- the mouse's messages ----
		static Collider mouseOver, mousePressed;

		// As Unity sends them before Update, while the player's finger (Input's mouse) is down or has just lifted: the
		// collider it presses gets OnMouseDown; on the lift the pressed one gets OnMouseUp, and OnMouseUpAsButton too when
		// the finger is still over it; as the collider under it changes (a ray through the main camera), the old one gets
		// OnMouseExit and the new one OnMouseEnter. Each message goes to the collider's object (SendMessage).
		static void SendMouseEvents()
		{
			// Unity sends OnMouseEnter, OnMouseExit and OnMouseOver while the pointer only hovers,
			// and OnMouseDrag while it is held. This stub sends none of these while no button is
			// down, and never sends OnMouseOver or OnMouseDrag.
			if (!Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0)) return;
			Camera cam = Camera.Tagged();
			RaycastHit hit;
			Collider over = cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider : null;
			if (Input.GetMouseButtonDown(0))
			{
				mousePressed = over;
				SendMouse(over, "OnMouseDown");
			}
			else if (Input.GetMouseButtonUp(0))
			{
				SendMouse(mousePressed, "OnMouseUp");
				if (mousePressed != null && mousePressed == over) SendMouse(over, "OnMouseUpAsButton");
				mousePressed = null;
			}
			if (over == mouseOver) return;
			SendMouse(mouseOver, "OnMouseExit");
			mouseOver = over;
			SendMouse(over, "OnMouseEnter");
		}

		static void SendMouse(Collider c, string message)
		{
			if (c != null) SendMessage(c.gameObject, message, null, SendMessageOptions.DontRequireReceiver, false);
		}

		// ---- coroutines ----
		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			return StartCoroutine(owner, routine, null);
		}

		static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (owner.destroyed || owner.gameObject == null || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine, methodName);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName, object value, bool hasValue)
		{
			MethodInfo m = null;
			for (Type x = owner.GetType(); x != null && m == null; x = x.BaseType)
				foreach (MethodInfo cand in x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (cand.Name == methodName && cand.GetParameters().Length == (hasValue ? 1 : 0) && typeof(IEnumerator).IsAssignableFrom(cand.ReturnType)) { m = cand; break; }
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator e = (IEnumerator)m.Invoke(owner, hasValue ? new[] { value } : null);
			return StartCoroutine(owner, e, methodName);
		}

		internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)owner && co.routine == routine) co.done = true;
		}

		internal static void StopCoroutine(MonoBehaviour owner, Coroutine routine)
		{
			if (routine != null && routine.owner == (object)owner) routine.done = true;
		}

		internal static void StopCoroutine(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)owner && co.methodName == methodName) co.done = true;
		}

		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)owner) co.done = true;
		}

		// Runs the coroutine until its next wait.
		static void Step(Coroutine co)
		{
			co.endOfFrame = false;
			co.waitCoroutine = null;
			co.waitOperation = null;
			co.resumeTime = float.MinValue;
			co.resumeFrame = 0;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					co.done = true;
					return;
				}
				if (co.done) return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (y is Coroutine other)
				{
					if (other.done) continue;
					co.waitCoroutine = other;
					return;
				}
				if (y is WaitForSeconds ws) { co.resumeTime = time + ws.seconds; co.resumeFrame = frameCount + 1; return; }
				if (y is WaitForEndOfFrame) { co.endOfFrame = true; return; }
				if (y is AsyncOperation op) { co.waitOperation = op; co.resumeFrame = frameCount + 1; return; }
				co.resumeFrame = frameCount + 1;
				return;
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (endOfFrame) return co.endOfFrame;
			if (co.endOfFrame) return false;
			if (co.waitCoroutine != null) return co.waitCoroutine.done;
			if (frameCount < co.resumeFrame) return false;
			if (co.waitOperation != null) return co.waitOperation.isDone;
			return time >= co.resumeTime;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || co.owner.gameObject == null || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (Ready(co, endOfFrame)) Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- Invoke timers ----
		sealed class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public float repeat;
			public bool cancelled;
		}

		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();

		internal static void Invoke(MonoBehaviour target, string methodName, float delay, float repeat)
		{
			invokes.Add(new InvokeEntry { target = target, method = methodName, due = time + Math.Max(0f, delay), repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour target, string methodName)
		{
			foreach (InvokeEntry e in invokes)
				if (e.target == (object)target && (methodName == null || e.method == methodName)) e.cancelled = true;
			invokes.RemoveAll(e => e.cancelled);
		}

		internal static bool IsInvoking(MonoBehaviour target, string methodName)
		{
			foreach (InvokeEntry e in invokes)
				if (!e.cancelled && e.target == (object)target && (methodName == null || e.method == methodName)) return true;
			return false;
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.cancelled || e.due > time) continue;
				if (e.target.destroyed) { e.cancelled = true; continue; }
				if (e.repeat > 0f) e.due += e.repeat; else e.cancelled = true;
				MethodInfo m = null;
				for (Type x = e.target.GetType(); x != null && m == null; x = x.BaseType)
					m = x.GetMethod(e.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m == null) { Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called."); e.cancelled = true; continue; }
				Call(e.target, m);
			}
			invokes.RemoveAll(e => e.cancelled);
		}

		// ---- reset ----
		static void ResetAll()
		{
			if (inFrame) throw new InvalidOperationException("Reset called from inside a frame.");
			foreach (SceneData s in scenes.ToArray())
				foreach (GameObject g in s.roots.ToArray()) DestroyNow(g);
			scenes.Clear();
			dontDestroyScene = null;
			behaviours.Clear();
			pendingStart.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingLoads.Clear();
			mouseOver = mousePressed = null;
			AssetBundle.UnloadAllAssetBundles(true);
			time = deltaTime = unscaledDeltaTime = fixedTime = levelLoadTime = fixedAccumulator = 0f;
			unscaledTime = 0;
			frameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			Interlocked.Exchange(ref virtualTicks, 0);
			Interlocked.Exchange(ref realtimeBase, clock.Elapsed.Ticks);
			QuitRequested = false;
			CreateStartScene();
		}
	}
}
