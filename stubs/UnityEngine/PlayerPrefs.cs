// Stand-in for the engine's PlayerPrefs: kept in a plain file, by default under
// Application.persistentDataPath; the host and the tests can point it elsewhere with Open.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> s_values;
		private static string s_file;

		/// <summary>Host side: keeps the prefs in this file from now on, reading what it holds.</summary>
		public static void Open(string file)
		{
			s_file = file;
			s_values = new Dictionary<string, object>();
			if (!File.Exists(file))
				return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split(new[] { '\t' }, 3);
				s_values[parts[1]] = parts[0] == "i" ? (object)int.Parse(parts[2]) : parts[2];
			}
		}

		private static Dictionary<string, object> Values
		{
			get
			{
				if (s_values == null)
					Open(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"));
				return s_values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}

		private static void Set(string key, object value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(s_file));
			File.WriteAllLines(s_file, s_values.Select(pair => (pair.Value is int ? "i" : "s") + "\t" + pair.Key + "\t" + pair.Value));
		}
	}
}
