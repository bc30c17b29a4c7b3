// Stand-in for Unity's serialization at runtime: Instantiate's copy, blank placeholders and wiring of serialized references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static partial class StandInEngine
	{
		static readonly Assembly stubsAssembly = typeof(Object).Assembly;
		static readonly HashSet<Type> engineBases = new HashSet<Type>
		{
			typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform), typeof(GameObject), typeof(ScriptableObject)
		};

		// ---- Instantiate ----

		internal static Object Clone(Object original, Transform parent, bool worldSpace)
		{
			return Clone(original, parent, worldSpace, null, null);
		}

		internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, new Dictionary<Object, Object>());
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone;
			batchDepth++;
			try
			{
				clone = CopyTree(srcGo, map);
				foreach (KeyValuePair<Object, Object> kv in new List<KeyValuePair<Object, Object>>(map))
				{
					if (kv.Key is Component c && !(c is Transform)) CopyFields(kv.Key, kv.Value, map);
					HashSet<string> none;
					if (noneFields.TryGetValue(kv.Key, out none)) noneFields.AddOrUpdate(kv.Value, none);
				}
				clone.name = srcGo.name + "(Clone)";
				Transform t = clone.transform;
				if (parent != null)
				{
					t._parent = parent;
					parent.children.Add(t);
					if (!parent.gameObject.isAsset) SetScene(clone, parent.gameObject.sceneHandle);
					if (worldSpace && position == null)
					{
						t.position = srcGo.transform.position;
						t.rotation = srcGo.transform.rotation;
					}
				}
				else
				{
					clone.sceneHandle = activeScene.handle;
					SetScene(clone, activeScene.handle);
					activeScene.roots.Add(clone);
				}
				if (position != null) t.position = position.Value;
				if (rotation != null) t.rotation = rotation.Value;
				foreach (Object o in map.Values)
					if (o is Component c && !(c is Transform)) Fill(c, 0);
			}
			finally
			{
				batchDepth--;
			}
			if (batchDepth == 0) Activate(clone);
			if (original is Component oc) return map[oc];
			return clone;
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name, false, src.transform is RectTransform);
			g.blank = src.blank;
			g._activeSelf = src._activeSelf;
			g.tag = src.tag;
			g.layer = src.layer;
			map[src] = g;
			Transform st = src.transform, dt = g.transform;
			map[st] = dt;
			dt._localPosition = st._localPosition;
			dt._localRotation = st._localRotation;
			dt._localScale = st._localScale;
			if (st is RectTransform sr && dt is RectTransform dr)
			{
				dr.anchorMin = sr.anchorMin; dr.anchorMax = sr.anchorMax; dr.pivot = sr.pivot; dr.sizeDelta = sr.sizeDelta;
			}
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n._gameObject = g;
				if (c is Behaviour b) ((Behaviour)n)._enabled = b._enabled;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in st.children)
			{
				if (child.gameObject.destroyed) continue;
				GameObject cg = CopyTree(child.gameObject, map);
				cg.transform._parent = dt;
				dt.children.Add(cg.transform);
			}
			return g;
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
			if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			if (f.DeclaringType.Assembly == stubsAssembly) return true;
			return f.IsPublic || HasAttribute(f, "SerializeField") || HasAttribute(f, "SerializeReference");
		}

		static bool HasAttribute(MemberInfo m, string name)
		{
			foreach (object a in m.GetCustomAttributes(true))
			{
				string n = a.GetType().Name;
				if (n == name || n == name + "Attribute") return true;
			}
			return false;
		}

		static IEnumerable<FieldInfo> SerializedFields(Type t)
		{
			for (Type x = t; x != null && x != typeof(object) && !engineBases.Contains(x); x = x.BaseType)
				foreach (FieldInfo f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (IsSerialized(f)) yield return f;
		}

		static readonly object Skip = new object();

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
		{
			foreach (FieldInfo f in SerializedFields(src.GetType()))
			{
				object v = CopyValue(f.GetValue(src), f.FieldType, map, depth);
				if (v != Skip) f.SetValue(dst, v);
			}
		}

		static object CopyValue(object v, Type declared, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object o)
			{
				Object m;
				return map.TryGetValue(o, out m) ? m : o;
			}
			Type t = v.GetType();
			// a serializable struct of the game's own is copied field by field, so that its references are remapped as well
			if (t.IsPrimitive || t.IsEnum || v is string || (t.IsValueType && (t.Assembly == stubsAssembly || t.Assembly == typeof(object).Assembly || !t.IsSerializable))) return v;
			if (depth > 8) return Skip;
			if (t.IsValueType)
			{
				object n = Activator.CreateInstance(t);
				CopyFields(v, n, map, depth + 1);
				return n;
			}
			if (v is Array a)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e = CopyValue(a.GetValue(i), t.GetElementType(), map, depth + 1);
					if (e != Skip) n.SetValue(e, i);
				}
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v)
				{
					object c = CopyValue(e, t.GetGenericArguments()[0], map, depth + 1);
					n.Add(c == Skip ? null : c);
				}
				return n;
			}
			if (v is Events.UnityEventBase ue)
			{
				Events.UnityEventBase n = (Events.UnityEventBase)Activator.CreateInstance(t, true);
				foreach (Events.PersistentCall p in ue.persistentCalls)
				{
					Object m;
					n.persistentCalls.Add(p.With(map.TryGetValue(p.target, out m) ? m : p.target));
				}
				return n;
			}
			if (IsSerializableClass(t))
			{
				object n = Activator.CreateInstance(t, true);
				CopyFields(v, n, map, depth + 1);
				return n;
			}
			return Skip;
		}

		static bool IsSerializableClass(Type t)
		{
			if (t.IsAbstract || t.IsInterface || t.Assembly == typeof(object).Assembly || t.ContainsGenericParameters) return false;
			if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
			if (!t.IsSerializable && !HasAttribute(t, "Serializable")) return false;
			return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		// ---- serialized references filled with blank objects ----

		const int MaxFillDepth = 4;
		const int FillBudget = 3000;
		static int fillBudgetLeft;
		static int fillNesting;

		// Gives the component what a prefab would have wired: blank objects in null references (each in a blank group of
		// its own), empty arrays and lists, "" in strings, fresh instances of serializable classes. Components created for
		// references are filled in turn, down to MaxFillDepth; a reference to a game MonoBehaviour already on the object or
		// above it reuses that one.
		internal static void Fill(Object c, int depth)
		{
			if (fillNesting == 0) fillBudgetLeft = FillBudget;
			fillNesting++;
			batchDepth++;
			try
			{
				foreach (FieldInfo f in SerializedFields(c.GetType()))
				{
					if (HasAttribute(f, "HideInInspector")) continue;
					if (f.DeclaringType.Assembly == stubsAssembly && !f.IsPublic && !HasAttribute(f, "SerializeField")) continue;
					object cur = f.GetValue(c);
					HashSet<string> none;
					if (cur != null || (noneFields.TryGetValue(c, out none) && none.Contains(f.Name))) continue;
					object v = BlankValue(f.FieldType, f.Name, c, depth);
					if (v != null) f.SetValue(c, v);
				}
			}
			finally
			{
				batchDepth--;
				fillNesting--;
			}
		}

		static object BlankValue(Type t, string fieldName, Object owner, int depth)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			if (!typeof(Object).IsAssignableFrom(t))
			{
				if (typeof(Events.UnityEventBase).IsAssignableFrom(t) && !t.IsAbstract) return Activator.CreateInstance(t, true);
				if (t.IsClass && IsSerializableClass(t) && depth < MaxFillDepth)
				{
					object n = Activator.CreateInstance(t, true);
					return n;
				}
				return null;
			}
			if (fillBudgetLeft <= 0 || t == typeof(Object)) return null;
			GameObject go = owner is Component oc ? oc.gameObject : null;
			if (go == null && (typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject)))
			{
				// an asset's reference to a prefab: a blank template
				go = new GameObject(fieldName, true, true) { blank = true };
				fillBudgetLeft--;
				if (t == typeof(GameObject)) return go;
				if (typeof(Transform).IsAssignableFrom(t)) return go.transform;
				Type ct = Concrete(t);
				return ct == null ? null : AddComponent(go, ct, depth + 1 < MaxFillDepth ? depth + 1 : -1);
			}
			if (t == typeof(Animation)) return go.FindComponent(t) ?? AddComponent(go, t, -1); // a legacy Animation plays on its own object: a widget's sits on the widget
			if (typeof(Component).IsAssignableFrom(t))
			{
				if (typeof(MonoBehaviour).IsAssignableFrom(t) && t.Assembly != stubsAssembly)
					for (Transform a = go.transform; a != null; a = a.parent)
					{
						Component found = a.gameObject.FindComponent(t);
						if (found != null) return found;
					}
				Type concrete = Concrete(t);
				if (concrete == null) return null;
				fillBudgetLeft--;
				GameObject child = Wired(go, fieldName);
				if (typeof(Transform).IsAssignableFrom(concrete)) return child.transform;
				return AddComponent(child, concrete, depth + 1 < MaxFillDepth ? depth + 1 : -1);
			}
			if (t == typeof(GameObject))
			{
				fillBudgetLeft--;
				return Wired(go, fieldName);
			}
			fillBudgetLeft--;
			return BlankAsset(t, fieldName, depth + 1);
		}

		// A blank wired into a field of the owner's: in a blank group of its own, as a prefab has it (the code often
		// switches a reference's parent on and off).
		static GameObject Wired(GameObject owner, string name)
		{
			return NewChild(NewChild(owner, name + "Group"), name);
		}

		static GameObject NewChild(GameObject parent, string name)
		{
			GameObject child = new GameObject(name, parent.isAsset, true) { blank = true };
			child.transform._parent = parent.transform;
			parent.transform.children.Add(child.transform);
			child.sceneHandle = parent.sceneHandle;
			return child;
		}

		static readonly Dictionary<Type, Type> concreteCache = new Dictionary<Type, Type>();

		// The type itself, or for an abstract type the first concrete engine subclass by name (Graphic -> Image).
		static Type Concrete(Type t)
		{
			if (!t.IsAbstract && !t.IsInterface) return t;
			Type r;
			if (concreteCache.TryGetValue(t, out r)) return r;
			List<Type> cands = new List<Type>();
			foreach (Type x in LoadableTypes(t.Assembly))
				if (t.IsAssignableFrom(x) && !x.IsAbstract && !x.IsInterface && !x.ContainsGenericParameters &&
					x.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null) cands.Add(x);
			cands.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
			r = cands.Count > 0 ? cands[0] : null;
			concreteCache[t] = r;
			return r;
		}

		static Type[] LoadableTypes(Assembly a)
		{
			try { return a.GetTypes(); }
			catch (ReflectionTypeLoadException e) { return Array.FindAll(e.Types, x => x != null); }
		}

		// A blank engine object that is not a GameObject or component: Sprite, Material, AudioClip, ScriptableObject ...
		// It takes the fields of its values; a ScriptableObject is then filled down from fillDepth (none if negative) before
		// its Awake/OnEnable, as if deserialized.
		internal static Object BlankAsset(Type t, string name, int fillDepth = -1, JsonElement? values = null, ValueScope scope = null)
		{
			Type c = Concrete(t);
			if (c == null) return null;
			Object o = (Object)Activator.CreateInstance(c, true);
			o.name = name;
			if (values != null) ApplyFields(o, values.Value, null, scope ?? new ValueScope { source = name });
			if (o is ScriptableObject)
			{
				if (fillDepth >= 0 && fillDepth < MaxFillDepth) Fill(o, fillDepth);
				Call(o, FindMessage(c, "Awake"));
				Call(o, FindMessage(c, "OnEnable"));
			}
			return o;
		}

		// ---- placeholders for what the project doesn't hold ----

		static Dictionary<string, Type> behaviourTypes;
		static int behaviourTypesAssemblies;

		// A MonoBehaviour subclass of that name in any loaded assembly (exact name first, then ignoring case).
		internal static Type FindBehaviourType(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			Assembly[] all = AppDomain.CurrentDomain.GetAssemblies();
			if (behaviourTypes == null || behaviourTypesAssemblies != all.Length)
			{
				Dictionary<string, Type> d = new Dictionary<string, Type>();
				foreach (Assembly a in all)
				{
					if (a.IsDynamic) continue;
					string an = a.GetName().Name;
					if (an.StartsWith("System") || an.StartsWith("Microsoft") || an.StartsWith("xunit") || an == "netstandard" || an == "mscorlib") continue;
					foreach (Type t in LoadableTypes(a))
						if (typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters &&
							(!d.ContainsKey(t.Name) || d[t.Name].Assembly == stubsAssembly)) d[t.Name] = t;
				}
				behaviourTypes = d;
				behaviourTypesAssemblies = all.Length;
			}
			Type r;
			if (behaviourTypes.TryGetValue(name, out r)) return r;
			foreach (KeyValuePair<string, Type> kv in behaviourTypes)
				if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)) return kv.Value;
			return null;
		}

		internal static Type FindType(string name, Type baseType)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (a.IsDynamic) continue;
				foreach (Type t in LoadableTypes(a))
					if ((t.Name == name || t.FullName == name) && baseType.IsAssignableFrom(t) && !t.IsAbstract) return t;
			}
			return null;
		}

		/// <summary>A blank prefab template (not in a scene, no lifecycle; Instantiate clones it). It carries what its values
		/// describe, and if a MonoBehaviour of the game is named like it, that component, its references filled.</summary>
		internal static GameObject PlaceholderPrefab(string name, Type withComponent = null, JsonElement? values = null)
		{
			GameObject go = new GameObject(name, true, true) { blank = true };
			if (values != null) ApplyObject(go, values.Value, new ValueScope { root = go, source = name });
			Type named = FindBehaviourType(name);
			if (named != null && go.FindComponent(named) == null) AddComponent(go, named, 0);
			if (withComponent != null && go.FindComponent(withComponent) == null) AddComponent(go, withComponent, 0);
			return go;
		}

		/// <summary>GetComponent/GetComponentInChildren's answer when nothing is found: on a blank object that the
		/// stand-in made (placeholder prefab or scene root, blank wired into a field, their clones), a concrete game
		/// MonoBehaviour or stub UI component that the missing prefab would have carried is added (wired) and returned:
		/// on the object itself, or for GetComponentInChildren on a new blank child named after the type (so that two
		/// panels asked of one prefab don't share an object), unless an inactive one is there already; on any other
		/// object, or for other types, null as in Unity.</summary>
		internal static Component AddToBlank(GameObject go, Type type, bool inChild = false)
		{
			if (!go.blank || go.destroyed || !Inventable(type)) return null;
			if (inChild && go.GetComponentsInChildren(type, true).Length > 0) return null;
			return AddComponent(inChild ? NewChild(go, type.Name) : go, type, true);
		}

		static readonly string[] uiNamespaces = { "UnityEngine.UI", "UnityEngine.UI.Extensions", "UnityEngine.EventSystems", "TMPro" };

		static bool Inventable(Type t)
		{
			if (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract || t.ContainsGenericParameters || typeof(Transform).IsAssignableFrom(t)) return false;
			if (t.Assembly != stubsAssembly) return typeof(MonoBehaviour).IsAssignableFrom(t);
			return Array.IndexOf(uiNamespaces, t.Namespace) >= 0 || t == typeof(Animator) || t == typeof(MegaShapeArc);
		}

		/// <summary>A blank asset of the requested type: a prefab template for GameObject or a component type, else a blank
		/// object; with the values that the values file of its bundle gives it (StandInEngine.Values.cs).</summary>
		internal static Object Placeholder(Type type, string name, string bundle = null)
		{
			JsonElement? values = AssetValues(bundle, name);
			if (type == null || type == typeof(Object) || type == typeof(GameObject)) return PlaceholderPrefab(name, null, values);
			if (typeof(ScriptableObject).IsAssignableFrom(type))
			{
				if (values != null && values.Value.ValueKind == JsonValueKind.Object)
					foreach (JsonProperty p in values.Value.EnumerateObject())
					{
						Type c = FindType(p.Name, type);
						if (c != null) return BlankAsset(c, name, 0, p.Value);
					}
				return BlankAsset(type, name, 0);
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				Type c = Concrete(type);
				GameObject go = PlaceholderPrefab(name, c == null || typeof(Transform).IsAssignableFrom(c) ? null : c, values);
				return go.FindComponent(type);
			}
			return BlankAsset(type, name);
		}
	}
}
