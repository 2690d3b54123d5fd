/*
 * Sets up the tooth-brushing scene by hand and brushes it with simulated mouse input.
 * ZubiScena.Napravi wires every reference the scene's controllers are given. Ekran turns a named
 * object into a screen point through the single camera, and Peri drags the brush over the mouth
 * zones frame by frame. The tests seed the stored cleanliness, points and coins, then check how a
 * full, partial or needless brushing changes them, along with the foam, the clean-teeth effect and
 * the way back to the main scene.
 */
using UnityEngine;
using static EngineTest;
using Xunit;

/// <summary>
/// The engine's part for the tooth-brushing scene (baby size, build index 18): the objects
/// SceneMainController_PranjeZuba, KontrolaPranjaZuba and PranjeZubaSobaPosebnaScena are handed.
/// One camera looks at it all: the brush in its cup at the screen's left edge, the six mouth zones
/// (colliders "UstaKol..."), the twelve dirt blend shapes of the teeth, the coin counter and the
/// close button. The art is not written; the way back is a loader to the main scene.
/// </summary>
public class ZubiScena {

	public KontrolaPranjaZuba pranje;
	public MainModelController_PranjeZuba model;
	public Camera kamera;
	public GameObject cetkica;
	public Transform pena;
	public TextMesh brojNovcica;

