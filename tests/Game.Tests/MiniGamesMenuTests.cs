using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MiniGamesMenuTests : EngineTest {

	static readonly string[] paketi = { "com.mycatemma.virtualpet", "com.mashathedog.myvirtualpet", "com.mytooth.virtualpet", "com.oscarthecat.myvirtualpet" };

	Camera hud;
	MiniGamesScreenController meni;

	// The mini-games menu of the main scene, with the objects it uses there (HUD camera, sounds, the host bridge).
	void Meni() {
		MiniIgre.Most();
		hud = Kamera("HudCamera", false);
		Scene2dController scena2d = Napravi<Scene2dController>("Scene2dController", false);
		scena2d.HudCamera = hud;
		Scene2dController.scene2DController = scena2d;
		SoundController zvuci = Napravi<SoundController>("SoundController", false);
		zvuci.Zvuci = new AudioSource[0];
		SoundController.soundController = zvuci;

		GameObject go = Iskljucen("MiniGamesEkran");
		meni = MiniIgre.Popuni(go.AddComponent<MiniGamesScreenController>());
		meni.canvasScroll.AddComponent<Canvas>();
		meni.externalGames = paketi.Select(p => new MiniGamesScreenController.ExternalGame { paket = p, downloadIcon = new GameObject("Download " + p) }).ToArray();
		foreach (MiniGamesScreenController.ExternalGame igra in meni.externalGames) {
			igra.downloadIcon.SetActive(false);
		}
		MiniGamesScreenController.miniGamesScreenController = meni;
		go.SetActive(true);
	}

	static bool Pozvan(string metoda, string arg) {
		return AndroidJavaObject.Pozivi.Any(p => p.Method == metoda && (string)p.Args[0] == arg);
	}

	[Fact]
	public void J39_AGameButtonLoadsItsSceneAndACompanionAppOpensThroughTheHost() {
		Meni();
		EnergyController.umoranJe = false;
		EnergyController.odigraoMiniIgricu = false;
		ScreenFlowController.izMiniIgrica = false;
		GameObject flappy = Dugme("MiniGamesDugme8", 0f, 0f);
		GameObject masa = Dugme("MiniGamesDugme14", 0f, 2f);

		Tapni(hud, masa);
		Engine.RunSeconds(0.2f);
		Assert.True(Pozvan("OtvoriExternuIgru", "com.mashathedog.myvirtualpet"));
		Assert.Empty(Engine.RequestedScenes);

		Tapni(hud, flappy);
		Engine.RunSeconds(0.2f);
		Assert.Equal(new[] { 3 }, Engine.RequestedScenes.ToArray());
		Assert.True(ScreenFlowController.izMiniIgrica);
		Assert.True(EnergyController.odigraoMiniIgricu);
		Assert.True(Pozvan("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Flappy"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ATiredPetGetsTheTiredDialogAndTheSameGameStartsAfterThePotion() {
		Meni();
		GameObject[] dijalozi = Enumerable.Range(0, 32).Select(i => new GameObject("Dijalog" + i)).ToArray();
		Dialogs2DController d = Napravi<Dialogs2DController>("Dialogs2DController", false);
		d.dijaloziSvi = dijalozi;
		Dialogs2DController.dialogs2DController = d;
		ScreenFlowController.screenFlowController = Napravi<ScreenFlowController>("ScreenFlowController", false);
		AnimationController.animationControler = Napravi<AnimationController>("AnimationController", false);
		Bubbles2DController.bubbles2DController = Napravi<Bubbles2DController>("Bubbles2DController", false);
		Bubbles2DController.bubbles2DController.bubbles = new GameObject[0];
		EnergyController.umoranJe = true;
		ScreenFlowController.toTiredIzMiniGames = false;

		Tapni(hud, Dugme("MiniGamesDugme9", 0f, 0f));
		Engine.RunSeconds(0.2f);
		Assert.Empty(Engine.RequestedScenes);
		Assert.True(ScreenFlowController.toTiredIzMiniGames);
		Assert.Equal(new[] { (int)Dialogs2DController.dijalozi.ToTired }, Enumerable.Range(0, 32).Where(i => dijalozi[i].activeSelf));

		// What ToTiredDijalog does once the energy potion is drunk.
		EnergyController.umoranJe = false;
		meni.UpaliMiniIgruPoslePotion();
		Assert.Equal(new[] { 7 }, Engine.RequestedScenes.ToArray());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheHostsDownloadAnswerMarksTheCompanionApps() {
		Meni();
		Assert.True(Pozvan("ProveriDownloadObican", "sss"));

		Komunikacija.mainComunication.VracaNakonProvere("nini");

		Assert.Equal(new[] { true, false, true, false }, meni.externalGames.Select(g => g.instaliran));
		Assert.Equal(new[] { true, false, true, false }, meni.externalGames.Select(g => g.downloadIcon.activeSelf));
	}
}

/// <summary>
/// The engine's part for the mini games: the objects their scenes hold, made as a scene would hold them.
/// </summary>
static class MiniIgre {

	/// <summary>
	/// The host bridge as the first scene hands it on: Komunikacija (kept across scene loads, with its
	/// score sender) after the start, and the missions kept from the main scene (none active).
	/// </summary>
	public static Komunikacija Most() {
		Komunikacija k = PrvaScena.Napravi();
		k.saljiSkor = GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>();
		Engine.RunSeconds(3.1f);

		GameObject misije = EngineTest.Iskljucen("Misije");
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
	public static Komunikacija UScenu(int scena) {
		Komunikacija k = Most();
		Application.LoadLevel(scena);
		Engine.RequestedScenes.Clear();
		return k;
	}

	/// <summary>
	/// Each public field of the script that is still unset and refers to an engine object gets one of its
	/// own, named as the field (arrays: `duzina` of them); the game's own scripts are left for the test.
	/// </summary>
	public static T Popuni<T>(T skripta, int duzina = 10) where T : MonoBehaviour {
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
						niz.SetValue(Objekat(el, f.Name + i), i);
					}
					f.SetValue(skripta, niz);
				}
			} else if (JeMotorski(f.FieldType)) {
				f.SetValue(skripta, Objekat(f.FieldType, f.Name));
			}
		}
		return skripta;
	}

	static bool JeMotorski(Type t) {
		return t.Namespace != null && t.Namespace.StartsWith("UnityEngine") && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t));
	}

	static object Objekat(Type t, string ime) {
		GameObject go = new GameObject(ime);
		if (t == typeof(GameObject)) {
			return go;
		}
		if (t == typeof(Transform)) {
			return go.transform;
		}
		return go.AddComponent(t);
	}
}
