// Stand-in for UnityEngine.Resources and TextAsset (Unity engine): text assets are files under the game's
// Resources/ folder beside the built game, found by their path without the extension; no art ships, so
// anything else is null.
using System;
using System.IO;

namespace UnityEngine {

	public class TextAsset : Object {

		public readonly string text;

		public TextAsset(string text) {
			this.text = text;
		}

		public override string ToString() {
			return text;
		}
	}

	public static class Resources {

		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) {
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance) {
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
			string dir = Path.Combine(Folder, Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			foreach (string fajl in Directory.GetFiles(dir, Path.GetFileName(path) + ".*")) {
				if (Path.GetFileNameWithoutExtension(fajl) == Path.GetFileName(path)) {
					return new TextAsset(File.ReadAllText(fajl)) { name = Path.GetFileName(path) };
				}
			}
			return null;
		}

		public static AsyncOperation UnloadUnusedAssets() {
			AsyncOperation op = new AsyncOperation();
			op.Zavrsi();
			return op;
		}
	}
}