	public static ZubiScena Napravi() {
		KucaScena.NovoPokretanje();
		Application.LoadLevel(MainSetterController.babySanta_PranjeZubaScene_Index);
		// The level load is only recorded, and clearing the list right after it leaves only
		// requests made later, such as the close button's, for the first test to compare.
		Engine.RequestedScenes.Clear();
		ZubiScena z = new ZubiScena();
		GameObject prefabi = Iskljucen("prefabi");
		GameObject koren = Iskljucen("SceneMainController_PranjeZuba");
		SceneMainController_PranjeZuba glavna = koren.AddComponent<SceneMainController_PranjeZuba>();
		Transform cela = (glavna.WholeSceneParrent = Objekat("WholeSceneParrent", koren.transform, false)).transform;

		z.kamera = Objekat("HudCamera", cela).AddComponent<Camera>();
		z.kamera.orthographic = true;
		z.kamera.transform.position = new Vector3(0f, 0f, -20f);
		glavna.scene2dController = Deo<Scene2dController>("Scene2dController", cela);
		glavna.scene2dController.HudCamera = z.kamera;
		glavna.soundController = ZvuciScene("SoundController", cela);
		glavna.cetkiCaAnimatorScript = Deo<CetkicaAnimatorScript>("CetkicaAnimator", cela);
		glavna.cetkiCaAnimatorScript.gameObject.AddComponent<Animator>();
		// The counter's text is kept so the first test can read the coin total as displayed.
		CoinsSetter novcici = ScenaZaSobe.BrojacNovcica(cela, new Vector3(2f, 4f, -10f));
		z.brojNovcica = novcici.brojCoinaTXT;

		z.model = glavna.mainModelControllerPranjeZuba = Deo<MainModelController_PranjeZuba>("MainModel", cela);
		z.model.gameObject.AddComponent<Animator>();
		// Created switched off, so it being active later is how the tests see a finished brushing.
		z.model.efekatKadOpereZube = Objekat("efekatKadOpereZube", z.model.transform, false);
		z.pena = z.model.drzacPene = Objekat("drzacPene", z.model.transform).transform;
		z.pena.position = new Vector3(0f, 0f, 5f);
		// Twelve skinned renderers give the model the dirt blend shapes that the tests read
		// through GetBlendShapeW.
		z.model.prljavstineZubiSkinnedMeshRendererArray = new SkinnedMeshRenderer[12];
		for (int i = 0; i < 12; i++) {
			z.model.prljavstineZubiSkinnedMeshRendererArray[i] = Objekat("zubi" + i, z.model.transform).AddComponent<SkinnedMeshRenderer>();
		}
		foreach (string red in new[] { "Dole", "Gore" }) {
			string[] strane = { "Levo", "Sredina", "Desno" };
			for (int i = 0; i < 3; i++) {
				// The zones sit on a 3 by 2 grid, x -1, 0 or 1 and y -1 for Dole or 1 for Gore, so
				// UstaKolGoreDesno lands at (1, 1, 0) under the model, each 0.8 in size.
				Dugme("UstaKol" + red + strane[i], new Vector3(i - 1f, red == "Dole" ? -1f : 1f, 0f), z.model.transform, 0.8f);
			}
		}

		KontrolaAnimacija_PranjeZuba animacije = glavna.kontrolaAnimacija_PranjeZuba = Deo<KontrolaAnimacija_PranjeZuba>("Animacije", cela);
		animacije.ObjekatZaSlusanje = Objekat("ObjekatZaSlusanje", animacije.transform, false);
		animacije.parentRukeZaTut = Objekat("parentRukeZaTut", animacije.transform);
		animacije.ShareEkran = Objekat("ShareEkran", animacije.transform, false);

		zalepiLevoCasa casa = Deo<zalepiLevoCasa>("Casa", cela);
		casa.transform.position = new Vector3(0f, -3f, -10f);
		casa.GlavnaKamera = z.kamera;
		Transform cetkicaCela = Objekat("CetkicaCela", casa.transform).transform;
		cetkicaCela.localPosition = new Vector3(0.5f, 0f, 0f);
		casa.cetkica = cetkicaCela;
		// The brush sits 0.5 to the right of the cup at (0, -3, -10), and this is the object Peri
		// presses and releases.
		z.cetkica = Dugme("Cetkica", cetkicaCela.position, cetkicaCela, 0.8f);

		KontrolaPranjaZuba p = z.pranje = Deo<KontrolaPranjaZuba>("KontrolaPranjaZuba", cela);
		animacije.kontrolaPranjaZuba = p;
		p.HudCamera = z.kamera;
		p.animacijePranjeZuba = animacije;
		p.CetkicaCelaTransform = cetkicaCela;
		p.vrhCetkice = Objekat("vrhCetkice", cetkicaCela).transform;
		p.vrhCetkice.localPosition = Vector3.zero;
		p.pozicijaUsta = Objekat("pozicijaUsta", z.model.transform).transform;
		p.penaPasta = Objekat("penaPasta", prefabi.transform);
		p.penaPasta.AddComponent<CapsuleCollider>().enabled = false;
		p.Hand = Objekat("Hand", p.transform, false);
		p.novcic = ScenaZaSobe.Novcic("novcic", p.transform);
		p.novcic2 = ScenaZaSobe.Novcic("novcic2", p.transform);
		p.novcic3 = ScenaZaSobe.Novcic("novcic3", p.transform);
		p.zvezdiceEfekat = Objekat("zvezdice", prefabi.transform);
		p.zvezdiceEfekat.AddComponent<KretanjeZvezdica>();
		p.coinsSetter = novcici;

		PranjeZubaSobaPosebnaScena soba = Deo<PranjeZubaSobaPosebnaScena>("PranjeZubaSoba", cela);
		soba.HudCamera = z.kamera;
		soba.animacijePranjeZuba = animacije;
		soba.LoaderZaSobuKupatilo = ScenaZaSobe.Loader("LoaderZaSobuKupatilo", cela, MainSetterController.babySanta_MainScene_Index);
		Dugme("CloseDugme", new Vector3(2f, 4f, -10f), cela, 0.8f);

		// Activating the root only after every field is set, then running one frame, lets each
		// component find its references already in place when it first runs.
		koren.SetActive(true);
		Engine.RunFrame();
		return z;
	}

	public Vector3 Ekran(string ime) {
		// GameObject.Find only returns active objects, so a name under a switched-off parent
		// cannot be used here.
		return kamera.WorldToScreenPoint(GameObject.Find(ime).transform.position);
	}

	/// <summary>
	/// Picks up the brush, holds it on each mouth zone in turn for the given frames, and lets go.
	/// </summary>
	public void Peri(int okvira, params string[] zone) {
		Engine.MouseButtonDown(Ekran("Cetkica"));
		Engine.RunFrame();
		foreach (string zona in zone) {
			Vector3 ekran = Ekran(zona);
			for (int i = 0; i < okvira; i++) {
				// The pointer shifts between 0 and 1 pixel on x, so consecutive held frames never
				// report the same position.
				Engine.MouseButtonHeld(ekran + new Vector3(i % 2, 0f, 0f));
				Engine.RunFrame();
			}
		}
		Engine.MouseButtonUp(Ekran("Cetkica"));
		Engine.RunFrame();
	}

	public void Tapni(string ime) {
		EngineTest.Klik(Ekran(ime));
	}
}

