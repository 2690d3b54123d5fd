using UnityEngine;
using UnityEngine.UI;
using static EngineTest;

/// <summary>
/// The engine's part for the main scene (one of the four by the pet's size): the objects
/// SceneMainController is handed, each holding the script the scene gives it, made as the scene
/// would hold them. The scene's art and the rooms' and screens' own content are not written: a
/// room, a full screen or a dialog is an empty object, and the scripts a test does not run sit
/// switched off (their methods still answer the callers, as a scene's inactive objects do). The
/// whole scene goes on with SceneMainController's OnEnable, as on a scene load.
/// </summary>
public class GlavnaScena {

	public SceneMainController scena;
	public GameObject celaScena;
	public ForcedUpdateScreen zaUpdate;
	public GameObject[] sobe2D;
	public GameObject[] sobe3D;
	public GameObject[] ekrani;
	public GameObject[] dijalozi;
	public EnergyController energija;

	// The scripts no test here runs: kept, switched off.
	GameObject ugaseni;

	/// <summary>
	/// Builds the scene; with saEnergijom the needs (EnergyController) run with it.
	/// </summary>
	public static GlavnaScena Napravi(bool saEnergijom = false) {
		GlavnaScena g = new GlavnaScena();
		g.Sagradi(saEnergijom);
		return g;
	}

	T Ugasen<T>(string ime) where T : Component {
		return Komponenta<T>(ime, ugaseni.transform);
	}

