/*
 * The tests wash a pet in the shower scene through TusScena and use simulated mouse input to do
 * it. Napravi wires the scene while its root is inactive, activates the root and runs one frame.
 * Trljaj presses on the soap or shower and moves around a point on the body, using screen points
 * from the orthographic main camera. Isperi delivers the water's collision messages to the foam
 * pieces under pena. The tests check the number of foam pieces, the cleanliness and point
 * preferences, the coin count, the flies object and the scene requested on close.
 */
using UnityEngine;
using static EngineTest;
using Xunit;

/// <summary>
/// The engine's part for the shower scene (baby size, build index 22): the objects
/// SceneMainController_Tusiranje and TusiranjeSoba are handed. The pet, soap, shower and foam are
/// empty objects; the soap and shower are colliders in front of the main camera, the foam pieces
/// are copies of plain prefabs, and the way back is a loader to the main scene. The shower's water
/// is the engine's particle system: a test sends each foam piece the particles' hits.
/// </summary>
public class TusScena {

	public TusiranjeSoba soba;
	public Camera kamera3D;
	public Camera hudKamera;
	public Transform pena;
	public GameObject sapun;
	public GameObject tus;
	public GameObject loader;
	public GameObject zatvori;
	public TextMesh brojNovcica;

	public static TusScena Napravi() {
		KucaScena.NovoPokretanje();
		Application.LoadLevel(MainSetterController.babySanta_TusiranjeScene_Index);
		// RequestedScenes is cleared after LoadLevel, so J14's final check sees only the scene
		// requested by the close button.
		Engine.RequestedScenes.Clear();
		TusScena t = new TusScena();
		GameObject prefabi = Iskljucen("prefabi");
		GameObject koren = Iskljucen("SceneMainController_Tusiranje");
		SceneMainController_Tusiranje glavna = koren.AddComponent<SceneMainController_Tusiranje>();
		GameObject cela = glavna.WholeSceneParrent = Objekat("WholeSceneParrent", koren.transform, false);

		// The main camera is orthographic, so an object's screen point does not depend on its
		// depth. The soap at z 66.3 and the shower at z 108.3 map to the same screen positions as
		// points on the body plane.
		t.kamera3D = Objekat("Main Camera", cela.transform).AddComponent<Camera>();
		t.kamera3D.orthographic = true;
		t.kamera3D.orthographicSize = 30f;
		t.kamera3D.tag = "MainCamera";
		t.hudKamera = Objekat("HudCamera", cela.transform).AddComponent<Camera>();
		t.hudKamera.orthographic = true;
		// The HUD camera sits at x 1000. The coin counter and the close button at (1002, 4, 5)
		// fall in its view and are tapped through it, away from the 3D objects.
		t.hudKamera.transform.position = new Vector3(1000f, 0f, 0f);
		glavna.scene2dController = Deo<Scene2dController>("Scene2dController", cela.transform);
		glavna.scene2dController.HudCamera = t.hudKamera;
		glavna.soundController = ZvuciScene("SoundController", cela.transform);
		glavna.coinsSetter = ScenaZaSobe.BrojacNovcica(cela.transform, new Vector3(1002f, 4f, 5f));
		t.brojNovcica = glavna.coinsSetter.brojCoinaTXT;

		MainModelController_Tusiranje model = glavna.mainModelControllerTusiranje = Deo<MainModelController_Tusiranje>("MainModel", cela.transform);
		model.gameObject.AddComponent<Animator>();
		t.pena = model.drzacPene = Objekat("drzacPene", model.transform).transform;
		t.pena.position = new Vector3(0f, 0f, 70f);

		KontrolaAnimacijaTusiranje animacije = glavna.kontrolaAnimacija_Tusiranje = Deo<KontrolaAnimacijaTusiranje>("Animacije", cela.transform);
		animacije.kojiZvuk = glavna.soundController;
		animacije.ObjekatZaSlusanje = Objekat("ObjekatZaSlusanje", animacije.transform, false);
		animacije.parentRukeZaTut = Objekat("parentRukeZaTut", animacije.transform);
		animacije.ShareEkran = Objekat("ShareEkran", animacije.transform, false);

		TusiranjeSoba soba = t.soba = Deo<TusiranjeSoba>("TusiranjeSoba", cela.transform);
		animacije.tusiranjeSoba = soba;
		soba.animacije = animacije;
		soba.HudCamera = t.hudKamera;
		soba.Pozicija3DModel = Objekat("Pozicija3DModel", soba.transform).transform;
		soba.Scale3DModela = Objekat("Scale3DModela", soba.transform).transform;
		soba.Rotacija3DModela = Objekat("Rotacija3DModela", soba.transform).transform;
		soba.pozicijaUsta = Objekat("pozicijaUsta", soba.transform).transform;
		soba.SapunCeoTransform = Objekat("SapunCeo", soba.transform).transform;
		soba.SapunCeoTransform.position = new Vector3(10f, 15f, 66.3f);
		t.sapun = Objekat("Sapunce", soba.SapunCeoTransform);
		// The 2x2x2 collider is centred on SapunCeoTransform at (10, 15, 66.3), and Trljaj presses
		// at that point's screen position.
		t.sapun.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
		t.sapun.transform.localPosition = Vector3.zero;
		soba.TusCeoTransform = Objekat("TusCeo", soba.transform).transform;
		soba.TusCeoTransform.position = new Vector3(-10f, 15f, 108.3f);
		t.tus = Objekat("TUSSS", soba.TusCeoTransform);
		t.tus.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
		t.tus.transform.localPosition = Vector3.zero;
		soba.TusBlandShape = t.tus.AddComponent<SkinnedMeshRenderer>();
		soba.vodaTus = Objekat("vodaTus", soba.TusCeoTransform, false);
		// Four foam prefabs live under the inactive prefabi object. Each has an "oblik" child, an
		// Animation and proveraKolizijePena; the foam pieces that appear under pena are copies of
		// these.
		soba.penaPrefab = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			GameObject p = soba.penaPrefab[i] = Objekat("Pena" + i, prefabi.transform);
			Objekat("oblik", p.transform);
			p.AddComponent<Animation>();
			p.AddComponent<proveraKolizijePena>();
		}
		soba.Hand1 = Objekat("Hand1", soba.transform, false);
		soba.Hand2 = Objekat("Hand2", soba.transform, false);
		soba.muve = Objekat("muve", soba.transform, false);
		soba.strokaMat = new Material();
		soba.strokaMatDedaGlava = new Material();
		soba.strokaMatDedaTelo = new Material();
		soba.ProjektorStrokaDete = Objekat("ProjektorStrokaDete", soba.transform, false);
		soba.ProjektorStrokaDedaGlava = Objekat("ProjektorStrokaDedaGlava", soba.transform, false);
		soba.ProjektorStrokaDedaTelo = Objekat("ProjektorStrokaDedaTelo", soba.transform, false);
		soba.novcic = ScenaZaSobe.Novcic("novcic", soba.transform);
		soba.novcic2 = ScenaZaSobe.Novcic("novcic2", soba.transform);
		soba.novcic3 = ScenaZaSobe.Novcic("novcic3", soba.transform);
		soba.zvezdiceEfekat = Objekat("zvezdice", prefabi.transform);
		soba.zvezdiceEfekat.AddComponent<KretanjeZvezdica>();

