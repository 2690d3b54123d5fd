using System;
using UnityEngine;
using UnityEngine.UI;
using static EngineTest;

/// <summary>
/// The engine's part for the rooms of the main scene (baby size, build index 1): the objects the
/// rooms' scripts are handed and the statics SceneMainController would publish, with the four
/// rooms, the toilet and the HUD buttons the rooms' handlers are named after. The art is not
/// written: a room is an empty object holding its controller, a button is a box collider in front
/// of the HUD camera, a thing in a room is a box collider in front of the main camera. The
/// decorating, dress-up and piano screens are empty objects (their own scripts are other jobs').
/// Scripts that these jobs do not run (level-up, the item lists, the living room's play) sit
/// switched off. ScreenFlowController, the needs (EnergyController) and the four room controllers
/// run, and the scene opens as the game opens it: in the living room.
/// </summary>
public class KucaScena {

	public GameObject koren;
	public Camera hudKamera;
	public Camera kamera3D;
	public GameObject zajednicko;
	public GameObject[] sobe2D;
	public GameObject[] sobe3D;
	public GameObject[] ekrani;
	public GameObject[] dijalozi;
	public ScreenFlowController tok;
	public EnergyController energija;
	public KitchenRoom2DController kuhinja;
	public BathRoom2DController kupatilo;
	public BedRoom2DController spavaca;
	public KlonjaRoom2DController klonja;
	public KontrolaHraneNova tanjiri;
	public MainModelController model;
	public MutualItems2DRoomsController hud;
	public PotionsEffectController efekti;
	public KlonjaSobaItemController klonjaStvari;
	public LoaderController loaderi;
	public GameObject vrataWc;

	// What no job here runs: kept, switched off.
	GameObject ugaseni;
	int brojDugmadi;

	/// <summary>
	/// The statics that survive a scene load, at the values a new run of the game starts with, and
	/// the holiday presents already given (their present game blocks the bathroom's taps).
	/// </summary>
	public static void NovoPokretanje() {
		ScenaZaSobe.NovoPokretanje();
		global::PlayerPrefs.SetInt("PoklonZaBozicDat", 1);
		global::PlayerPrefs.SetInt("PoklonZaNovuGodinuDat", 1);
	}

	/// <summary>
	/// Loads the baby's main scene and builds it; a test sets the prefs it needs first. The scene
	/// runs its first frame (the rooms' Start, ScreenFlowController's routing).
	/// </summary>
	public static KucaScena Napravi() {
		NovoPokretanje();
		Application.LoadLevel(MainSetterController.babySanta_MainScene_Index);
		Engine.RequestedScenes.Clear();
		KucaScena k = new KucaScena();
		k.Sagradi();
		Engine.RunFrame();
		return k;
	}

	T Ugasen<T>(string ime) where T : Component {
		return Deo<T>(ime, ugaseni.transform);
	}

	/// <summary>
	/// A HUD button: a collider in front of the HUD camera, each at its own place on the screen.
	/// </summary>
	public GameObject Dugme(string ime, Transform roditelj) {
		Vector3 mesto = new Vector3(hudKamera.transform.position.x - 2f + (brojDugmadi % 5), 4f - (brojDugmadi / 5), 5f);
		brojDugmadi++;
		return EngineTest.Dugme(ime, mesto, roditelj, 0.8f);
	}

	/// <summary>
	/// A thing in a room that is tapped through the main camera.
	/// </summary>
	public GameObject Stvar(string ime, Transform roditelj, float x, float y) {
		return EngineTest.Dugme(ime, new Vector3(x, y, 10f), roditelj, 1f);
	}

