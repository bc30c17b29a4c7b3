// Stand-in for UnityEngine.Object: the base of every engine object (name, Instantiate, Destroy, null-when-destroyed).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;

		// A component's name is its GameObject's, as in Unity.
		public string name
		{
			get
			{
				Component c = this as Component;
				if (c != null && c._gameObject != null) return c._gameObject.name;
				return _name ?? "";
			}
			set
			{
				Component c = this as Component;
				if (c != null && c._gameObject != null) c._gameObject.name = value;
				else _name = value;
			}
		}

		public HideFlags hideFlags { get; set; }

		/// <summary>
		/// Built from the runtime's identity hash, which two live objects can share, whereas
		/// Unity's instance IDs are unique among loaded objects.
		/// </summary>
		public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }
		public override int GetHashCode() { return GetInstanceID(); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original) { return StandInEngine.Clone(original, null, false); }
		public static Object Instantiate(Object original, Transform parent) { return StandInEngine.Clone(original, parent, false); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return StandInEngine.Clone(original, parent, instantiateInWorldSpace); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return StandInEngine.Clone(original, null, false, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return StandInEngine.Clone(original, parent, false, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)StandInEngine.Clone(original, null, false); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)StandInEngine.Clone(original, parent, false); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)StandInEngine.Clone(original, parent, worldPositionStays); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)StandInEngine.Clone(original, null, false, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)StandInEngine.Clone(original, parent, false, position, rotation); }

		public static void Destroy(Object obj) { StandInEngine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { StandInEngine.Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { StandInEngine.DestroyNow(obj); }
		/// <summary>
		/// allowDestroyingAssets is ignored, whereas Unity refuses to destroy an asset unless it is
		/// true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { StandInEngine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target) { StandInEngine.DontDestroyOnLoad(target); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
		public static Object[] FindObjectsOfType(Type type) { return StandInEngine.FindObjectsOfType(type).ToArray(); }
	}

	[Flags]
	public enum HideFlags
	{
		None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8,
		DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61
	}
}
