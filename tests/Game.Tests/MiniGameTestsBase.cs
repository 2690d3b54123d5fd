using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part the mini game, puzzle and tutorial tests share: the host bridge the start scene
/// leaves behind (cameras, buttons and taps are EngineTest's).
/// </summary>
public abstract class MiniGameTestsBase : EngineTest {

	/// <summary>
	/// The host bridge as the first scene leaves it (kept across loads, the host has set the
	/// language), then the scene of that build index loaded, as the mini games menu loads it.
	/// </summary>
	protected static Komunikacija MostIScena(int scena) {
		GameObject go = Iskljucen("Komunikacija");
		Komunikacija k = go.AddComponent<Komunikacija>();
		go.AddComponent<ForcedUpdateHelper>();
		k.xmlObjekat = Iskljucen("xmlObjekat");
		GameObject gp = Iskljucen("GooglePlay");
		k.saljiSkor = gp.AddComponent<GPlaySkripta>();
		gp.transform.SetParent(go.transform);
		go.SetActive(true);
		k.PodesiJezik("Engleski");
		Komunikacija.Chartboost = false;
		Application.LoadLevel(scena);
		Engine.RunFrame();
		return k;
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