	void Sagradi() {
		koren = Iskljucen("Scena");
		ugaseni = Iskljucen("ugaseniDelovi");
		Transform r = koren.transform;

		hudKamera = Objekat("HudCamera", r).AddComponent<Camera>();
		hudKamera.orthographic = true;
		hudKamera.transform.position = new Vector3(1000f, 0f, 0f);
		Frost(hudKamera.gameObject);
		kamera3D = Objekat("Main Camera", r).AddComponent<Camera>();
		kamera3D.orthographic = true;
		kamera3D.orthographicSize = 10f;
		kamera3D.tag = "MainCamera";
		UlazakIzlazakAnim ulazak = kamera3D.gameObject.AddComponent<UlazakIzlazakAnim>();
		ulazak.UlazakIzlazakAnimObject = Objekat("UlazakIzlazak", ugaseni.transform);

		// The pet.
		model = Deo<MainModelController>("MainModel", r);
		model.gameObject.AddComponent<Animator>();
		model.senkaNormalna = Objekat("senkaNormalna", model.transform);
		model.senkaPadaUdarac2 = Objekat("senkaPadaUdarac2", model.transform, false);
		model.senkaPadaUdarac3 = Objekat("senkaPadaUdarac3", model.transform, false);
		MainModelItemsModel oci = new MainModelItemsModel();
		Serijalizuj(oci);
		oci.element_identifier = MainModelItemsModel.EnumOfIdentifiersForMainModelParts.classic_eyes;
		GameObject ociGO = Objekat("oci", model.transform);
		ociGO.AddComponent<SkinnedMeshRenderer>();
		oci.goReferences = new[] { new ItemModel.GameObjectReferences { gameObject = ociGO } };
		model.Eyes.Add(oci);

		// The 3D part of the rooms: living room, kitchen, bathroom, bedroom, dress-up, piano, toilet.
		Scene3dController scena3d = Deo<Scene3dController>("Scene3dController", r);
		scena3d.sve3D = Objekat("sve3D", scena3d.transform);
		sobe3D = scena3d.sobe3D = Objekti("soba3D", 7, scena3d.sve3D.transform);
		scena3d.mainCamera = kamera3D;
		scena3d.mainModelPositionGO = Objekat("mainModelPosition", scena3d.transform);
		scena3d.mainModelScaleGO = Objekat("mainModelScale", scena3d.transform);
		scena3d.mainModelRotationGO = Objekat("mainModelRotation", scena3d.transform);
		scena3d.zvezdiceSpavaca = Objekat("zvezdiceSpavaca", scena3d.transform, false);
		scena3d.poljubac = Objekat("poljubac", scena3d.transform, false);
		vrataWc = scena3d.VrataWcParrent = Objekat("VrataWcParrent", sobe3D[2].transform);
		Stvar("Wc_Znak", sobe3D[2].transform, -3f, 5f);
		Stvar("Lavaboi", sobe3D[2].transform, 0f, 5f);
		Stvar("Kupatilo_kada", sobe3D[2].transform, 3f, 5f);
		Stvar("Lampa_1", sobe3D[3].transform, -3f, 5f);

		// The HUD: the rooms' shared buttons, the 2D rooms, the full screens and dialogs.
		Scene2dController scena2d = Deo<Scene2dController>("Scene2dController", r);
		scena2d.HudCamera = hudKamera;
		zajednicko = scena2d.zajednickoZaSobe = Objekat("zajednickoZaSobe", scena2d.transform);
		foreach (string ime in new[] { "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme", "DecorDugme", "DressUpDugme" }) {
			Dugme(ime, zajednicko.transform);
		}
		sobe2D = scena2d.sobe2D = Objekti("soba2D", 11, scena2d.transform);

		kuhinja = sobe2D[1].AddComponent<KitchenRoom2DController>();
		Serijalizuj(kuhinja);
		kuhinja.pozicijaUsta = Objekat("pozicijaUsta", sobe2D[1].transform).transform;
		kuhinja.pozicijaUsta.position = new Vector3(1000f, 0f, 10f);
		kuhinja.efekatHrana = Objekat("efekatHrana", sobe2D[1].transform, false);
		kuhinja.friziderDugme = Dugme("PotionsDugme", sobe2D[1].transform);
		kuhinja.friziderDugme.AddComponent<Animator>();
		Dugme("StrelicaLevoDugme", sobe2D[1].transform);
		Dugme("StrelicaDesnoDugme", sobe2D[1].transform);
		tanjiri = Deo<KontrolaHraneNova>("Tanjiri", sobe2D[1].transform);
		tanjiri.tanjiri = new Transform[3];
		for (int i = 0; i < 3; i++) {
			tanjiri.tanjiri[i] = Objekat("tanjir" + i, tanjiri.transform).transform;
			tanjiri.tanjiri[i].position = new Vector3(999f + i, -3f, 5f);
		}
		string[] hrane = { "HranaPotions0", "HranaPotions1", "HranaPotions2", "HranaPotions3", "HranaDrinks1", "HranaFast0", "HranaFruits6", "HranaSweet4" };
		tanjiri.namirnice = new GameObject[hrane.Length];
		for (int i = 0; i < hrane.Length; i++) {
			tanjiri.namirnice[i] = Objekat(hrane[i], tanjiri.transform, false);
			tanjiri.namirnice[i].AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.8f);
		}
		kuhinja.kontrolaHrane = tanjiri;
		kuhinja.tanjiriAnim = new Animator[] { tanjiri.gameObject.AddComponent<Animator>() };

