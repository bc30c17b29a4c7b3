// The game server's stand-in: message names and tags from the game's own Protocol table, and sproto
// messages filled from JSON (and written back as JSON for the log) by reflection over the generated classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using Sproto;

namespace StandInServer
{
	static class Messages
	{
		static readonly ProtocolBase table = Protocol.Instance.Protocol;
		static readonly Dictionary<string, int> c2sTags = Tags(typeof(Protocol.c2s));
		static readonly Dictionary<string, int> s2cTags = Tags(typeof(Protocol.s2c));
		static readonly Dictionary<int, string> names = new Dictionary<int, string>();

		static Dictionary<string, int> Tags(Type markers)
		{
			Dictionary<string, int> tags = new Dictionary<string, int>();
			foreach (Type marker in markers.GetNestedTypes())
			{
				if (table.HasProtocol(marker)) tags[marker.Name] = table[marker];
			}
			return tags;
		}

		/// <summary>The tag of a client-to-server message; throws for an unknown name.</summary>
		public static int C2STag(string name)
		{
			int tag;
			if (!c2sTags.TryGetValue(name, out tag)) throw new ArgumentException("no c2s message named " + name);
			return tag;
		}

		/// <summary>The tag of a server-to-client message; throws for an unknown name.</summary>
		public static int S2CTag(string name)
		{
			int tag;
			if (!s2cTags.TryGetValue(name, out tag)) throw new ArgumentException("no s2c message named " + name);
			return tag;
		}

		public static string Name(int tag)
		{
			lock (names)
			{
				if (names.Count == 0)
				{
					foreach (var kv in c2sTags) names[kv.Value] = kv.Key;
					foreach (var kv in s2cTags) names[kv.Value] = kv.Key;
				}
				string name;
				return names.TryGetValue(tag, out name) ? name : "tag " + tag;
			}
		}

		/// <summary>The response of the tag with the given fields (none: empty); null when the tag has no response.</summary>
		public static SprotoTypeBase Response(int tag, JsonElement? fields)
		{
			return Make(table.GetResponseType(tag), fields, Name(tag));
		}

		/// <summary>The request of the tag with the given fields (none: empty); null when the tag has no request.</summary>
		public static SprotoTypeBase Request(int tag, JsonElement? fields)
		{
			return Make(table.GetRequestType(tag), fields, Name(tag));
		}

		static SprotoTypeBase Make(Type type, JsonElement? fields, string where)
		{
			if (type == null)
			{
				if (fields.HasValue && fields.Value.ValueKind == JsonValueKind.Object && fields.Value.EnumerateObject().MoveNext())
					throw new FormatException(where + ": the message has no body to put fields in");
				return null;
			}
			SprotoTypeBase message = (SprotoTypeBase)Activator.CreateInstance(type);
			if (fields.HasValue) Fill(message, fields.Value, where);
			return message;
		}

		/// <summary>Sets each property named in the JSON object; nested messages and lists by property type.</summary>
		static void Fill(object target, JsonElement fields, string where)
		{
			if (fields.ValueKind != JsonValueKind.Object) throw new FormatException(where + ": expected a JSON object");
			Type type = target.GetType();
			foreach (JsonProperty field in fields.EnumerateObject())
			{
				PropertyInfo property = type.GetProperty(field.Name, BindingFlags.Public | BindingFlags.Instance)
					?? type.GetProperty(field.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
				if (property == null || !property.CanWrite)
					throw new FormatException(where + ": " + type.FullName + " has no field " + field.Name);
				property.SetValue(target, Value(field.Value, property.PropertyType, where + "." + field.Name));
			}
		}

		static object Value(JsonElement json, Type type, string where)
		{
			try
			{
				if (type == typeof(string))
					return json.ValueKind == JsonValueKind.String ? json.GetString() : json.GetRawText();
				if (type == typeof(long)) return json.ValueKind == JsonValueKind.String ? long.Parse(json.GetString()) : json.GetInt64();
				if (type == typeof(int)) return json.ValueKind == JsonValueKind.String ? int.Parse(json.GetString()) : json.GetInt32();
				if (type == typeof(double)) return json.GetDouble();
				if (type == typeof(bool)) return json.GetBoolean();
				if (typeof(SprotoTypeBase).IsAssignableFrom(type))
				{
					object message = Activator.CreateInstance(type);
					Fill(message, json, where);
					return message;
				}
				if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
				{
					if (json.ValueKind != JsonValueKind.Array) throw new FormatException("expected a JSON array");
					IList list = (IList)Activator.CreateInstance(type);
					Type itemType = type.GetGenericArguments()[0];
					int i = 0;
					foreach (JsonElement item in json.EnumerateArray())
					{
						list.Add(Value(item, itemType, where + "[" + i++ + "]"));
					}
					return list;
				}
			}
			catch (FormatException e) when (!e.Message.StartsWith(where)) { throw new FormatException(where + ": " + e.Message); }
			catch (InvalidOperationException e) { throw new FormatException(where + ": " + e.Message); }
			throw new FormatException(where + ": fields of type " + type + " are not supported");
		}

		/// <summary>The fields that are set, as JSON (for the log).</summary>
		public static string ToJson(SprotoTypeBase message)
		{
			return message == null ? "" : ToNode(message).ToJsonString();
		}

		static JsonNode ToNode(object value)
		{
			if (value == null) return null;
			if (value is SprotoTypeBase)
			{
				JsonObject json = new JsonObject();
				Type type = value.GetType();
				foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					if (!property.CanWrite) continue;
					PropertyInfo has = type.GetProperty("Has" + char.ToUpperInvariant(property.Name[0]) + property.Name.Substring(1));
					if (has != null && !(bool)has.GetValue(value)) continue;
					json[property.Name] = ToNode(property.GetValue(value));
				}
				return json;
			}
			if (value is string) return JsonValue.Create((string)value);
			if (value is long) return JsonValue.Create((long)value);
			if (value is int) return JsonValue.Create((int)value);
			if (value is bool) return JsonValue.Create((bool)value);
			if (value is double) return JsonValue.Create((double)value);
			if (!(value is IEnumerable)) return JsonValue.Create(value.ToString());
			JsonArray array = new JsonArray();
			foreach (object item in (IEnumerable)value) array.Add(ToNode(item));
			return array;
		}
	}
}
