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
		StaticiNovogPokretanja();
		UnityEngine.Random.InitState(1);
		global::PlayerPrefs.listaItemaPrefs.Clear();
	}

	/// <summary>The game's statics at the values a new run of the game starts with.</summary>
	public static void StaticiNovogPokretanja() {
		foreach (var (polje, vrednost) in pocetneStatike) polje.SetValue(null, vrednost);
	}

	/// <summary>A new object holding the component T, as a scene would hold it.</summary>
	protected static T Napravi<T>(string ime = null, bool aktivan = true) where T : Component {
		return Komponenta<T>(ime ?? typeof(T).Name, null, aktivan);
	}

	// The small pieces every test's scene is made of. Public, so the scene builders share them too.

	/// <summary>A named object under roditelj (none: a root), switched on or off.</summary>
	public static GameObject Objekat(string ime, Transform roditelj = null, bool aktivan = true) {
		GameObject go = new GameObject(ime);
		if (roditelj != null) {
			go.transform.SetParent(roditelj);
		}
		go.SetActive(aktivan);
		return go;
	}

	/// <summary>Objects ime0, ime1... under roditelj, switched off, as a scene's rooms, screens and dialogs wait.</summary>
	public static GameObject[] Objekti(string ime, int broj, Transform roditelj = null) {
		GameObject[] niz = new GameObject[broj];
		for (int i = 0; i < broj; i++) {
			niz[i] = Objekat(ime + i, roditelj, false);
		}
		return niz;
	}

	/// <summary>A new object named ime holding T; switched on, T wakes as it is added.</summary>
	public static T Komponenta<T>(string ime, Transform roditelj = null, bool aktivan = true) where T : Component {
		return Objekat(ime, roditelj, aktivan).AddComponent<T>();
	}

	/// <summary>
	/// A component as the scene holds it: Unity's serializer never leaves a serialized array,
	/// list or serializable class field null, so those start empty.
	/// </summary>
	public static T Deo<T>(string ime, Transform roditelj) where T : Component {
		T c = Objekat(ime, roditelj).AddComponent<T>();
		Serijalizuj(c);
		return c;
	}

	public static void Serijalizuj(object c) {
		for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetValue(c) != null) {
					continue;
				}
				if (f.FieldType.IsArray) {
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				} else if (f.FieldType == typeof(string)) {
					f.SetValue(c, "");
				} else if (f.FieldType.IsClass && !f.FieldType.IsAbstract && !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)
					&& (f.FieldType.GetCustomAttribute<SerializableAttribute>() != null || f.FieldType.Namespace == "UnityEngine") && f.FieldType.GetConstructor(Type.EmptyTypes) != null) {
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
			}
		}
	}

	/// <summary>The object a component of the scene sits on, switched off so it neither wakes nor starts.</summary>
	public static GameObject Iskljucen(string ime) {
		return Objekat(ime, null, false);
	}

	public static T Iskljucen<T>(string ime) where T : Component {
		return Komponenta<T>(ime, null, false);
	}

	/// <summary>A tappable object: a box collider of the given size at a world point.</summary>
	public static GameObject Dugme(string ime, Vector3 pozicija, Transform roditelj = null, float velicina = 0.5f) {
		GameObject go = Objekat(ime, roditelj);
		go.transform.position = pozicija;
		go.AddComponent<BoxCollider>().size = new Vector3(velicina, velicina, velicina);
		return go;
	}

	/// <summary>A tappable object: a unit box collider at (x, y, 0).</summary>
	public static GameObject Dugme(string ime, float x, float y, Transform roditelj = null) {
		return Dugme(ime, new Vector3(x, y, 0f), roditelj, 1f);
	}

	/// <summary>An orthographic camera at z -10 looking along +z, with the frost overlay dialogs fade in.</summary>
	public static Camera Kamera(string ime, bool glavna) {
		GameObject go = new GameObject(ime);
		if (glavna) {
			go.tag = "MainCamera";
		}
		go.transform.position = new Vector3(0f, 0f, -10f);
		Camera kamera = go.AddComponent<Camera>();
		kamera.orthographic = true;
		Frost(go);
		return kamera;
	}

	/// <summary>The frost overlay a dialog fades in over the HUD camera's view, hidden.</summary>
	public static void Frost(GameObject kamera) {
		kamera.AddComponent<FrostAnimation>().frost = Komponenta<SpriteRenderer>("Frost", kamera.transform, false);
	}

	/// <summary>The scene's sound table: a source for each sound number the game plays.</summary>
	public static SoundController ZvuciScene(string ime, Transform roditelj = null, bool aktivan = true) {
		SoundController zvuci = Komponenta<SoundController>(ime, roditelj, aktivan);
		zvuci.Zvuci = new AudioSource[100];
		for (int i = 0; i < zvuci.Zvuci.Length; i++) {
			zvuci.Zvuci[i] = Komponenta<AudioSource>("zvuk" + i, zvuci.transform);
		}
		return zvuci;
	}

	/// <summary>A press and, a frame later, a release at a screen point.</summary>
	public static void Klik(Vector3 ekran) {
		Engine.MouseButtonDown(ekran);
		Engine.RunFrame();
		Engine.MouseButtonUp(ekran);
		Engine.RunFrame();
	}

	/// <summary>A tap (press, release a frame later) on the object as the camera sees it.</summary>
	public static void Tapni(Camera kamera, GameObject sta) {
		Klik(kamera.WorldToScreenPoint(sta.transform.position));
	}

	/// <summary>The engine playing an animator state: its behaviour's OnStateEnter, then one OnStateUpdate
	/// a frame for the given seconds; the state's info is returned for its OnStateExit.</summary>
	public static AnimatorStateInfo Stanje(StateMachineBehaviour skripta, Animator animator, string ime, float duzina, float sekundi) {
		AnimatorStateInfo info = new AnimatorStateInfo(ime, duzina);
		skripta.OnStateEnter(animator, info, 0);
		float kraj = Time.time + sekundi;
		while (Time.time < kraj) {
			Engine.RunFrame();
			skripta.OnStateUpdate(animator, info, 0);
		}
		return info;
	}

	public void Dispose() {
		try {
			Directory.Delete(DataFolder, true);
		} catch (IOException) {
		}
	}
}
