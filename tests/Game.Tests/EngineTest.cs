using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine stand-in, a fresh data folder and the game's statics as a new
/// run of the game has them, as a new install would.
/// </summary>
public abstract class EngineTest : IDisposable {

	static readonly List<(FieldInfo polje, object vrednost)> pocetneStatike = new List<(FieldInfo, object)>();

	static EngineTest() {
		foreach (Type tip in typeof(Komunikacija).Assembly.GetTypes()) {
			if (tip.ContainsGenericParameters) continue;
			foreach (FieldInfo f in tip.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (!f.IsLiteral && !f.IsInitOnly) pocetneStatike.Add((f, f.GetValue(null)));
			}
		}
	}

	protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected EngineTest() {
		Debug.Quiet = true;
		// The game's own addresses are not reached from a test: WWW goes to a closed port on this
		// machine unless a test starts the stand-in server and points it there.
		Environment.SetEnvironmentVariable("GAME_WWW_BASE", "http://127.0.0.1:9");
		Engine.Reset(DataFolder);
		foreach (var (polje, vrednost) in pocetneStatike) polje.SetValue(null, vrednost);
		UnityEngine.Random.InitState(1);
		global::PlayerPrefs.listaItemaPrefs.Clear();
	}

	/// <summary>A new object holding the component T, as a scene would hold it.</summary>
	protected static T Napravi<T>(string ime = null, bool aktivan = true) where T : Component {
		GameObject go = new GameObject(ime ?? typeof(T).Name);
		go.SetActive(aktivan);
		return go.AddComponent<T>();
	}

	public void Dispose() {
		try {
			Directory.Delete(DataFolder, true);
		} catch (IOException) {
		}
	}
}
