// Stand-in for the Unity runtime's object bookkeeping: scenes and roots, activation, lifecycle messages, Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class StandInEngine
	{
		internal sealed class SceneData
		{
			public int handle;
			public string name;
			public bool isLoaded;
			public readonly List<GameObject> roots = new List<GameObject>();
		}

		internal static readonly List<SceneData> scenes = new List<SceneData>();
		internal static SceneData activeScene;
		static SceneData dontDestroyScene;
		static int nextSceneHandle = 1;
		static int batchDepth;            // > 0 while a hierarchy is being built: lifecycle waits
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();

		static StandInEngine() { CreateStartScene(); }

		static void CreateStartScene()
		{
			activeScene = NewScene("StartScene");
		}

		internal static SceneData NewScene(string name)
		{
			SceneData s = new SceneData { handle = nextSceneHandle++, name = name, isLoaded = true };
			scenes.Add(s);
			return s;
		}

		internal static SceneData SceneByHandle(int handle)
		{
			foreach (SceneData s in scenes) if (s.handle == handle) return s;
			return null;
		}

		// ---- roots and scenes ----

		internal static void Register(GameObject go)
		{
			if (go.isAsset) return;
			go.sceneHandle = activeScene.handle;
			activeScene.roots.Add(go);
		}

		internal static void AddRoot(GameObject go)
		{
			if (go.isAsset) return;
			SceneData s = SceneByHandle(go.sceneHandle) ?? activeScene;
			go.sceneHandle = s.handle;
			if (!s.roots.Contains(go)) s.roots.Add(go);
		}

		internal static void RemoveRoot(GameObject go)
		{
			SceneData s = SceneByHandle(go.sceneHandle);
			if (s != null) s.roots.Remove(go);
		}

		internal static int RootIndex(GameObject go)
		{
			SceneData s = SceneByHandle(go.sceneHandle);
			return s == null ? 0 : Math.Max(0, s.roots.IndexOf(go));
		}

		static void SetScene(GameObject go, int handle)
		{
			go.sceneHandle = handle;
			foreach (Transform c in go.transform.children) SetScene(c.gameObject, handle);
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go == null || go.isAsset) return;
			if (go.transform.parent != null)
			{
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
				return;
			}
			GameObject root = go;
			if (dontDestroyScene == null)
			{
				dontDestroyScene = NewScene("DontDestroyOnLoad");
			}
			if (root.sceneHandle == dontDestroyScene.handle) return;
			RemoveRoot(root);
			SetScene(root, dontDestroyScene.handle);
			dontDestroyScene.roots.Add(root);
		}

		internal static GameObject FindGameObject(string name)
		{
			if (name == null) return null;
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string first = slash < 0 ? path : path.Substring(0, slash);
				foreach (SceneData s in scenes)
					foreach (GameObject r in s.roots)
					{
						if (r.name != first || !r.activeInHierarchy) continue;
						Transform t = slash < 0 ? r.transform : r.transform.Find(path.Substring(slash + 1));
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (GameObject g in AllLiveObjects()) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		internal static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> l = new List<GameObject>();
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws a UnityException.
			foreach (GameObject g in AllLiveObjects()) if (g.tag == tag && g.activeInHierarchy) l.Add(g);
			return l.ToArray();
		}

		internal static List<Object> FindObjectsOfType(Type type)
		{
			List<Object> l = new List<Object>();
			foreach (GameObject g in AllLiveObjects())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) l.Add(g);
				foreach (Component c in g.components) if (!c.destroyed && type.IsInstanceOfType(c)) l.Add(c);
			}
			return l;
		}

		static List<GameObject> AllLiveObjects()
		{
			List<GameObject> l = new List<GameObject>();
			foreach (SceneData s in scenes) foreach (GameObject r in s.roots.ToArray()) Collect(r, l);
			return l;
		}

		static void Collect(GameObject g, List<GameObject> l)
		{
			if (g.destroyed) return;
			l.Add(g);
			foreach (Transform c in g.transform.children) Collect(c.gameObject, l);
		}

		// ---- lifecycle messages ----

		internal sealed class Messages
		{
			public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy;
		}

		static readonly Dictionary<Type, Messages> messageCache = new Dictionary<Type, Messages>();

		internal static Messages MessagesOf(Type t)
		{
			Messages m;
			if (messageCache.TryGetValue(t, out m)) return m;
			m = new Messages
			{
				Awake = FindMessage(t, "Awake"),
				OnEnable = FindMessage(t, "OnEnable"),
				Start = FindMessage(t, "Start"),
				Update = FindMessage(t, "Update"),
				LateUpdate = FindMessage(t, "LateUpdate"),
				FixedUpdate = FindMessage(t, "FixedUpdate"),
				OnDisable = FindMessage(t, "OnDisable"),
				OnDestroy = FindMessage(t, "OnDestroy"),
			};
			messageCache[t] = m;
			return m;
		}

		// The most derived method of that name without parameters, whatever its access (as Unity finds messages).
		internal static MethodInfo FindMessage(Type t, string name)
		{
			for (Type x = t; x != null && x != typeof(MonoBehaviour); x = x.BaseType)
			{
				MethodInfo m = x.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null && !m.ContainsGenericParameters) return m;
			}
			return null;
		}

		internal static object Call(object target, MethodInfo m, object[] args = null)
		{
			if (m == null) return null;
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		// Awake and OnEnable for every behaviour in the active part of go's subtree that hasn't had them.
		internal static void Activate(GameObject go)
		{
			if (batchDepth > 0 || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				if (!go.activeInHierarchy) return;
				AwakeAndEnable(mb);
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (!go.activeInHierarchy) return;
				if (child._parent == go.transform) Activate(child.gameObject);
			}
		}

		static void AwakeAndEnable(MonoBehaviour mb)
		{
			if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				behaviours.Add(mb);
				Call(mb, MessagesOf(mb.GetType()).Awake);
			}
			EnableIfDue(mb);
		}

		static void EnableIfDue(MonoBehaviour mb)
		{
			if (mb.destroyed || !mb._enabled || mb.enableCalled || !mb.gameObject.activeInHierarchy) return;
			mb.enableCalled = true;
			Call(mb, MessagesOf(mb.GetType()).OnEnable);
			if (!mb.started && !pendingStart.Contains(mb)) pendingStart.Add(mb);
		}

		static void DisableIfEnabled(MonoBehaviour mb)
		{
			if (!mb.enableCalled) return;
			mb.enableCalled = false;
			Call(mb, MessagesOf(mb.GetType()).OnDisable);
		}

		// OnDisable (and coroutines stopped) for every behaviour under go that is no longer active.
		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				StopAllCoroutines(mb);
				DisableIfEnabled(mb);
			}
			foreach (Transform child in go.transform.children.ToArray()) Deactivate(child.gameObject);
		}

		internal static void OnActiveChanged(GameObject go, bool before)
		{
			bool after = go.activeInHierarchy;
			if (!before && after) Activate(go);
			else if (before && !after) Deactivate(go);
		}

		internal static void OnParentChanged(GameObject go, bool before)
		{
			Transform p = go.transform.parent;
			if (p != null && !go.isAsset) SetScene(go, p.gameObject.sceneHandle);
			OnActiveChanged(go, before);
		}

		internal static void OnEnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.awoken || mb.destroyed || mb.gameObject == null || !mb.gameObject.activeInHierarchy) return;
			if (mb._enabled) EnableIfDue(mb);
			else DisableIfEnabled(mb);
		}

		// ---- components ----

		internal static Component AddComponent(GameObject go, Type type, bool fill)
		{
			return AddComponent(go, type, fill ? 0 : -1);
		}

		internal static Component AddComponent(GameObject go, Type type, int fillDepth)
		{
			if (go == null || go.destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent: '" + type + "' is not a concrete Component type.");
				return null;
			}
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type == typeof(RectTransform) && !(go.transform is RectTransform)) ToRectTransform(go);
				return go.transform;
			}
			int componentsBefore = go.components.Count, childrenBefore = go.transform.children.Count;
			batchDepth++;
			Component c;
			try
			{
				// Unlike Unity, [DisallowMultipleComponent] is not checked here. Unity logs an
				// error and returns null when such a component is already on the object. This stub
				// adds a second one.
				foreach (Type req in RequiredComponents(type))
					if (req != type && go.FindComponent(req) == null && !req.IsAbstract) AddComponent(go, req, fillDepth);
				c = (Component)Activator.CreateInstance(type, true);
				c._gameObject = go;
				go.components.Add(c);
				if (fillDepth >= 0) Fill(c, fillDepth);
			}
			finally
			{
				batchDepth--;
			}
			if (batchDepth == 0 && go.activeInHierarchy)
			{
				// only what this call added: the component, the ones it requires, the children made for its references
				for (int i = componentsBefore; i < go.components.Count && go.activeInHierarchy; i++)
					if (go.components[i] is MonoBehaviour mb) AwakeAndEnable(mb);
				List<Transform> kids = go.transform.children;
				for (int i = childrenBefore; i < kids.Count && go.activeInHierarchy; i++) Activate(kids[i].gameObject);
			}
			return c;
		}

		static void ToRectTransform(GameObject go)
		{
			Transform old = go.transform;
			RectTransform rt = new RectTransform();
			rt._gameObject = go;
			rt._localPosition = old._localPosition;
			rt._localRotation = old._localRotation;
			rt._localScale = old._localScale;
			rt._parent = old._parent;
			if (old._parent != null)
			{
				int i = old._parent.children.IndexOf(old);
				old._parent.children[i] = rt;
			}
			foreach (Transform c in old.children) { c._parent = rt; rt.children.Add(c); }
			old.children.Clear();
			go.ReplaceTransform(rt);
			old.destroyed = true;
		}

		static readonly Dictionary<Type, List<Type>> requiredCache = new Dictionary<Type, List<Type>>();

		// Types named by [RequireComponent] on the type and its bases (read by reflection).
		static List<Type> RequiredComponents(Type type)
		{
			List<Type> l;
			if (requiredCache.TryGetValue(type, out l)) return l;
			l = new List<Type>();
			foreach (object a in type.GetCustomAttributes(true))
			{
				if (a.GetType().Name != "RequireComponent") continue;
				foreach (FieldInfo f in a.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.FieldType == typeof(Type) && f.GetValue(a) is Type t && !l.Contains(t)) l.Add(t);
				foreach (PropertyInfo p in a.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
					if (p.PropertyType == typeof(Type) && p.GetIndexParameters().Length == 0 && p.GetValue(a) is Type t && !l.Contains(t)) l.Add(t);
			}
			requiredCache[type] = l;
			return l;
		}

		internal static void SendMessage(GameObject go, string methodName, object value, SendMessageOptions options, bool broadcast)
		{
			bool found = false;
			List<GameObject> targets = new List<GameObject>();
			if (broadcast) Collect(go, targets); else targets.Add(go);
			foreach (GameObject g in targets)
			{
				if (broadcast && !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (!(c is MonoBehaviour) || c.destroyed) continue;
					for (Type x = c.GetType(); x != null && x != typeof(MonoBehaviour); x = x.BaseType)
					{
						MethodInfo m = null;
						foreach (MethodInfo cand in x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							if (cand.Name != methodName || cand.ContainsGenericParameters) continue;
							ParameterInfo[] ps = cand.GetParameters();
							if (ps.Length == 0 || (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))) { m = cand; break; }
						}
						if (m == null) continue;
						found = true;
						Call(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
						break;
					}
				}
			}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// ---- destroy ----

		sealed class PendingDestroy
		{
			public Object target;
			public float due;
		}

		static readonly List<PendingDestroy> pendingDestroy = new List<PendingDestroy>();

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			pendingDestroy.Add(new PendingDestroy { target = obj, due = Time.time + Math.Max(0f, t) });
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject go) DestroyGameObject(go);
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (obj is Component c) DestroyComponent(c);
			else obj.destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.activeInHierarchy) Deactivate(go);
			DestroyTree(go);
			Transform p = go.transform._parent;
			if (p != null) p.children.Remove(go.transform);
			else RemoveRoot(go);
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed)
				{
					StopAllCoroutines(mb);
					CancelInvoke(mb, null);
					if (mb.awoken) Call(mb, MessagesOf(mb.GetType()).OnDestroy);
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				StopAllCoroutines(mb);
				CancelInvoke(mb, null);
				DisableIfEnabled(mb);
				if (mb.awoken) Call(mb, MessagesOf(mb.GetType()).OnDestroy);
			}
			c.destroyed = true;
			if (c.gameObject != null) c.gameObject.components.Remove(c);
		}

		static void RunPendingDestroys()
		{
			if (pendingDestroy.Count == 0) return;
			List<PendingDestroy> due = pendingDestroy.FindAll(p => p.due <= Time.time);
			pendingDestroy.RemoveAll(p => p.due <= Time.time);
			foreach (PendingDestroy p in due) DestroyNow(p.target);
		}
	}

	/// <summary>
	/// Unity's MissingReferenceException derives from SystemException, while this one derives
	/// straight from Exception, so a catch for SystemException does not take it here.
	/// </summary>
	public class MissingReferenceException : Exception
	{
		public MissingReferenceException() { }
		public MissingReferenceException(string message) : base(message) { }
	}
}
