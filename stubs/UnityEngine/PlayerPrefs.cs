// Stand-in for UnityEngine.PlayerPrefs: saved values kept in a JSON file whose path is the setting
// PLAYERPREFS_PATH (an environment variable); without it they live in memory only. Each change is written at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		private class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		private static Store sStore;
		private static string sPath;

		/// <summary>Loaded again whenever the setting names another file.</summary>
		private static Store Current
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");
				if (sStore == null || path != sPath)
				{
					sPath = path;
					sStore = !string.IsNullOrEmpty(path) && File.Exists(path)
						? JsonSerializer.Deserialize<Store>(File.ReadAllText(path))
						: new Store();
				}
				return sStore;
			}
		}

		private static void Save()
		{
			if (!string.IsNullOrEmpty(sPath))
				File.WriteAllText(sPath, JsonSerializer.Serialize(sStore));
		}

		public static bool HasKey(string key)
		{
			Store s = Current;
			return s.Ints.ContainsKey(key) || s.Floats.ContainsKey(key) || s.Strings.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Current.Ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			float value;
			return Current.Floats.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Current.Strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, s => s.Ints[key] = value); }

		public static void SetFloat(string key, float value) { Set(key, s => s.Floats[key] = value); }

		public static void SetString(string key, string value) { Set(key, s => s.Strings[key] = value); }

		/// <summary>A key holds one type at a time, as in Unity.</summary>
		private static void Set(string key, Action<Store> write)
		{
			Store s = Current;
			s.Ints.Remove(key);
			s.Floats.Remove(key);
			s.Strings.Remove(key);
			write(s);
			Save();
		}
	}
}
