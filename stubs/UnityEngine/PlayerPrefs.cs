// Stand-in for UnityEngine.PlayerPrefs: kept in a JSON file beside the persistent data (setting UNITY_PLAYERPREFS_PATH).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> s_Values;
		static string s_Path;

		static string FilePath
		{
			get
			{
				string v = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS_PATH");
				return string.IsNullOrEmpty(v) ? Path.Combine(Application.persistentDataPath, "PlayerPrefs.json") : v;
			}
		}

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				// the prefs of the file at the current path: a start in another persistent folder reads that folder's
				if (s_Values == null || s_Path != FilePath)
				{
					s_Path = FilePath;
					s_Values = File.Exists(s_Path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(s_Path)) : new Dictionary<string, JsonElement>();
				}
				return s_Values;
			}
		}

		static void Set(string key, object value) { Values[key] = JsonSerializer.SerializeToElement(value); }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.TryGetInt32(out int i) ? i : (int)e.GetDouble() : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? (float)e.GetDouble() : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }

		/// <summary>Stand-in only: forgets what is in memory so the next read comes from the file.</summary>
		public static void Reload() { s_Values = null; }
	}
}
