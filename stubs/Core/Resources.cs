// Stand-in for UnityEngine.Resources and TextAsset (Unity engine): files under the game's Resources/ folder
// beside the built game, found by their path without the extension: a PNG is a Texture2D (or a Sprite when one
// is asked for), any other file a text asset. Prefabs are not written: whoever builds the scene content hands
// them in under their path (AddPrefab, stand-in only). Anything else is null.
using System;
using System.Collections.Generic;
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

		static readonly Dictionary<string, GameObject> prefabi = new Dictionary<string, GameObject>();

		static Resources() {
			Engine.OnReset(() => prefabi.Clear());
		}

		/// <summary>Stand-in only: the prefab saved under that path, as the editor keeps it: out of the scene (nothing
		/// finds, wakes or runs it; build it switched off) and active, so its copies wake as they join the scene.</summary>
		public static void AddPrefab(string path, GameObject prefab) {
			Engine.IzbaciIzScene(prefab);
			prefab.aktivanSam = true;
			prefabi[path] = prefab;
		}

		public static Object Load(string path) {
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance) {
			if (prefabi.TryGetValue(path, out GameObject prefab)) {
				return systemTypeInstance.IsInstanceOfType(prefab) ? prefab : null;
			}
			string dir = Path.Combine(Folder, Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			foreach (string fajl in Directory.GetFiles(dir, Path.GetFileName(path) + ".*")) {
				if (Path.GetFileNameWithoutExtension(fajl) != Path.GetFileName(path)) continue;
				if (Path.GetExtension(fajl).ToLowerInvariant() != ".png") {
					if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
					return new TextAsset(File.ReadAllText(fajl)) { name = Path.GetFileName(path) };
				}
				if (systemTypeInstance == typeof(Sprite)) return new Sprite { name = Path.GetFileName(path) };
				if (!systemTypeInstance.IsAssignableFrom(typeof(Texture2D))) return null;
				Texture2D slika = new Texture2D(2, 2, TextureFormat.ARGB32, false) { name = Path.GetFileName(path) };
				return slika.LoadImage(File.ReadAllBytes(fajl)) ? slika : null;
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