		// The loader targets the main scene index, and J14 expects
		// MedjuScenaLoader.sceneForLoadMedjuscena to equal that index after close.
		t.loader = soba.LoaderZaSobuKupatilo = ScenaZaSobe.Loader("LoaderZaSobuKupatilo", cela.transform, MainSetterController.babySanta_MainScene_Index);
		t.zatvori = Objekat("CloseDuggme", cela.transform);
		t.zatvori.transform.position = new Vector3(1002f, 4f, 5f);
		t.zatvori.AddComponent<BoxCollider>();

		// The root is activated only after every field above is assigned, so the components start
		// with their references already in place.
		koren.SetActive(true);
		Engine.RunFrame();
		return t;
	}

	public Vector3 Ekran(Vector3 svet) {
		return kamera3D.WorldToScreenPoint(svet);
	}

	/// <summary>
	/// Presses on the thing, rubs it round a circle about centar for the given frames, and lets go.
	/// </summary>
	public void Trljaj(GameObject sta, Vector3 centar, int okvira, System.Action uToku = null) {
		Engine.MouseButtonDown(Ekran(sta.transform.position));
		Engine.RunFrame();
		for (int i = 0; i < okvira; i++) {
			// The angle grows by 0.3 radians per frame and the radius is 2. Frame 0 holds at
			// centar + (2, 0, 0); frame 10, at angle 3, holds at about centar + (-1.98, 0.28, 0).
			float ugao = i * 0.3f;
			Engine.MouseButtonHeld(Ekran(centar + new Vector3(Mathf.Cos(ugao), Mathf.Sin(ugao), 0f) * 2f));
			Engine.RunFrame();
			// The callback runs after each held frame, which lets a test add particle hits while
			// the rub is in progress.
			uToku?.Invoke();
		}
		Engine.MouseButtonUp(Ekran(centar));
		Engine.RunFrame();
	}

	/// <summary>
	/// The water's particles hit every foam piece three times, as the engine reports them.
	/// </summary>
	public void Isperi() {
		// Iterating a Transform gives its direct children, so only the foam pieces directly under
		// pena receive the three hits each.
		foreach (Transform komad in pena) {
			for (int i = 0; i < 3; i++) {
				komad.gameObject.SendMessage("OnParticleCollision", tus);
			}
		}
	}
}