public class TeethTests : EngineTest {

	/// <summary>
	/// All six zones, so one Peri pass brushes the whole mouth.
	/// </summary>
	static readonly string[] sveZone = { "UstaKolDoleLevo", "UstaKolDoleDesno", "UstaKolGoreLevo", "UstaKolGoreDesno", "UstaKolGoreSredina", "UstaKolDoleSredina" };

	[Fact]
	public void J15_BrushingDirtyTeethCleansThemPaysCoinsAndGoesBackToTheBathroom() {
		// A fixed seed makes any random choice in the scene repeat from run to run.
		Random.InitState(7);
		global::PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 5);
		global::PlayerPrefs.SetInt("TrenutniPoeni", 30);
		CoinsDiamondsController.PostaviBrojCoina(100);
		EnergyController.prljaviZubi = true;
		ZubiScena z = ZubiScena.Napravi();
		Assert.False(z.pranje.DaLiJeZavrsioPranjeZuba());
		Assert.Equal(0f, z.model.GetBlendShapeW(0));

		z.Peri(80, sveZone);
		Assert.True(z.pranje.DaLiJeZavrsioPranjeZuba());
		Assert.Equal(0, z.pena.childCount);
		Assert.True(z.model.efekatKadOpereZube.activeSelf);
		// A full brushing from cleanliness 5 ends at 25, and points rise from 30 to 55.
		Assert.Equal(25, global::PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba"));
		Assert.Equal(55, global::PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.False(EnergyController.prljaviZubi);
		Engine.RunSeconds(2f);
		// The coins arrive only after 2 seconds of frames: 100 becomes 110, and the counter shows
		// the same value.
		Assert.Equal(110, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("110", z.brojNovcica.text);
		z.Peri(20, sveZone);
		// A second full brushing adds no further points.
		Assert.Equal(55, global::PlayerPrefs.GetInt("TrenutniPoeni"));

		z.Tapni("CloseDugme");
		Assert.True(global::PlayerPrefs.HasKey("UsaoUSobuZaPranjeZuba"));
		// The close button requests build index 12, while the main scene's index is left in
		// MedjuScenaLoader for the next load.
		Assert.Equal(new[] { 12 }, Engine.RequestedScenes.ToArray());
		Assert.Equal(MainSetterController.babySanta_MainScene_Index, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void LettingGoBeforeAllTheTeethAreCleanLeavesThemDirtyAndPaysNothing() {
		global::PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 12);
		CoinsDiamondsController.PostaviBrojCoina(100);
		ZubiScena z = ZubiScena.Napravi();
		Assert.Equal(20f, z.model.GetBlendShapeW(6));

		z.Peri(20, "UstaKolDoleLevo");
		// After only the lower left zone is brushed, shapes 6 and 7 read 100 instead of 20, yet
		// the brushing is not finished.
		Assert.Equal(100f, z.model.GetBlendShapeW(6));
		Assert.Equal(100f, z.model.GetBlendShapeW(7));
		Assert.False(z.pranje.DaLiJeZavrsioPranjeZuba());
		Assert.Equal(0, z.pena.childCount);
		Engine.RunSeconds(2f);
		Assert.False(z.model.efekatKadOpereZube.activeSelf);
		// Letting go early pays nothing and stores nothing: cleanliness stays 12 and coins stay
		// 100.
		Assert.Equal(12, global::PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba"));
		Assert.Equal(100, CoinsDiamondsController.VratiBrojCoina());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void CleanTeethGiveNoReward() {
		global::PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 22);
		global::PlayerPrefs.SetInt("TrenutniPoeni", 30);
		CoinsDiamondsController.PostaviBrojCoina(100);
		ZubiScena z = ZubiScena.Napravi();
		// A stored cleanliness of 22 already counts as finished before any brushing.
		Assert.True(z.pranje.DaLiJeZavrsioPranjeZuba());

		z.Peri(20, sveZone);
		Engine.RunSeconds(2f);
		Assert.True(z.model.efekatKadOpereZube.activeSelf);
		// Brushing clean teeth shows the effect but leaves cleanliness, points and coins as they
		// were.
		Assert.Equal(22, global::PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba"));
		Assert.Equal(30, global::PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.Equal(100, CoinsDiamondsController.VratiBrojCoina());
		Assert.Empty(Engine.Exceptions);
	}
}
