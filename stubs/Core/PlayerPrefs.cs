// Stand-in for UnityEngine.PlayerPrefs (Unity engine): int, float and string keys kept in a file under
// Application.persistentDataPath, written by Save (and on quit), read when the engine starts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {

	public static class PlayerPrefs {

		static readonly Dictionary<string, object> vrednosti = new Dictionary<string, object>();

		static PlayerPrefs() {
			Ucitaj();
		}

		static string Fajl {
			get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); }
		}

		internal static void Ucitaj() {
			vrednosti.Clear();
			if (!File.Exists(Fajl)) return;
			foreach (string red in File.ReadAllLines(Fajl)) {
				string[] d = red.Split('\t');
				if (d.Length != 3) continue;
				string kljuc = Uri.UnescapeDataString(d[1]);
				string v = Uri.UnescapeDataString(d[2]);
				if (d[0] == "i") vrednosti[kljuc] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (d[0] == "f") vrednosti[kljuc] = float.Parse(v, CultureInfo.InvariantCulture);
				else vrednosti[kljuc] = v;
			}
		}

		public static void Save() {
			StringBuilder sb = new StringBuilder();
			foreach (var par in vrednosti) {
				string tip = par.Value is int ? "i" : par.Value is float ? "f" : "s";
				string v = Convert.ToString(par.Value, CultureInfo.InvariantCulture);
				sb.Append(tip).Append('\t').Append(Uri.EscapeDataString(par.Key)).Append('\t').Append(Uri.EscapeDataString(v)).Append('\n');
			}
			File.WriteAllText(Fajl, sb.ToString());
		}

		public static bool HasKey(string key) { return vrednosti.ContainsKey(key); }
		public static void DeleteKey(string key) { vrednosti.Remove(key); }
		public static void DeleteAll() { vrednosti.Clear(); }

		public static void SetInt(string key, int value) { vrednosti[key] = value; }
		public static void SetFloat(string key, float value) { vrednosti[key] = value; }
		public static void SetString(string key, string value) { vrednosti[key] = value ?? ""; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static string GetString(string key) { return GetString(key, ""); }

		public static int GetInt(string key, int defaultValue) {
			return vrednosti.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue) {
			return vrednosti.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		}

		public static string GetString(string key, string defaultValue) {
			return vrednosti.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}
	}
}
