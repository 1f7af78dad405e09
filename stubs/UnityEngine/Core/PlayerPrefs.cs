// Stand-in for Unity's UnityEngine.PlayerPrefs: one plain text file PlayerPrefs.txt under Application.persistentDataPath,
// one key a line: <int|float|string> TAB <key> TAB <value> (\\ \n \t escaped). Loaded on first use, written on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_values;

		/// <summary>
		/// Unity keeps PlayerPrefs in a platform store instead, such as the registry on Windows.
		/// </summary>
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_values == null) Load();
				return s_values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Values[key] = value; Save(); }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		static void Load()
		{
			s_values = new Dictionary<string, object>();
			string path = FilePath;
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]);
				switch (parts[0])
				{
					case "int":
						int i;
						if (int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) s_values[key] = i;
						break;
					case "float":
						float f;
						if (float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out f)) s_values[key] = f;
						break;
					case "string":
						s_values[key] = Unescape(parts[2]);
						break;
				}
			}
		}

		/// <summary>
		/// Private here and run after every change; Unity's PlayerPrefs.Save is public and writes
		/// on request, and otherwise at quit.
		/// </summary>
		static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in s_values)
			{
				if (kv.Value is int i) sb.Append("int\t").Append(Escape(kv.Key)).Append('\t').Append(i.ToString(CultureInfo.InvariantCulture));
				else if (kv.Value is float f) sb.Append("float\t").Append(Escape(kv.Key)).Append('\t').Append(f.ToString("R", CultureInfo.InvariantCulture));
				else sb.Append("string\t").Append(Escape(kv.Key)).Append('\t').Append(Escape((string)kv.Value));
				sb.Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t");
		}

		static string Unescape(string s)
		{
			if (s.IndexOf('\\') < 0) return s;
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 'n' ? '\n' : n == 't' ? '\t' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
