// Stand-in for the Unity engine's PlayerPrefs: the keys live in a plain text file in the working folder, a line a
// key ("int cashEarned=12000", "string MusicOn=True"), which Save writes and the next run reads, so a user can seed it.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class PlayerPrefs {
		public const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static PlayerPrefs() {
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file)) {
				string[] part = line.Split(new[] { ' ', '=' }, 3);
				if (part.Length == 3) prefs[part[1]] = part[0] == "int" ? (object)int.Parse(part[2]) : part[2];
			}
		}

		public static int GetInt(string key) {
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}
		public static string GetString(string key) {
			object value;
			return prefs.TryGetValue(key, out value) && value is string ? (string)value : "";
		}
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in prefs)
				lines.Add((pair.Value is int ? "int " : "string ") + pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}
}