		kupatilo = sobe2D[2].AddComponent<BathRoom2DController>();
		Serijalizuj(kupatilo);
		kupatilo.pozicijaUsta = Objekat("pozicijaUsta", sobe2D[2].transform).transform;
		kupatilo.rukaTutwcSign = Objekat("rukaTutwcSign", sobe2D[2].transform, false);
		kupatilo.rukaTutPranjeZuba = Objekat("rukaTutPranjeZuba", sobe2D[2].transform, false);
		kupatilo.skipSleepDugme = Dugme("SkipSleepDugme", sobe2D[2].transform);
		kupatilo.potionDugmeText = Objekat("potionDugmeText", sobe2D[2].transform).AddComponent<TextMesh>();

		spavaca = sobe2D[3].AddComponent<BedRoom2DController>();
		Serijalizuj(spavaca);
		spavaca.pozicijaUsta = Objekat("pozicijaUsta", sobe2D[3].transform).transform;
		spavaca.RukaLamp = Objekat("RukaLamp", sobe2D[3].transform, false);
		spavaca.skipSleepDugme = Dugme("SkipSleepDugme", sobe2D[3].transform);
		spavaca.potionDugmeText = Objekat("potionDugmeText", sobe2D[3].transform).AddComponent<TextMesh>();
		spavaca.OvciceSve = Objekat("OvciceSve", sobe2D[3].transform, false);
		spavaca.NativeAd = ScenaZaSobe.Oblacic("NativeAd", sobe2D[3].transform);
		spavaca.OurNativeAd = ScenaZaSobe.Oblacic("OurNativeAd", sobe2D[3].transform);

		klonja = sobe2D[10].AddComponent<KlonjaRoom2DController>();
		Serijalizuj(klonja);

		FullScreenController puniEkrani = Deo<FullScreenController>("FullScreenController", r);
		ekrani = puniEkrani.ekraniFullScreen = Objekti("ekran", 20, puniEkrani.transform);
		Dialogs2DController dijaloziKontrola = Deo<Dialogs2DController>("Dialogs2DController", r);
		dijalozi = dijaloziKontrola.dijaloziSvi = Objekti("dijalog", 32, dijaloziKontrola.transform);
		Bubbles2DController oblacici = Deo<Bubbles2DController>("Bubbles2DController", r);
		oblacici.bubbles = Objekti("bubble", 12, oblacici.transform);
		SoundController zvuci = ZvuciScene("SoundController", r);

