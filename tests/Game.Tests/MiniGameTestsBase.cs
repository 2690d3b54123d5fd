using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The engine's part the mini game, puzzle and tutorial tests share: the host bridge the start scene
/// leaves behind, the objects the mini games' scenes hold, cameras, buttons and taps on them.
/// </summary>
public abstract class MiniGameTestsBase : EngineTest {

	/// <summary>
	/// The host bridge as the first scene hands it on: Komunikacija (kept across scene loads, with its
	/// score sender) after the start, and the missions kept from the main scene (none active).
	/// </summary>
	protected static Komunikacija Most() {
		Komunikacija k = PrvaScena.Napravi();
		k.saljiSkor = GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>();
		Engine.RunSeconds(3.1f);

		GameObject misije = new GameObject("Misije");
		misije.SetActive(false);
		MisijeGlavnaKontrola m = misije.AddComponent<MisijeGlavnaKontrola>();
		m.spisakZadataka = new MisijeGlavnaKontrola.ZadaciFinalno();
		m.spisakZadataka.Add(new MisijeGlavnaKontrola.Zadaci { ime_zadatka = "Misija", aktivnaMisija = false });
		misije.SetActive(true);
		Engine.RunFrame();

		Engine.RequestedScenes.Clear();
		AndroidJavaObject.Pozivi.Clear();
		return k;
	}

	/// <summary>The bridge as above, then the mini game's scene loaded as the menu asks for it.</summary>
	protected static Komunikacija UScenu(int scena) {
		Komunikacija k = Most();
		Application.LoadLevel(scena);
		Engine.RequestedScenes.Clear();
		return k;
	}

	/// <summary>
	/// Without the first scene: only the host bridge, made as that scene leaves it (kept across loads,
	/// the host has set the language), then the scene of that build index loaded, as the mini games menu
	/// loads it.
	/// </summary>
	protected static Komunikacija MostIScena(int scena) {
		GameObject go = new GameObject("Komunikacija");
		go.SetActive(false);
		Komunikacija k = go.AddComponent<Komunikacija>();
		go.AddComponent<ForcedUpdateHelper>();
		k.xmlObjekat = new GameObject("xmlObjekat");
		k.xmlObjekat.SetActive(false);
		GameObject gp = new GameObject("GooglePlay");
		gp.SetActive(false);
		k.saljiSkor = gp.AddComponent<GPlaySkripta>();
		gp.transform.SetParent(go.transform);
		go.SetActive(true);
		k.PodesiJezik("Engleski");
		Komunikacija.Chartboost = false;
		Application.LoadLevel(scena);
		Engine.RunFrame();
		return k;
	}

	/// <summary>The loader the mini games' end screens go back to the pet with (scene 12, the scene in between).</summary>
	protected static GameObject LoaderNazad() {
		GameObject loader = Objekat("Loader", null, false);
		loader.AddComponent<LoaderMiniIgre>().sceneForLoad = 12;
		return loader;
	}

	/// <summary>
	/// The end screen the mini games share (KrajIgrice) on that screen object, counting the coins into
	/// that text, with its loader back to the pet and its quit button at x, y.
	/// </summary>
	protected static KrajIgrice ZajednickiKraj(GameObject ekran, TextMesh brojKoina, float x, float y) {
		KrajIgrice kraj = ekran.AddComponent<KrajIgrice>();
		kraj.loader = LoaderNazad();
		kraj.brojKoina = brojKoina;
		Popuni(kraj);
		Dugme("QuitDugme", x, y, ekran.transform);
		return kraj;
	}

	/// <summary>
	/// A round's start: the host's answer whether it has a video ad to offer at its end (with one, the game
	/// counts as not bought, so the revive offer comes); answers the coins before the round.
	/// </summary>
	protected static int PocetakRunde(bool video) {
		GameObject.Find("Komunikacija").SendMessage("ProverioVideoReklame", video ? "ima" : "nema");
		if (video) {
			global::PlayerPrefs.DeleteKey("KupioIgru");
		}
		return CoinsDiamondsController.VratiBrojCoina();
	}

	/// <summary>The end screen's quit button: on the next frame the loader asks for the scene in between (12).</summary>
	protected static void Izlaz(Camera kamera) {
		Tapni(kamera, GameObject.Find("QuitDugme"));
		Engine.RunFrame();
		Assert.Equal(new[] { 12 }, Engine.RequestedScenes.ToArray());
	}

	/// <summary>
	/// Each public field of the script that is still unset and refers to an engine object gets one of its
	/// own, named as the field (arrays: `duzina` of them); the game's own scripts are left for the test.
	/// </summary>
	protected static T Popuni<T>(T skripta, int duzina = 10) where T : MonoBehaviour {
		foreach (FieldInfo f in skripta.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			if (f.GetValue(skripta) is Array postojeci && postojeci.Length > 0 || !f.FieldType.IsArray && f.GetValue(skripta) != null) {
				continue;
			}
			if (f.FieldType.IsArray) {
				Type el = f.FieldType.GetElementType();
				if (el.IsValueType) {
					f.SetValue(skripta, Array.CreateInstance(el, duzina));
				} else if (JeMotorski(el)) {
					Array niz = Array.CreateInstance(el, duzina);
					for (int i = 0; i < duzina; i++) {
						niz.SetValue(ObjekatTipa(el, f.Name + i), i);
					}
					f.SetValue(skripta, niz);
				}
			} else if (JeMotorski(f.FieldType)) {
				f.SetValue(skripta, ObjekatTipa(f.FieldType, f.Name));
			}
		}
		return skripta;
	}

	static bool JeMotorski(Type t) {
		return t.Namespace != null && t.Namespace.StartsWith("UnityEngine") && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t));
	}

	static object ObjekatTipa(Type t, string ime) {
		GameObject go = new GameObject(ime);
		if (t == typeof(GameObject)) {
			return go;
		}
		if (t == typeof(Transform)) {
			return go.transform;
		}
		return go.AddComponent(t);
	}

	protected static TextMesh Tekst(string ime) {
		return new GameObject(ime).AddComponent<TextMesh>();
	}

	/// <summary>A sound table of n sources.</summary>
	protected static AudioSource[] Zvuci(int n) {
		return Enumerable.Range(0, n).Select(i => new GameObject("zvuk" + i).AddComponent<AudioSource>()).ToArray();
	}

	/// <summary>The host activity's calls of that name, each call's first argument.</summary>
	protected static string[] HostPozivi(string metoda) {
		return AndroidJavaObject.Pozivi.Where(p => p.Method == metoda).Select(p => (string)p.Args[0]).ToArray();
	}
}