	void Sagradi(bool saEnergijom) {
		GameObject koren = Iskljucen("SceneMainController");
		scena = koren.AddComponent<SceneMainController>();
		ugaseni = Iskljucen("ugaseniDelovi");
		celaScena = Iskljucen("WholeSceneParrent");
		scena.WholeSceneParrent = celaScena;

		MainModelController model = Ugasen<MainModelController>("MainModel");
		model.gameObject.AddComponent<Animator>();
		scena.mainModel = model.gameObject;
		scena.mainModelParrent = Objekat("mainModelParrent", ugaseni.transform);

		var stvari = ScenaZaSobe.StvariSoba(ugaseni.transform);
		scena.LivingRoomItemsControllerGO = stvari.dnevna.gameObject;
		scena.KitchenRoomItemsControllerGO = stvari.kuhinja.gameObject;
		scena.bathRoomItemController = stvari.kupatilo;
		scena.bedRoomItemController = stvari.spavaca;
		scena.changeDressUpItemController = stvari.dressUp;

		scena.kontroladnevnihnagrada = Ugasen<KontrolaDnevnihNagrada>("KontrolaDnevnihNagrada");
		scena.kontroladnevnihnagrada.DugmeNagrade = Objekat("DugmeNagrade", scena.kontroladnevnihnagrada.transform);
		scena.kontroladnevnihnagrada.DugmeNagrade.AddComponent<Animator>();
		scena.kontroladnevnihnagrada.slajder = Objekat("slajder", scena.kontroladnevnihnagrada.transform).transform;
		scena.kontrolaMisija = Ugasen<KontrolaZadataka>("KontrolaZadataka");

		AnimationController animacije = Ugasen<AnimationController>("AnimationController");
		animacije.objekatZaSlushanje = Objekat("objekatZaSlushanje", animacije.transform);
		animacije.niz_animacija = new AnimationController.Animacija[80];
		for (int i = 0; i < animacije.niz_animacija.Length; i++) {
			animacije.niz_animacija[i] = new AnimationController.Animacija();
		}
		scena.AnimationControllerGO = animacije.gameObject;
		scena.CoinsDiamondsControllerGO = Ugasen<CoinsDiamondsController>("CoinsDiamondsController").gameObject;
		scena.SoundControllerGO = ZvuciScene("SoundController", null, false).gameObject;
		scena.LevelControllerGO = Ugasen<LevelController>("LevelController").gameObject;
		scena.MainSetterControllerGO = Ugasen<MainSetterController>("MainSetterController").gameObject;

		Scene2dController scena2d = Ugasen<Scene2dController>("Scene2dController");
		scena2d.HudCamera = Objekat("HudCamera", scena2d.transform).AddComponent<Camera>();
		Frost(scena2d.HudCamera.gameObject);
		scena2d.zajednickoZaSobe = Objekat("zajednickoZaSobe", scena2d.transform);
		sobe2D = scena2d.sobe2D = Objekti("soba2D", 11, scena2d.transform);
		scena.Scene2dControllerGO = scena2d.gameObject;
		Scene3dController scena3d = Ugasen<Scene3dController>("Scene3dController");
		scena3d.sve3D = Objekat("sve3D", scena3d.transform);
		sobe3D = scena3d.sobe3D = Objekti("soba3D", 7, scena3d.transform);
		scena.Scene3dControllerGO = scena3d.gameObject;

		// The forced-update screen waits switched off beside the whole scene, its buttons before the HUD camera.
		zaUpdate = Iskljucen<ForcedUpdateScreen>("ForcedUpdateScreen");
		zaUpdate.HudCamera = scena2d.HudCamera;
		zaUpdate.soundControllerForcedUpdate = zaUpdate.gameObject.AddComponent<SoundControllerForcedUpdate>();
		zaUpdate.soundControllerForcedUpdate.Zvuci = new[] { Komponenta<AudioSource>("zvuk0", zaUpdate.transform) };
		Dugme("OkDugme", new Vector3(0f, 0f, 5f), zaUpdate.transform);
		scena.forcedUpdateScreen = zaUpdate;

		FullScreenController puniEkrani = Ugasen<FullScreenController>("FullScreenController");
		ekrani = puniEkrani.ekraniFullScreen = Objekti("ekran", 20, puniEkrani.transform);
		scena.FullScreenControllerGO = puniEkrani.gameObject;

		Dialogs2DController dijaloziKontrola = Ugasen<Dialogs2DController>("Dialogs2DController");
		dijalozi = dijaloziKontrola.dijaloziSvi = Objekti("dijalog", 32, dijaloziKontrola.transform);
		RewardDijalogController nagrada = ScenaZaSobe.Nagrada(dijalozi[(int)Dialogs2DController.dijalozi.Reward]);
		scena.Dialogs2DControllerGO = dijaloziKontrola.gameObject;
		scena.RewardDijalogControllerGO = nagrada.gameObject;
		scena.Bubbles2DControllerGO = Ugasen<Bubbles2DController>("Bubbles2DController").gameObject;

		MutualItems2DRoomsController zajednicko = Ugasen<MutualItems2DRoomsController>("MutualItems2DRooms");
		zajednicko.dugmiciEnergije = ScenaZaSobe.DugmiciEnergije(zajednicko.transform);
		zajednicko.datumRodjenjaTXT = Komponenta<TextMesh>("datumRodjenjaTXT", zajednicko.transform);
		zajednicko.duggmeDnevna = ScenaZaSobe.DugmeSobe("duggmeDnevna", ugaseni.transform);
		zajednicko.duggmeKuhinja = ScenaZaSobe.DugmeSobe("duggmeKuhinja", ugaseni.transform);
		zajednicko.duggmeKupatilo = ScenaZaSobe.DugmeSobe("duggmeKupatilo", ugaseni.transform);
		zajednicko.duggmeSpavaca = ScenaZaSobe.DugmeSobe("duggmeSpavaca", ugaseni.transform);
		zajednicko.disccountDugme = Objekat("disccountDugme", zajednicko.transform);
		zajednicko.disccountDugmeKupatilo = Objekat("disccountDugmeKupatilo", zajednicko.transform);
		zajednicko.ZvezdicaAnim = Objekat("ZvezdicaAnim", zajednicko.transform).AddComponent<Animator>();
		scena.MutualItems2DRoomsControllerGO = zajednicko.gameObject;

		LivingRoom2DController dnevna2d = Ugasen<LivingRoom2DController>("LivingRoom2DController");
		dnevna2d.skipSleepDugme = Objekat("skipSleepDugme", dnevna2d.transform);
		scena.LivingRoom2DControllerGO = dnevna2d.gameObject;
		scena.KitchenRoom2DControllerGO = Ugasen<KitchenRoom2DController>("KitchenRoom2DController").gameObject;
		BathRoom2DController kupatilo2d = Ugasen<BathRoom2DController>("BathRoom2DController");
		kupatilo2d.skipSleepDugme = Objekat("skipSleepDugme", kupatilo2d.transform);
		kupatilo2d.rukaTutwcSign = Objekat("rukaTutwcSign", kupatilo2d.transform);
		kupatilo2d.rukaTutPranjeZuba = Objekat("rukaTutPranjeZuba", kupatilo2d.transform);
		scena.BathRoom2DControllerGO = kupatilo2d.gameObject;
		BedRoom2DController spavaca2d = Ugasen<BedRoom2DController>("BedRoom2DController");
		spavaca2d.skipSleepDugme = Objekat("skipSleepDugme", spavaca2d.transform);
		spavaca2d.OvciceSve = Objekat("OvciceSve", spavaca2d.transform);
		spavaca2d.NativeAd = ScenaZaSobe.Oblacic("NativeAd", ugaseni.transform);
		spavaca2d.OurNativeAd = ScenaZaSobe.Oblacic("OurNativeAd", ugaseni.transform);
		scena.BedRoom2DControllerGO = spavaca2d.gameObject;

		// The scripts below are the scene's but none of these jobs runs them: their statics are set
		// from plain objects.
		scena.ItemsStateControllerGO = Objekat("ItemsStateController", ugaseni.transform);
		scena.ShareScreenControllerGO = Objekat("ShareScreenController", ugaseni.transform);
		scena.LoaderControllerGO = Objekat("LoaderController", ugaseni.transform);
		scena.SaveGameEkranControllerGO = Objekat("SaveGameEkranController", ugaseni.transform);
		scena.LoadGameEkranControllerGO = Objekat("LoadGameEkranController", ugaseni.transform);
		scena.XmlParserControllerGO = Objekat("XmlParserController", ugaseni.transform);
		scena.MiniGamesScreenControllerGO = Objekat("MiniGamesScreenController", ugaseni.transform);
		scena.ScreenShotKontrolerGO = Objekat("ScreenShotKontroler", ugaseni.transform);
		scena.EveryPlayControllerGO = Objekat("EveryPlayController", ugaseni.transform);
		scena.SettingsScreenControllerGO = Objekat("SettingsScreenController", ugaseni.transform);

		// What runs with the scene.
		scena.ScreenFlowControllerGO = Objekat("ScreenFlowController", celaScena.transform);
		scena.ScreenFlowControllerGO.AddComponent<ScreenFlowController>();
		energija = ScenaZaSobe.Energija(saEnergijom ? celaScena.transform : ugaseni.transform);
		scena.EnergyControllerGO = energija.gameObject;

		koren.SetActive(true);
	}

	/// <summary>
	/// The index of the one 2D room showing, or -1.
	/// </summary>
	public int Soba2D() {
		return System.Array.FindIndex(sobe2D, s => s.activeSelf);
	}

	/// <summary>
	/// The indices of the dialogs showing.
	/// </summary>
	public int[] OtvoreniDijalozi() {
		return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(System.Linq.Enumerable.Range(0, dijalozi.Length), i => dijalozi[i].activeSelf));
	}
}