		hud = Deo<MutualItems2DRoomsController>("MutualItems2DRooms", r);
		hud.dugmiciEnergije = ScenaZaSobe.DugmiciEnergije(hud.transform);
		hud.datumRodjenjaTXT = Komponenta<TextMesh>("datumRodjenjaTXT", hud.transform);
		hud.aktivnaSobaDnevna = Objekat("aktivnaSobaDnevna", hud.transform, false);
		hud.aktivnaSobaKuhinja = Objekat("aktivnaSobaKuhinja", hud.transform, false);
		hud.aktivnaSobaKupatilo = Objekat("aktivnaSobaKupatilo", hud.transform, false);
		hud.aktivnaSobaSpavanje = Objekat("aktivnaSobaSpavanje", hud.transform, false);
		hud.duggmeDnevna = ScenaZaSobe.DugmeSobe("duggmeDnevna", hud.transform);
		hud.duggmeKuhinja = ScenaZaSobe.DugmeSobe("duggmeKuhinja", hud.transform);
		hud.duggmeKupatilo = ScenaZaSobe.DugmeSobe("duggmeKupatilo", hud.transform);
		hud.duggmeSpavaca = ScenaZaSobe.DugmeSobe("duggmeSpavaca", hud.transform);
		hud.notifDressUp = Objekat("notifDressUp", hud.transform, false);
		hud.notifDecor = Objekat("notifDecor", hud.transform, false);
		hud.disccountDugme = Objekat("disccountDugme", hud.transform, false);
		hud.disccountDugmeKupatilo = Objekat("disccountDugmeKupatilo", hud.transform, false);
		hud.ZvezdicaAnim = Objekat("ZvezdicaAnim", hud.transform).AddComponent<Animator>();

		efekti = ScenaZaSobe.Efekti(r);

		AnimationController animacije = Deo<AnimationController>("AnimationController", r);
		animacije.objekatZaSlushanje = Objekat("objekatZaSlushanje", animacije.transform, false);
		// The animation table is the scene's: here each entry sends its own number to the animator
		// and none blocks taps (the state scripts that free them again are the engine's part).
		animacije.niz_animacija = new AnimationController.Animacija[80];
		for (int i = 0; i < animacije.niz_animacija.Length; i++) {
			animacije.niz_animacija[i] = new AnimationController.Animacija { brojka_animacije = i, blokirajKlik = false };
		}

		// The missions come with the game's first scene and stay (DontDestroyOnLoad).
		if (!MisijeGlavnaKontrola.kontrolaMisija) {
			Deo<MisijeGlavnaKontrola>("Misije", null).spisakZadataka.Add(new MisijeGlavnaKontrola.Zadaci { ime_zadatka = "zadatak0" });
		}

		loaderi = Deo<LoaderController>("LoaderController", r);
		loaderi.LoaderPranjeZuba = ScenaZaSobe.Loader("LoaderPranjeZuba", r, MainSetterController.babySanta_PranjeZubaScene_Index);
		loaderi.LoaderKupanje = ScenaZaSobe.Loader("LoaderKupanje", r, MainSetterController.babySanta_TusiranjeScene_Index);

		// The item lists and things in the rooms the needs show or hide.
		var stvari = ScenaZaSobe.StvariSoba(ugaseni.transform);
		klonjaStvari = Ugasen<KlonjaSobaItemController>("KlonjaSobaItems");
		klonjaStvari.hoklica = Objekat("hoklica", klonjaStvari.transform);
		klonjaStvari.VrataWc = Objekat("VrataWc", klonjaStvari.transform);
		klonjaStvari.VrataWc.AddComponent<Animator>();

		LivingRoom2DController dnevna = Ugasen<LivingRoom2DController>("LivingRoom2DController");
		dnevna.skipSleepDugme = Objekat("skipSleepDugme", dnevna.transform);
		FrizideriSvi frizideri = Ugasen<FrizideriSvi>("FrizideriSvi");
		MiniGamesScreenController miniIgre = Ugasen<MiniGamesScreenController>("MiniGamesScreenController");
		KontrolaDnevnihNagrada dnevneNagrade = Ugasen<KontrolaDnevnihNagrada>("KontrolaDnevnihNagrada");
		dnevneNagrade.DugmeNagrade = Objekat("DugmeNagrade", dnevneNagrade.transform);
		dnevneNagrade.DugmeNagrade.AddComponent<Animator>();
		LevelController nivo = Ugasen<LevelController>("LevelController");