public class ShowerTests : EngineTest {

	/// <summary>
	/// This point counts as on the body. The second test uses (1, 5, 0) as a point off the body.
	/// </summary>
	static readonly Vector3 naTelu = new Vector3(1f, -10f, 0f);

	[Fact]
	public void J14_SoapingAndRinsingADirtyPetCleansItAndPaysCoinsForEachStep() {
		// Cleanliness 2 starts the pet dirty, and the flies object is expected to be active. With
		// 10 in the third test it is not.
		global::PlayerPrefs.SetInt("trenutnaVrednostCistoce", 2);
		global::PlayerPrefs.SetInt("TrenutniPoeni", 30);
		CoinsDiamondsController.PostaviBrojCoina(100);
		TusScena t = TusScena.Napravi();
		Assert.True(t.soba.muve.activeSelf);

		t.Trljaj(t.sapun, naTelu, 240);
		Assert.True(t.pena.childCount > 20);
		Assert.True(t.soba.VratiDaLiJensapunjan());
		Engine.RunSeconds(1.5f);
		// Soaping pays 10 coins, 100 to 110, once 1.5 seconds have passed, and the counter text
		// shows the same value.
		Assert.Equal(110, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("110", t.brojNovcica.text);

		// Isperi runs on frames whose Time.frameCount is a multiple of 10, so about six rinses
		// happen during the 60 frames.
		t.Trljaj(t.tus, naTelu, 60, () => { if (Time.frameCount % 10 == 0) t.Isperi(); });
		Assert.Equal(0, t.pena.childCount);
		Assert.False(t.soba.VratiDaLiJensapunjan());
		// A full rinse sets cleanliness to 25 and raises points from 30 to 55. It pays another 10
		// coins, reaching 120 after 1.5 seconds.
		Assert.Equal(25, global::PlayerPrefs.GetInt("trenutnaVrednostCistoce"));
		Assert.Equal(55, global::PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.False(EnergyController.prljavJe);
		Assert.False(t.soba.muve.activeSelf);
		Engine.RunSeconds(1.5f);
		Assert.Equal(120, CoinsDiamondsController.VratiBrojCoina());

		Tapni(t.hudKamera, t.zatvori);
		Assert.True(global::PlayerPrefs.HasKey("UsaoUSobuZaTusiranje"));
		Assert.Equal(new[] { 12 }, Engine.RequestedScenes.ToArray());
		Assert.Equal(MainSetterController.babySanta_MainScene_Index, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SoapOffTheBodyMakesNoFoamAndRinsingThatLeavesFoamDoesNotFinishTheWash() {
		global::PlayerPrefs.SetInt("trenutnaVrednostCistoce", 2);
		TusScena t = TusScena.Napravi();

		t.Trljaj(t.sapun, new Vector3(1f, 5f, 0f), 60);
		Assert.Equal(0, t.pena.childCount);
		Assert.False(t.soba.VratiDaLiJensapunjan());

		t.Trljaj(t.sapun, naTelu, 60);
		int komada = t.pena.childCount;
		Assert.True(komada > 0);
		// This rinse runs without Isperi, so the foam count stays unchanged and the wash is not
		// finished: cleanliness stays 2 and the flies remain.
		t.Trljaj(t.tus, naTelu, 30);
		Assert.Equal(komada, t.pena.childCount);
		Assert.True(t.soba.VratiDaLiJensapunjan());
		Assert.Equal(2, global::PlayerPrefs.GetInt("trenutnaVrednostCistoce"));
		Assert.True(t.soba.muve.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ACleanPetIsWashedWithoutCoins() {
		global::PlayerPrefs.SetInt("trenutnaVrednostCistoce", 10);
		CoinsDiamondsController.PostaviBrojCoina(100);
		TusScena t = TusScena.Napravi();
		Assert.False(t.soba.muve.activeSelf);

		t.Trljaj(t.sapun, naTelu, 240);
		t.Trljaj(t.tus, naTelu, 60, () => { if (Time.frameCount % 10 == 0) t.Isperi(); });
		Engine.RunSeconds(2f);

		Assert.Equal(0, t.pena.childCount);
		Assert.Equal(25, global::PlayerPrefs.GetInt("trenutnaVrednostCistoce"));
		// A pet that starts at cleanliness 10 reaches 25 after the same wash, but the balance of
		// 100 is expected to stay unchanged.
		Assert.Equal(100, CoinsDiamondsController.VratiBrojCoina());
		Assert.Empty(Engine.Exceptions);
	}
}
