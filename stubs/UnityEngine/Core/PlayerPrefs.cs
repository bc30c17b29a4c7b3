// Stand-in for UnityEngine.PlayerPrefs: keys kept in PlayerPrefs.json in persistentDataPath, written on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly object gate = new object();
		static Dictionary<string, JsonElement> values;

		static string FilePath { get { return Path.Combine(StandInEngine.PersistentDataPath, "PlayerPrefs.json"); } }

		internal static void Forget() { lock (gate) values = null; }

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, JsonElement>();
					try
					{
						if (File.Exists(FilePath))
							values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) ?? values;
					}
					catch (Exception e)
					{
						Debug.LogWarning("PlayerPrefs: unreadable " + FilePath + ": " + e.Message);
					}
				}
				return values;
			}
		}

		static void Set(string key, object value)
		{
			lock (gate)
			{
				Values[key] = JsonSerializer.SerializeToElement(value);
				// Every Set writes the whole file at once, unlike Unity, which keeps changes in
				// memory until Save is called or the application quits.
				Write();
			}
		}

		static void Write()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			lock (gate)
			{
				JsonElement e;
				if (!Values.TryGetValue(key, out e) || e.ValueKind != JsonValueKind.Number) return defaultValue;
				int i;
				if (e.TryGetInt32(out i)) return i;
				return (int)e.GetDouble();
			}
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			lock (gate)
			{
				JsonElement e;
				if (!Values.TryGetValue(key, out e) || e.ValueKind != JsonValueKind.Number) return defaultValue;
				return (float)e.GetDouble();
			}
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			lock (gate)
			{
				JsonElement e;
				if (!Values.TryGetValue(key, out e)) return defaultValue;
				if (e.ValueKind == JsonValueKind.String) return e.GetString();
				return defaultValue;
			}
		}
		public static bool HasKey(string key) { lock (gate) return Values.ContainsKey(key); }
		public static void DeleteKey(string key)
		{
			lock (gate)
			{
				if (Values.Remove(key)) Write();
			}
		}
		public static void DeleteAll()
		{
			lock (gate)
			{
				Values.Clear();
				Write();
			}
		}
		public static void Save() { lock (gate) Write(); }
	}
}
