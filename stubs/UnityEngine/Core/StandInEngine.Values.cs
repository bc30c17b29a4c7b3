// Stand-in for what Unity deserializes from a prefab, a scene or a data asset (ScriptableObject): the values the
// project doesn't hold come from plain JSON files that ship beside the bundle, and are applied when the stand-in makes
// the placeholder (prefab template, scene objects, data asset), before the blank filling of what they leave out.
//
// Where: StreamingAssets/Standalone/<bundle name>.values.json, beside the bundle's folder: the bundle "common" has
//   common.values.json, the scene bundle "scene/mainscene" has scene/mainscene.values.json.
// Shape: { "<asset name>": <asset>, ... }, the asset named as the code loads it (no extension, any case):
//   prefab      <object>: its root object.
//   scene       { "<root object name>": <object>, ... } (the objects themselves come from the scene table in
//               SceneManagement.cs; a root not there is made blank).
//   data asset  { "<its class>": <fields> } (a ScriptableObject of that class, or a subclass of the one asked for).
// <object>: { "<component class>": <fields>, ..., "/<child path>": <object>, ..., "activeSelf": false }: each class named is
//   put on the object with those fields (so a blank template carries the class the data names: "FriendItem" where the code
//   asks the prefab for a FriendBaseItem); a "/" key describes a child (made blank if missing; keys apply in order, and a
//   component that a path puts on a child is filled with blanks at once, so a child comes before the fields naming it
//   when its own entry gives that component's fields); "activeSelf": false makes
//   the object start inactive, as saved in the prefab or scene (its behaviours awake when something activates it);
//   "tag": "<tag>" gives it that tag ("MainCamera" for the scene's main camera); "GameObject" the object's own settings
//   ({ "tag": "Player" }), and makes it whole: asked for a component it lacks, it answers null as in Unity (a blank
//   object adds it).
// <fields>: { "<field name>": <value>, ... }, the serialized fields (public or [SerializeField]) of the class and its bases,
//   or of an engine class its settable properties (a Transform's "localPosition", a BoxCollider's "size"):
//   number, string, true/false   a number, string, bool; an enum by name or number.
//   null                         None: a reference the prefab leaves unset (set by the code at run time); the blank
//                                fill leaves it null, in the clones too.
//   [ <value>, ... ]             the elements of an array or List<>.
//   { <fields> }                 a serializable class or struct (a Vector3: { "x": 0, "y": 1, "z": 0 }).
//   <object>                     a GameObject, Transform or component field or element: the blank object of this
//                                prefab or scene wired into it, in a group of its own ({} a plain blank); a component
//                                field takes its type's component there.
//   "<path>"                     the same, but another object of this prefab (path from its root, "" the root) or scene
//                                ("<root>/<child>"), made blank if missing.
//   "<bundle>:<asset>"           another asset: a prefab that the code instantiates (a row template, a panel), a data
//                                asset; its placeholder, with the values of its own entry in that bundle's values file
//                                (a prefab named like a game behaviour carries it: "common:FriendItem").
//   { "<its class>": <fields> }  a data asset of its own (or another engine asset with serialized fields: an animator
//                                controller's { "RuntimeAnimatorController": { "m_DefaultState": "Idle" } }).
//   UnityEvent                   a persistent call, or a list of them: { "target": "<path>", "method": "<Class>.<Method>",
//                                "arg": <value> }: the method of that component on the target ("GameObject.SetActive" for
//                                the object itself; a bare method name: the first component that has it), called with
//                                "arg" if given, else with the event's arguments.
// Example, scene/loginscenenew.values.json: the login scene's server-list panel with three status markers, its popup's
// row template another asset, described beside it:
//   { "LoginScene": { "LoginScene": { "LoginSceneController": { "ServerListPanel": { "SerListPanel": {
//       "StateGO": [ {}, {}, {} ],
//       "_curPopPanel": { "SerListPopPanel": { "ItemPref": "scene/loginscenenew:SerListPopItem" } } } } } } },
//     "SerListPopItem": { "SerListPopItem": { "StateGO": [ {}, {}, {} ] } } }
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine
{
	public static partial class StandInEngine
	{
		static readonly Dictionary<string, JsonElement?> valuesFiles = new Dictionary<string, JsonElement?>();
		static readonly Dictionary<string, Object> assetRefs = new Dictionary<string, Object>();
		// The fields that the values leave None, by component (a clone takes its original's).
		static readonly ConditionalWeakTable<Object, HashSet<string>> noneFields = new ConditionalWeakTable<Object, HashSet<string>>();

		// Where one asset's paths lead (its prefab root, or its scene's roots), and its name for the error messages.
		internal sealed class ValueScope
		{
			public GameObject root;
			public SceneData scene;
			public string source;
		}

		static JsonElement? ValuesFile(string bundle)
		{
			string file = Path.Combine(StreamingAssetsPath, "Standalone", bundle + ".values.json");
			JsonElement? root;
			if (valuesFiles.TryGetValue(file, out root)) return root;
			if (File.Exists(file))
			{
				try
				{
					using (JsonDocument d = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
						root = d.RootElement.Clone();
				}
				catch (JsonException e)
				{
					Debug.LogError("values file " + file + ": " + e.Message);
				}
			}
			valuesFiles[file] = root;
			return root;
		}

		// The values of the asset of that name in its bundle's values file, if any.
		internal static JsonElement? AssetValues(string bundle, string asset)
		{
			JsonElement? f = bundle == null ? null : ValuesFile(bundle);
			if (f == null || f.Value.ValueKind != JsonValueKind.Object) return null;
			foreach (JsonProperty p in f.Value.EnumerateObject())
				if (string.Equals(p.Name, asset, StringComparison.OrdinalIgnoreCase)) return p.Value;
			return null;
		}

		// A scene's values: in the values file of a loaded bundle (the scene's own), else beside the scene bundle of its
		// name (the first scene is built into the player: no bundle of it is loaded).
		static JsonElement? SceneValues(string scene)
		{
			foreach (AssetBundle b in AssetBundle.GetAllLoadedAssetBundles())
			{
				JsonElement? v = AssetValues(b.name, scene);
				if (v != null) return v;
			}
			return AssetValues("scene/" + scene.ToLowerInvariant(), scene);
		}

		static void ValuesError(ValueScope s, string message)
		{
			Debug.LogError("values of " + s.source + ": " + message);
		}

		// The object at that path of the prefab or scene, made blank where missing.
		static GameObject PathObject(ValueScope s, string path)
		{
			string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			GameObject go = s.root;
			int i = 0;
			if (go == null)
			{
				if (s.scene == null || parts.Length == 0)
				{
					ValuesError(s, "no object at \"" + path + "\"");
					return null;
				}
				go = s.scene.roots.Find(r => r.name == parts[0] && !r.destroyed);
				if (go == null)
				{
					go = new GameObject(parts[0], false, true) { blank = true, sceneHandle = s.scene.handle };
					s.scene.roots.Add(go);
				}
				i = 1;
			}
			for (; i < parts.Length; i++)
			{
				Transform t = go.transform.Find(parts[i]);
				go = t != null ? t.gameObject : NewChild(go, parts[i]);
			}
			return go;
		}

		static Type ComponentType(string name)
		{
			return FindBehaviourType(name) ?? FindType(name, typeof(Component));
		}

		// Puts on go the components the description names, with their fields, and describes its children.
		static void ApplyObject(GameObject go, JsonElement desc, ValueScope s)
		{
			if (desc.ValueKind != JsonValueKind.Object)
			{
				ValuesError(s, go.name + ": an object is described by a JSON object, not " + desc.ValueKind);
				return;
			}
			foreach (JsonProperty p in desc.EnumerateObject())
			{
				if (p.Name == "activeSelf")
				{
					if (p.Value.ValueKind == JsonValueKind.True || p.Value.ValueKind == JsonValueKind.False) go._activeSelf = p.Value.GetBoolean();
					else ValuesError(s, go.name + ": activeSelf is true or false, not " + p.Value.GetRawText());
					continue;
				}
				if (p.Name == "tag")
				{
					if (p.Value.ValueKind == JsonValueKind.String) go.tag = p.Value.GetString();
					else ValuesError(s, go.name + ": a tag is a string, not " + p.Value.GetRawText());
					continue;
				}
				if (p.Name.StartsWith("/"))
				{
					ApplyObject(PathObject(new ValueScope { root = go, source = s.source }, p.Name), p.Value, s);
					continue;
				}
				if (p.Name == "GameObject")
				{
					go.blank = false;
					ApplyFields(go, p.Value, go, s);
					continue;
				}
				Type t = ComponentType(p.Name);
				if (t == null)
				{
					ValuesError(s, "no component class " + p.Name);
					continue;
				}
				Component c = go.FindComponent(t) ?? AddComponent(go, t, -1);
				if (c == null) continue;
				ApplyFields(c, p.Value, go, s);
				foreach (Component x in go.components.ToArray()) if (!(x is Transform)) Fill(x, 0);
			}
		}

		static void ApplyFields(object target, JsonElement fields, GameObject holder, ValueScope s)
		{
			if (fields.ValueKind != JsonValueKind.Object)
			{
				ValuesError(s, target.GetType().Name + ": fields are a JSON object, not " + fields.ValueKind);
				return;
			}
			foreach (JsonProperty p in fields.EnumerateObject())
			{
				FieldInfo f = null;
				foreach (FieldInfo x in SerializedFields(target.GetType())) if (x.Name == p.Name) { f = x; break; }
				PropertyInfo pi = f != null || target.GetType().Assembly != stubsAssembly ? null : target.GetType().GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public);
				if (pi != null && pi.CanWrite)
				{
					pi.SetValue(target, Value(pi.PropertyType, pi.GetValue(target), p.Value, p.Name, holder, s));
					continue;
				}
				if (f == null)
				{
					ValuesError(s, target.GetType().Name + " has no serialized field " + p.Name);
					continue;
				}
				if (p.Value.ValueKind == JsonValueKind.Null && target is Object o) noneFields.GetOrCreateValue(o).Add(f.Name);
				f.SetValue(target, Value(f.FieldType, f.GetValue(target), p.Value, p.Name, holder, s));
			}
		}

		static IEnumerable<JsonElement> Items(JsonElement v)
		{
			if (v.ValueKind != JsonValueKind.Array) yield return v;
			else foreach (JsonElement x in v.EnumerateArray()) yield return x;
		}

		// The value of type t that the JSON gives (cur: the field's value now; name: the field's, for blanks made).
		static object Value(Type t, object cur, JsonElement v, string name, GameObject holder, ValueScope s)
		{
			try
			{
				if (v.ValueKind == JsonValueKind.Null) return null;
				if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
				if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString(), true) : Enum.ToObject(t, v.GetInt64());
				if (t == typeof(bool)) return v.GetBoolean();
				if (t.IsPrimitive) return Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
				bool list = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
				if (t.IsArray || list)
				{
					Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
					IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(e));
					int i = 0;
					foreach (JsonElement x in v.EnumerateArray()) items.Add(Value(e, null, x, name + i++, holder, s));
					if (list) return items;
					Array a = Array.CreateInstance(e, items.Count);
					items.CopyTo(a, 0);
					return a;
				}
				if (typeof(UnityEventBase).IsAssignableFrom(t))
				{
					UnityEventBase ev = (UnityEventBase)(cur ?? Activator.CreateInstance(t, true));
					foreach (JsonElement call in Items(v)) AddCall(ev, call, s);
					return ev;
				}
				if (typeof(Object).IsAssignableFrom(t) && v.ValueKind == JsonValueKind.String && v.GetString().Contains(":"))
				{
					string r = v.GetString(), key = r + "|" + t.FullName;
					Object o;
					if (!assetRefs.TryGetValue(key, out o) || o == null)
						assetRefs[key] = o = Placeholder(t, r.Substring(r.LastIndexOf(':') + 1), r.Substring(0, r.LastIndexOf(':')));
					return o;
				}
				if (!typeof(Object).IsAssignableFrom(t))
				{
					// as Unity's serializer, a class without a parameterless constructor is made without one
					object box = cur ?? (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
						? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t));
					ApplyFields(box, v, holder, s);
					return box;
				}
				if (typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject))
				{
					GameObject go;
					if (v.ValueKind == JsonValueKind.String) go = PathObject(s, v.GetString());
					else
					{
						go = cur as GameObject ?? (cur as Component)?.gameObject ??
							(holder == null ? new GameObject(name, true, true) { blank = true } : Wired(holder, name));
						ApplyObject(go, v, s);
					}
					if (go == null || t == typeof(GameObject)) return go;
					if (typeof(Transform).IsAssignableFrom(t)) return AddComponent(go, t, -1);
					Type c = Concrete(t);
					return go.FindComponent(t) ?? (c == null ? null : AddComponent(go, c, 0));
				}
				foreach (JsonProperty p in v.EnumerateObject())
				{
					Type c = FindType(p.Name, t);
					if (c != null) return BlankAsset(c, name, 0, p.Value, s);
				}
				ValuesError(s, name + ": no class of " + t.Name + " named in " + v.GetRawText());
			}
			catch (Exception e) when (e is InvalidOperationException || e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
			{
				ValuesError(s, name + ": " + v.GetRawText() + " is no " + t.Name + " (" + e.Message + ")");
			}
			return cur;
		}

		static string Text(JsonElement call, string key)
		{
			JsonElement v;
			return call.ValueKind == JsonValueKind.Object && call.TryGetProperty(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;
		}

		// A persistent call of a UnityEvent: the target's method, found as Unity's inspector names it.
		static void AddCall(UnityEventBase ev, JsonElement call, ValueScope s)
		{
			string path = Text(call, "target"), method = Text(call, "method");
			GameObject go = path == null ? null : PathObject(s, path);
			if (go == null || method == null)
			{
				ValuesError(s, "a UnityEvent call needs \"target\" and \"method\": " + call.GetRawText());
				return;
			}
			int dot = method.LastIndexOf('.');
			string cls = dot < 0 ? null : method.Substring(0, dot), mn = method.Substring(dot + 1);
			JsonElement arg;
			bool hasArg = call.TryGetProperty("arg", out arg);
			List<Object> targets = new List<Object>();
			if (cls == "GameObject" || cls == null) targets.Add(go);
			if (cls == null) targets.AddRange(go.components);
			else if (cls != "GameObject")
			{
				Type ct = ComponentType(cls);
				if (ct != null) targets.Add(go.FindComponent(ct) ?? AddComponent(go, ct, 0));
			}
			foreach (Object target in targets)
				foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name != mn || m.ContainsGenericParameters || (hasArg && m.GetParameters().Length != 1)) continue;
					object a = hasArg ? Value(m.GetParameters()[0].ParameterType, null, arg, mn, go, s) : null;
					ev.persistentCalls.Add(new PersistentCall { target = target, method = m, hasArg = hasArg, arg = a });
					return;
				}
			ValuesError(s, "no method " + method + " on " + path);
		}
	}
}
