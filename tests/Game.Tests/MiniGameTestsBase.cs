using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part the mini game, puzzle and tutorial tests share: the host bridge the start scene
/// leaves behind, cameras, buttons and taps on them.
/// </summary>
public abstract class MiniGameTestsBase : EngineTest {

	/// <summary>
	/// The host bridge as the first scene leaves it (kept across loads, the host has set the
	/// language), then the scene of that build index loaded, as the mini games menu loads it.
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

	/// <summary>An orthographic camera at z -10 looking down +z, with the frost overlay script.</summary>
	protected static Camera Kamera(string ime, bool glavna) {
		GameObject go = new GameObject(ime);
		if (glavna) {
			go.tag = "MainCamera";
		}
		go.transform.position = new Vector3(0f, 0f, -10f);
		Camera c = go.AddComponent<Camera>();
		c.orthographic = true;
		go.AddComponent<FrostAnimation>();
		return c;
	}

	/// <summary>A tappable object (a unit box collider) at x, y.</summary>
	protected static GameObject Dugme(string ime, float x, float y, Transform roditelj = null) {
		GameObject go = new GameObject(ime);
		if (roditelj != null) {
			go.transform.SetParent(roditelj);
		}
		go.transform.position = new Vector3(x, y, 0f);
		go.AddComponent<BoxCollider>();
		return go;
	}

	protected static GameObject Objekat(string ime, Transform roditelj = null, bool aktivan = true) {
		GameObject go = new GameObject(ime);
		if (roditelj != null) {
			go.transform.SetParent(roditelj);
		}
		go.SetActive(aktivan);
		return go;
	}

	protected static TextMesh Tekst(string ime) {
		return new GameObject(ime).AddComponent<TextMesh>();
	}

	/// <summary>A sound table of n sources.</summary>
	protected static AudioSource[] Zvuci(int n) {
		return Enumerable.Range(0, n).Select(i => new GameObject("zvuk" + i).AddComponent<AudioSource>()).ToArray();
	}

	/// <summary>Press and release on the object as the camera sees it, one frame each.</summary>
	protected static void Tapni(Camera kamera, GameObject objekat) {
		Vector3 tacka = kamera.WorldToScreenPoint(objekat.transform.position);
		Engine.MouseButtonDown(tacka);
		Engine.RunFrame();
		Engine.MouseButtonUp(tacka);
		Engine.RunFrame();
	}

	/// <summary>The host activity's calls of that name, each call's first argument.</summary>
	protected static string[] HostPozivi(string metoda) {
		return AndroidJavaObject.Pozivi.Where(p => p.Method == metoda).Select(p => (string)p.Args[0]).ToArray();
	}
}
