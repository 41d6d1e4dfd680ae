// Stand-in for the engine's PlayerPrefs: typed values in memory, read from a plain text file when
// first used and written back to it by Save. The host sets the file's path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		public static string path = "player.prefs";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null)
					return values;
				values = new Dictionary<string, object>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						string[] p = line.Split('\t');
						values[p[1]] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture)
							: p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)Uri.UnescapeDataString(p[2]);
					}
				return values;
			}
		}

		// Drops what is in memory, so the file is read again when next used.
		internal static void Forget() { values = null; }

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }

		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }

		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void SetFloat(string key, float value) { Values[key] = value; }

		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Values)
				lines.Add(kv.Value is int ? "i\t" + kv.Key + "\t" + ((int)kv.Value).ToString(CultureInfo.InvariantCulture)
					: kv.Value is float ? "f\t" + kv.Key + "\t" + ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture)
					: "s\t" + kv.Key + "\t" + Uri.EscapeDataString((string)kv.Value));
			File.WriteAllLines(path, lines);
		}
	}
}
