// Stand-in for UnityEngine.GameObject: a node of the object hierarchy holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool _activeSelf = true;
		internal bool isAsset;          // a prefab template: no lifecycle, not in a scene
		internal bool dontDestroyOnLoad;
		internal bool blank;            // made by the stand-in for content the project doesn't hold: lacking components get added
		internal int sceneHandle;
		Transform _transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { StandInEngine.Register(this); }
		public GameObject(string name, params Type[] components) : this(name, false, Array.IndexOf(components, typeof(RectTransform)) >= 0)
		{
			StandInEngine.Register(this);
			foreach (Type t in components) if (GetComponent(t) == null) AddComponent(t);
		}
		// Not yet in a scene: the caller places it (a root, a child, or an asset when asset is true).
		internal GameObject(string name, bool asset, bool rect = false)
		{
			this.name = name;
			isAsset = asset;
			_transform = rect ? new RectTransform() : new Transform();
			_transform._gameObject = this;
			this.components.Add(_transform);
		}

		public Transform transform { get { return _transform; } }
		internal void ReplaceTransform(Transform t) { _transform = t; components[0] = t; }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any int is stored here, whereas Unity reports an error for a layer outside 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted and CompareTag is a plain string comparison, whereas Unity
		/// reports an error for a tag not defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool CompareTag(string tag) { return this.tag == tag; }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || isAsset || !_activeSelf) return false;
				Transform p = _transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}
		public bool isStatic { get; set; }
		public SceneManagement.Scene scene { get { return new SceneManagement.Scene(sceneHandle); } }

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool before = activeInHierarchy;
			_activeSelf = value;
			StandInEngine.OnActiveChanged(this, before);
		}

		public Component AddComponent(Type componentType) { return StandInEngine.AddComponent(this, componentType, true); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			// When no live component matches, the result comes from StandInEngine.AddToBlank
			// instead of the null that Unity returns; the generic overload, TryGetComponent and
			// GetComponentInChildren fall back the same way.
			return FindComponent(type) ?? StandInEngine.AddToBlank(this, type);
		}
		public T GetComponent<T>()
		{
			foreach (Component c in components) if (!c.destroyed && c is T t) return t;
			return (T)(object)StandInEngine.AddToBlank(this, typeof(T));
		}
		// Unity's own answer, never adding (the stand-in's internal look-ups).
		internal Component FindComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (!c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
			return null;
		}
		public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
		public T[] GetComponents<T>() { List<T> l = new List<T>(); GetComponents(l); return l.ToArray(); }
		public void GetComponents<T>(List<T> results)
		{
			results.Clear();
			foreach (Component c in components) if (!c.destroyed && c is T t) results.Add(t);
		}
		public Component[] GetComponents(Type type) { return Collect(type, false, false).ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : (T)(object)StandInEngine.AddToBlank(this, typeof(T), true);
		}
		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			List<Component> l = Collect(type, true, includeInactive);
			return l.Count > 0 ? l[0] : StandInEngine.AddToBlank(this, type, true);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { List<T> l = new List<T>(); GetComponentsInChildren(includeInactive, l); return l.ToArray(); }
		public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			results.Clear();
			foreach (Component c in Collect(typeof(object), true, includeInactive)) if (c is T t) results.Add(t);
		}
		public Component[] GetComponentsInChildren(Type type) { return Collect(type, true, false).ToArray(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return Collect(type, true, includeInactive).ToArray(); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = _transform; t != null; t = t.parent)
			{
				if (!t.gameObject.activeInHierarchy && !isAsset) continue;
				// Each ancestor goes through GetComponent<T>, so a non-null AddToBlank result on
				// the first active level ends the climb there, while Unity checks each ancestor
				// for an existing component.
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
		public Component GetComponentInParent(Type type)
		{
			for (Transform t = _transform; t != null; t = t.parent)
			{
				if (!t.gameObject.activeInHierarchy && !isAsset) continue;
				Component c = t.gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
		public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			List<T> l = new List<T>();
			for (Transform t = _transform; t != null; t = t.parent)
			{
				if (!includeInactive && !t.gameObject.activeInHierarchy && !isAsset) continue;
				foreach (Component c in t.gameObject.components) if (!c.destroyed && c is T x) l.Add(x);
			}
			return l.ToArray();
		}

		List<Component> Collect(Type type, bool children, bool includeInactive)
		{
			List<Component> l = new List<Component>();
			CollectInto(l, type, children, includeInactive);
			return l;
		}
		void CollectInto(List<Component> l, Type type, bool children, bool includeInactive)
		{
			if (children && !includeInactive && !isAsset && !activeInHierarchy) return;
			if (children && !includeInactive && isAsset && !_activeSelf) return;
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) l.Add(c);
			if (!children) return;
			foreach (Transform child in _transform.children.ToArray()) child.gameObject.CollectInto(l, type, true, includeInactive);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { StandInEngine.SendMessage(this, methodName, value, options, false); }
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null); }
		/// <summary>
		/// Passes DontRequireReceiver, whereas Unity's BroadcastMessage defaults to
		/// RequireReceiver, which reports an error when no component has the method.
		/// </summary>
		public void BroadcastMessage(string methodName, object parameter) { StandInEngine.SendMessage(this, methodName, parameter, SendMessageOptions.DontRequireReceiver, true); }

		public static GameObject Find(string name) { return StandInEngine.FindGameObject(name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) { return StandInEngine.FindGameObjectsWithTag(tag); }
	}
}