		// What runs with the scene.
		tok = Deo<ScreenFlowController>("ScreenFlowController", r);
		energija = ScenaZaSobe.Energija(r);

		// The statics, as SceneMainController's OnEnable publishes them.
		MainModelController.mainModelController = model;
		LivingRoomItemController.livingRoomItemController = stvari.dnevna;
		KitchenRoomItemController.kitchenRoomItemController = stvari.kuhinja;
		BathRoomItemController.bathRoomItemController = stvari.kupatilo;
		BedRoomItemController.bedRoomItemController = stvari.spavaca;
		ChangeDressUpItemController.changeDressUpItemController = stvari.dressUp;
		KlonjaRoom2DController.klonjaRoom2DController = klonja;
		KlonjaSobaItemController.klonjaSobaItemController = klonjaStvari;
		FrizideriSvi.frizideriSvi = frizideri;
		DressUpSoba.dressUpSoba = Ugasen<DressUpSoba>("DressUpSoba");
		DecorDnevnaSoba.decorDnevnaSoba = Ugasen<DecorDnevnaSoba>("DecorDnevnaSoba");
		DecorKuhinjaSoba.decorKuhinjaSoba = Ugasen<DecorKuhinjaSoba>("DecorKuhinjaSoba");
		DecorKupatiloSoba.decorKupatiloSoba = Ugasen<DecorKupatiloSoba>("DecorKupatiloSoba");
		DecorSpavacaSoba.decorSpavacaSoba = Ugasen<DecorSpavacaSoba>("DecorSpavacaSoba");
		AnimationController.animationControler = animacije;
		EnergyController.energyController = energija;
		CoinsDiamondsController.coinsDiamondsController = Ugasen<CoinsDiamondsController>("CoinsDiamondsController");
		Scene2dController.scene2DController = scena2d;
		Scene3dController.scene3dController = scena3d;
		SoundController.soundController = zvuci;
		LevelController.levelController = nivo;
		ScreenFlowController.screenFlowController = tok;
		FullScreenController.fullScreenController = puniEkrani;
		LivingRoom2DController.livingRoom2DController = dnevna;
		KitchenRoom2DController.kitchenRoom2DController = kuhinja;
		BathRoom2DController.bathRoom2DController = kupatilo;
		BedRoom2DController.bedRoom2DController = spavaca;
		Dialogs2DController.dialogs2DController = dijaloziKontrola;
		Bubbles2DController.bubbles2DController = oblacici;
		MutualItems2DRoomsController.mutualItems2DRoomsController = hud;
		LoaderController.loaderController = loaderi;
		MiniGamesScreenController.miniGamesScreenController = miniIgre;
		MainSetterController.mainSetterController = Ugasen<MainSetterController>("MainSetterController");
		KontrolaDnevnihNagrada.kontroladnevnihnagrada = dnevneNagrade;
		KontrolaZadataka.kontrolaMisija = Ugasen<KontrolaZadataka>("KontrolaZadataka");
		PotionsEffectController.potionsEffectController = efekti;

		koren.SetActive(true);
		// The items the pet wears, as the dress-up room leaves them.
		model.SetItemsToSelected();
	}

	/// <summary>
	/// The index of the one 2D room showing, or -1.
	/// </summary>
	public int Soba2D() {
		return Array.FindIndex(sobe2D, s => s.activeSelf);
	}

	public int Soba3D() {
		return Array.FindIndex(sobe3D, s => s.activeSelf);
	}

	/// <summary>
	/// A tap (press, then release on the next frame) on a HUD button or a food.
	/// </summary>
	public void Tapni(GameObject dugme) {
		EngineTest.Tapni(hudKamera, dugme);
	}

	public void Tapni(string imeDugmeta) {
		Tapni(GameObject.Find(imeDugmeta));
	}

	/// <summary>
	/// A tap on a thing in the room, through the main camera.
	/// </summary>
	public void Tapni3D(string imeStvari) {
		EngineTest.Tapni(kamera3D, GameObject.Find(imeStvari));
	}
}
