/*
 * Stands in for Unity's PlayerPrefs: ints, floats and strings by key, kept in the file that the
 * environment variable PLAYERPREFS_FILE names (by default .playerprefs in the user's home). The file
 * is read at the first use and written by Save, so what one run saves, the next run reads.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;

		private static string FilePath {
			get {
				string file = System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				return string.IsNullOrEmpty(file) ? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".playerprefs") : file;
			}
		}

		// One line a key: its kind (i, f or s), the key and the value, parted by tabs.
		private static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object>();
					if (File.Exists(FilePath)) {
						foreach (string line in File.ReadAllLines(FilePath)) {
							string[] parts = line.Split('\t', 3);
							if (parts.Length == 3) {
								values[parts[1]] = parts[0] == "i" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
									: parts[0] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
							}
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static float GetFloat(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is float ? (float)value : 0;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values) {
				string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				lines.Add(kind + "\t" + pair.Key + "\t" + System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(FilePath, lines);
		}
	}
}
