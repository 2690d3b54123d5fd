/*
 * Builds the main scene that the room tests run in. Napravi resets the run's statics and marks
 * both holiday presents as already given. It then makes the cameras, sounds, XML parser, missions,
 * pet, room item controllers, HUD, controllers and level-up screens, publishing each through its
 * static. Next it runs the optional uSceni hook, switches on the XML parser, the pet, the
 * animation controller and the living-room items, and last switches on SceneMainController with
 * references to all of them. The static helpers build single parts that other scene builders
 * share. The room methods attach scripts to the 2D and 3D room slots, so they need those slots to
 * exist first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static EngineTest;

/// <summary>
/// The engine's part for the main scene's rooms: the objects the rooms' scripts reach through the
/// statics SceneMainController sets, made as the scene would hold them, and the statics set to
/// them. The HUD camera looks at x 100 (where the rooms' HUD sits), the 3D camera at the pet from
/// the origin. Controllers whose own Awake/Start the tests don't need wait on an inactive holder:
/// their methods are called as the rooms call them. Prefabs wait under an inactive holder, as
/// assets outside the scene. The parts of a scene the other builders hold alike are made here too.
/// </summary>
public class ScenaZaSobe {

	/// <summary>
	/// Orthographic HUD camera at (100, 0, -10), looking at the HUD laid out around x 100.
	/// </summary>
	public Camera hud;
	/// <summary>
	/// Tagged MainCamera; it looks at the pet from near the origin.
	/// </summary>
	public Camera kamera3D;
	public GameObject model;
	public MainModelController modelKontroler;
	public Animator animator;
	public AnimationController animacije;
	public GameObject objekatZaSlushanje;
	/// <summary>
	/// Inactive holder for prefabs, so their copies stay out of the live scene.
	/// </summary>
	public Transform prefabi;
	/// <summary>
	/// Inactive holder shared by many controllers; several of SceneMainController's object fields
	/// point at this one object.
	/// </summary>
	public Transform kontroleri;
	public MisijeGlavnaKontrola misije;
	public SoundController zvuci;
	public ScreenFlowController tokEkrana;
	public Dialogs2DController dijalozi;
	public FullScreenController ekrani;
	public Scene2dController scena2D;
	public Scene3dController scena3D;
	public Bubbles2DController bubbles;
	public MutualItems2DRoomsController zajednicko;
	public EnergyController energija;
	public LevelController level;
	public LevelUpEkran levelUp;
	public LevelUpEkranRaste levelUpRaste;
	public LevelUpEkranPosleMaxLevela levelUpNovi;
	public LoaderController loaderi;
	public LivingRoomItemController dnevnaStvari;
	public KitchenRoomItemController kuhinjaStvari;
	public BathRoomItemController kupatiloStvari;
	public BedRoomItemController spavacaStvari;
	/// <summary>
	/// The eleven 2D room slots made in NapraviHud; room methods use slots 0, 4, 8 and 9.
	/// </summary>
	public GameObject[] sobe2D;
	/// <summary>
	/// The seven 3D room slots under sve3D; the piano uses slot 5.
	/// </summary>
	public GameObject[] sobe3D;
	/// <summary>
	/// Four colours. SceneMainController gets them as its palette, and EkranIzbora makes one more
	/// wheel button than there are colours, so 5 buttons.
	/// </summary>
	public Color[] paleta = { Color.white, new Color(1f, 0f, 0f), new Color(0f, 1f, 0f), new Color(0f, 0f, 1f) };

	// The scene parts the other builders (KucaScena, GlavnaScena, HudScena, the bath and teeth scenes)
	// and tests hold as this one does.

	/// <summary>An object with a TextMesh on its child 1, as the new-item badges are.</summary>
	public static GameObject Znacka(string ime, Transform roditelj) {
		// Switched off, with "pozadina" as child 0 and the TextMesh as child 1; the order matters
		// because callers read the count through GetChild(1).
		GameObject go = Objekat(ime, roditelj, false);
		Objekat("pozadina", go.transform);
		Objekat("broj", go.transform).AddComponent<TextMesh>();
		return go;
	}

	/// <summary>A coin flying to the counter: switched off, its picture on child 0.</summary>
	public static GameObject Novcic(string ime, Transform roditelj) {
		GameObject go = Objekat(ime, roditelj, false);
		Objekat("slika", go.transform);
		return go;
	}

	/// <summary>The bath and teeth scenes' coin counter, with the coin icon the coins fly to at a world point.</summary>
	public static CoinsSetter BrojacNovcica(Transform roditelj, Vector3 ikonica) {
		// The icon sits three levels down, GrafikeCoinsHolderDugme/grafika/ikonica, placed at the
		// given world point for the coins to fly to.
		CoinsSetter novcici = Deo<CoinsSetter>("CoinsSetter", roditelj);
		novcici.brojCoinaTXT = Komponenta<TextMesh>("brojCoina", novcici.transform);
		GameObject grafike = Objekat("GrafikeCoinsHolderDugme", roditelj);
		Objekat("ikonica", Objekat("grafika", grafike.transform).transform).transform.position = ikonica;
		return novcici;
	}

	/// <summary>A loader of the scene of that build index, off until a room asks for it.</summary>
	public static GameObject Loader(string ime, Transform roditelj, int scena) {
		// Switched off so the loader does not start until it is activated; it gets a bar and five
		// logos.
		GameObject go = Objekat(ime, roditelj, false);
		LoaderGlavna l = go.AddComponent<LoaderGlavna>();
		l.sceneForLoad = scena;
		l.loader_bar = Objekat("loader_bar", go.transform).transform;
		l.logoi = Objekti("logo", 5, go.transform);
		return go;
	}

	/// <summary>The holder of the five need buttons the middle of the HUD spreads out.</summary>
	public static GameObject DugmiciEnergije(Transform roditelj) {
		DugmiciSredina dugmici = Komponenta<DugmiciSredina>("dugmiciEnergije", roditelj);
		// Exactly five buttons, dugme0 to dugme4.
		dugmici.dugmiciEnergija = new Transform[5];
		for (int i = 0; i < 5; i++) {
			dugmici.dugmiciEnergija[i] = Objekat("dugme" + i, dugmici.transform).transform;
		}
		return dugmici.gameObject;
	}

	/// <summary>A room's HUD button: its need's number, particles, red warning (off) and progress bar.</summary>
	public static DugmeSoba DugmeSobe(string ime, Transform roditelj) {
		DugmeSoba d = Komponenta<DugmeSoba>(ime, roditelj);
		d.energijaText = Komponenta<TextMesh>("energijaText", d.transform);
		d.particle = Objekat("particle", d.transform);
		// The red warning starts off.
		d.crvenoSve = Objekat("crvenoSve", d.transform, false);
		d.progressGame = Komponenta<Image>("progressGame", d.transform).transform;
		// An empty gradient, so the button's colour lookup has something to read.
		d.gradColor = new Gradient();
		return d;
	}

	/// <summary>A bubble, switched off, with its three parts on child 0, as the bedroom's ad bubbles are.</summary>
	public static GameObject Oblacic(string ime, Transform roditelj) {
		GameObject go = Objekat(ime, roditelj, false);
		// The three parts go under child 0, "sadrzaj", not straight under the bubble.
		Objekti("deo", 3, Objekat("sadrzaj", go.transform).transform);
		return go;
	}

	/// <summary>The potions' effects in the rooms, each switched off until a potion shows it.</summary>
	public static PotionsEffectController Efekti(Transform roditelj, bool aktivan = true) {
		// aktivan decides whether the holder itself is active; each effect inside always starts
		// off.
		PotionsEffectController e = Komponenta<PotionsEffectController>("PotionsEffects", roditelj, aktivan);
		e.SkipSleepEffectDnevna = Objekat("SkipSleepEffectDnevna", e.transform, false);
		e.SkipSleepEffectKuhinja = Objekat("SkipSleepEffectKuhinja", e.transform, false);
		e.SkipSleepEffectKupatilo = Objekat("SkipSleepEffectKupatilo", e.transform, false);
		e.SkipSleepEffectSpavaca = Objekat("SkipSleepEffectSpavaca", e.transform, false);
		e.HungryEffectKuhinja = Objekat("HungryEffectKuhinja", e.transform, false);
		e.SmanjivanjeEffectKuhinja = Objekat("SmanjivanjeEffectKuhinja", e.transform, false);
		e.HealthEffectKuhinja = Objekat("HealthEffectKuhinja", e.transform, false);
		return e;
	}

	/// <summary>The needs with the stroke materials and projectors it marks the pet's state with.</summary>
	public static EnergyController Energija(Transform roditelj) {
		EnergyController e = Deo<EnergyController>("EnergyController", roditelj);
		e.strokaMat = new Material();
		e.strokaMatDedaGlava = new Material();
		e.strokaMatDedaTelo = new Material();
		e.strokaMatZubi = new Material();
		e.ProjektorStrokaDete = Objekat("ProjektorStrokaDete", e.transform);
		e.ProjektorStrokaDedaGlava = Objekat("ProjektorStrokaDedaGlava", e.transform);
		e.ProjektorStrokaDedaTelo = Objekat("ProjektorStrokaDedaTelo", e.transform);
		return e;
	}

	/// <summary>The reward dialog's script on its dialog, with the amount's text and one coin.</summary>
	public static RewardDijalogController Nagrada(GameObject dijalog) {
		RewardDijalogController n = dijalog.AddComponent<RewardDijalogController>();
		n.RewardTextMesh = Komponenta<TextMesh>("RewardText", n.transform);
		// A single reward object, one coin.
		n.rewardObjekti = new[] { Objekat("coin", n.transform) };
		return n;
	}

	/// <summary>
	/// The four rooms' and the dress-up room's item controllers with their music notes and the things
	/// the needs show or hide (no items listed).
	/// </summary>
	public static (LivingRoomItemController dnevna, KitchenRoomItemController kuhinja, BathRoomItemController kupatilo, BedRoomItemController spavaca, ChangeDressUpItemController dressUp) StvariSoba(Transform roditelj) {
		LivingRoomItemController dnevna = Deo<LivingRoomItemController>("LivingRoomItems", roditelj);
		dnevna.musiceDnevna = Objekat("musiceDnevna", dnevna.transform);
		dnevna.AdditionalThings = Objekat("AdditionalThings", dnevna.transform);
		KitchenRoomItemController kuhinja = Deo<KitchenRoomItemController>("KitchenRoomItems", roditelj);
		kuhinja.musiceKuhinja = Objekat("musiceKuhinja", kuhinja.transform);
		BathRoomItemController kupatilo = Deo<BathRoomItemController>("BathRoomItems", roditelj);
		kupatilo.musiceKupatilo = Objekat("musiceKupatilo", kupatilo.transform);
		// The WC sign gets an Animator because the bathroom animates it.
		kupatilo.WcSign = Objekat("WcSign", kupatilo.transform);
		kupatilo.WcSign.AddComponent<Animator>();
		kupatilo.AnimTusParrent = Objekat("AnimTusParrent", kupatilo.transform);
		kupatilo.AdditionalThings = Objekat("AdditionalThings", kupatilo.transform);
		BedRoomItemController spavaca = Deo<BedRoomItemController>("BedRoomItems", roditelj);
		spavaca.musiceSpavaca = Objekat("musiceSpavaca", spavaca.transform);
		ChangeDressUpItemController dressUp = Deo<ChangeDressUpItemController>("ChangeDressUpItems", roditelj);
		dressUp.musiceDressUp = Objekat("musiceDressUp", dressUp.transform);
		return (dnevna, kuhinja, kupatilo, spavaca, dressUp);
	}

	/// <summary>A tap on a HUD object.</summary>
	public void KlikNaHud(GameObject dugme) {
		// Taps through the HUD camera; 3D objects need KlikNa3D, which taps through the 3D camera.
		Tapni(hud, dugme);
	}

	public void KlikNa3D(GameObject deo) {
		Tapni(kamera3D, deo);
	}

	/// <summary>The engine entering an animator state of the pet for the given seconds (EngineTest.Stanje).</summary>
	public void Stanje(StateMachineBehaviour skripta, string ime, float duzina, float sekundi = 0f) {
		// Always passes the pet's own animator.
		EngineTest.Stanje(skripta, animator, ime, duzina, sekundi);
	}

	/// <summary>
	/// Defaults: owned, priced at 100 coins. The single reference is a switched-off object named
	/// after the id, under the given parent.
	/// </summary>
	public static MainModelItemsModel DeoModela(MainModelItemsModel.EnumOfIdentifiersForMainModelParts id, Transform roditelj, ItemModel.ElementState stanje = ItemModel.ElementState.ElementOwned, int cena = 100) {
		MainModelItemsModel deo = new MainModelItemsModel();
		deo.element_identifier = id;
		deo.elementState = stanje;
		deo.elementPriceInCoins = cena;
		deo.goReferences = new[] { new ItemModel.GameObjectReferences { gameObject = Objekat(id.ToString(), roditelj, false) } };
		return deo;
	}

	public static LivingRoomItemsModel StvarDnevne(LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom id, Transform roditelj, ItemModel.ElementState stanje = ItemModel.ElementState.ElementOwned, int cena = 100) {
		LivingRoomItemsModel stvar = new LivingRoomItemsModel();
		stvar.element_identifier = id;
		stvar.elementState = stanje;
		stvar.elementPriceInCoins = cena;
		GameObject go = Objekat(id.ToString(), roditelj, false);
		// A MeshRenderer is added because living-room items are drawn by renderer, unlike the
		// pet's parts.
		go.AddComponent<MeshRenderer>();
		stvar.goReferences = new[] { new ItemModel.GameObjectReferences { gameObject = go } };
		return stvar;
	}

	/// <summary>A mission of the given id, needing one completion, active.</summary>
	public void Misija(int id) {
		// A mission whose single completion finishes it, already active.
		misije.spisakZadataka.Add(new MisijeGlavnaKontrola.Zadaci { ime_zadatka = "misija" + id, idmisije = id, viseIstihZadataka = true, brojMisijaKojeTrebaIzvrsiti = 1, aktivnaMisija = true });
	}

	/// <summary>
	/// Status is stored by the mission's position in the list, not by its id. The placeholder from
	/// NapraviSve sits at 0, so the first mission added by Misija is at 1 and is read from
	/// "zadatak1". An id not in the list gives false.
	/// </summary>
	public bool Ispunjena(int id) {
		for (int i = 0; i < misije.spisakZadataka.Length; i++) {
			if (misije.spisakZadataka[i].idmisije == id) {
				return global::PlayerPrefs.GetString("zadatak" + i) == "ispunjen";
			}
		}
		return false;
	}

	/// <summary>
	/// The scene, loaded: its objects made, then SceneMainController switched on as a scene load
	/// does. What the scene holds beyond the fixture's (more items in the lists) is added by
	/// uSceni before that.
	/// </summary>
	public static ScenaZaSobe Napravi(System.Action<ScenaZaSobe> uSceni = null) {
		ScenaZaSobe s = new ScenaZaSobe();
		s.NapraviSve(uSceni);
		return s;
	}

	void NapraviSve(System.Action<ScenaZaSobe> uSceni) {
		// The statics are reset before any object is made, so nothing built below sees values left
		// by an earlier test.
		NovoPokretanje();
		// Both holiday presents were given on an earlier run, so no present game starts in a room.
		global::PlayerPrefs.SetInt("PoklonZaBozicDat", 1);
		global::PlayerPrefs.SetInt("PoklonZaNovuGodinuDat", 1);

		// Both holders start inactive, so whatever waits under them runs no start-up code.
		prefabi = Objekat("Prefabi", null, false).transform;
		kontroleri = Objekat("Kontroleri", null, false).transform;

		hud = Komponenta<Camera>("HudCamera");
		hud.orthographic = true;
		// x 100 matches the HUD positions the room methods use, for example the play button at
		// (99, -4).
		hud.transform.position = new Vector3(100f, 0f, -10f);
		Frost(hud.gameObject);
		kamera3D = Komponenta<Camera>("Main Camera");
		kamera3D.gameObject.tag = "MainCamera";

		zvuci = ZvuciScene("Sounds");
		SoundController.soundController = zvuci;

		// The XML parser stays off until after uSceni, at the end of NapraviSve.
		GameObject xml = Objekat("xmlObjekat", null, false);
		XmlParserController.xmlParserController = xml.AddComponent<XmlParserController>();

		// The mission controller is filled while inactive and switched on once it holds the
		// placeholder mission.
		misije = Komponenta<MisijeGlavnaKontrola>("Misije", null, false);
		// Unknown mission ids count for the first mission, so it is one that is never active.
		misije.spisakZadataka.Add(new MisijeGlavnaKontrola.Zadaci { ime_zadatka = "nijedna", idmisije = -1 });
		misije.gameObject.SetActive(true);

		// Order matters. NapraviHud reparents the pet made by NapraviModel, NapraviLevelUp puts
		// its screens on the full screens made by NapraviHud, and SceneMainController needs all of
		// them.
		NapraviModel();
		NapraviStvariSoba();
		NapraviHud();
		NapraviKontrolere();
		NapraviLevelUp();

		// uSceni runs while the parser, pet, animation controller, living-room items and
		// SceneMainController are still off, so its additions are in place when they start.
		if (uSceni != null) {
			uSceni(this);
		}
		xml.SetActive(true);
		model.SetActive(true);
		animacije.gameObject.SetActive(true);
		dnevnaStvari.gameObject.SetActive(true);
		// SceneMainController comes last, after everything it publishes exists and is active.
		NapraviSceneMainController(xml);
	}

	/// <summary>SceneMainController with the scene's objects, switched on: it publishes them and
	/// sets the rooms up. What the rooms' tests don't use is a plain object.</summary>
	void NapraviSceneMainController(GameObject xml) {
		// Made inactive so every field can be filled before it starts up at SetActive(true).
		GameObject go = Objekat("SceneMainController", null, false);
		SceneMainController scena = go.AddComponent<SceneMainController>();
		// One controllers holder carries the energy, coins, screen flow, loader, mini-game and
		// main setter components, so all their fields get this same object.
		GameObject k = kontroleri.gameObject;
		// An inactive holder for objects with no script, for fields the room tests do not use.
		Transform prazni = Objekat("Prazni", null, false).transform;
		scena.mainModel = model;
		// The pet's parent is the rotation object at the end of the position/scale/rotation chain
		// made in NapraviHud.
		scena.mainModelParrent = scena3D.mainModelRotationGO;
		scena.WholeSceneParrent = Objekat("WholeSceneParrent", null, false);
		scena.LivingRoomItemsControllerGO = dnevnaStvari.gameObject;
		scena.KitchenRoomItemsControllerGO = kuhinjaStvari.gameObject;
		scena.bathRoomItemController = kupatiloStvari;
		scena.bedRoomItemController = spavacaStvari;
		scena.kontroladnevnihnagrada = KontrolaDnevnihNagrada.kontroladnevnihnagrada;
		scena.dressUpSoba = DressUpSoba.dressUpSoba;
		scena.AnimationControllerGO = animacije.gameObject;
		scena.EnergyControllerGO = k;
		scena.CoinsDiamondsControllerGO = k;
		scena.Scene2dControllerGO = scena2D.gameObject;
		scena.Scene3dControllerGO = scena3D.gameObject;
		scena.SoundControllerGO = zvuci.gameObject;
		scena.LevelControllerGO = level.gameObject;
		scena.FullScreenControllerGO = ekrani.gameObject;
		scena.ScreenFlowControllerGO = k;
		scena.LivingRoom2DControllerGO = sobe2D[0];
		scena.KitchenRoom2DControllerGO = KitchenRoom2DController.kitchenRoom2DController.gameObject;
		scena.BathRoom2DControllerGO = BathRoom2DController.bathRoom2DController.gameObject;
		scena.BedRoom2DControllerGO = BedRoom2DController.bedRoom2DController.gameObject;
		scena.MutualItems2DRoomsControllerGO = zajednicko.gameObject;
		scena.Dialogs2DControllerGO = dijalozi.gameObject;
		scena.Bubbles2DControllerGO = bubbles.gameObject;
		scena.LoaderControllerGO = k;
		scena.XmlParserControllerGO = xml;
		scena.MiniGamesScreenControllerGO = k;
		scena.MainSetterControllerGO = k;
		scena.potionsEffectController = PotionsEffectController.potionsEffectController;
		scena.levelUpEkran = levelUp;
		scena.levelUpEkranRaste = levelUpRaste;
		scena.levelUpEkranPosleMaxLevela = levelUpNovi;
		scena.colourPalette = paleta;
		scena.ItemsStateControllerGO = Objekat("ItemsStateController", prazni);
		scena.ShareScreenControllerGO = Objekat("ShareScreenController", prazni);
		scena.RewardDijalogControllerGO = Objekat("RewardDijalogController", prazni);
		scena.SaveGameEkranControllerGO = Objekat("SaveGameEkranController", prazni);
		scena.LoadGameEkranControllerGO = Objekat("LoadGameEkranController", prazni);
		scena.ScreenShotKontrolerGO = Objekat("ScreenShotKontroler", prazni);
		scena.EveryPlayControllerGO = Objekat("EveryPlayController", prazni);
		scena.SettingsScreenControllerGO = Objekat("SettingsScreenController", prazni);
		// Switching it on runs its start-up with all the fields set.
		go.SetActive(true);
		// The saved choices on the pet and in the rooms, as the decor and dress-up rooms leave them when
		// the scene's first room change switches them off.
		MainModelController.mainModelController.SetItemsToSelected();
		LivingRoomItemController.livingRoomItemController.SetItemsToSelected();
		KitchenRoomItemController.kitchenRoomItemController.SetItemsToSelected();
		BathRoomItemController.bathRoomItemController.SetItemsToSelected();
		BedRoomItemController.bedRoomItemController.SetItemsToSelected();
	}

	/// <summary>
	/// Set by KlavirSoba.
	/// </summary>
	public SlushanjeMuzikeSoba muzika;
	public SviranjeKlaviraSoba klavir;

	/// <summary>
	/// The piano room: its 3D part (3D room 5) places the pet and pays energy on leaving, its 2D
	/// part (2D room 9) plays the five songs of a minute each and pays coins.
	/// </summary>
	public void KlavirSoba() {
		// The piano's 3D part goes on 3D room 5.
		klavir = sobe3D[5].AddComponent<SviranjeKlaviraSoba>();
		klavir.novcic = Novcic("novcic", sobe3D[5].transform);
		// The stars effect is a prefab under the inactive holder; the music room below shares it.
		klavir.zvezdiceEfekat = Objekat("zvezdice", prefabi);

		// 2D room 9 is renamed and becomes the music screen.
		GameObject go = sobe2D[9];
		go.name = "SlushanjeMuzike2D";
		muzika = go.AddComponent<SlushanjeMuzikeSoba>();
		Transform t = go.transform;
		muzika.kojiZvuk = zvuci;
		muzika.animacije = animacije;
		muzika.avatarAnim = animator;
		muzika.HudCamera = hud;
		muzika.kontrolaProtokaKrozEkrane = tokEkrana;
		muzika.soundOfIco = Objekat("soundOfIco", t, false);
		// Play and stop sit in the HUD world near x 100, where the HUD camera can tap them.
		muzika.playDugme = Dugme("PlayDugme", new Vector3(99f, -4f, 0f), t);
		muzika.stopDugme = Dugme("StopDugme", new Vector3(99.6f, -4f, 0f), t);
		muzika.playlistAnim = Komponenta<Animator>("playlist", t);
		muzika.trenutnaPesmaText = Komponenta<TextMesh>("trenutnaPesma", t);
		muzika.novcic = Novcic("novcic", t);
		muzika.zvezdiceEfekat = klavir.zvezdiceEfekat;
		muzika.ikonicePlay = new GameObject[5];
		muzika.ikoniceStop = new GameObject[5];
		muzika.imenaPesama = new GameObject[5];
		muzika.pesmeAudio = new AudioSource[5];
		// Five songs, each with a play icon and a stop icon (both off), a name text and its own
		// AudioSource; all the sources sit on the room's object.
		for (int i = 0; i < 5; i++) {
			muzika.ikonicePlay[i] = Objekat("play" + i, t, false);
			muzika.ikoniceStop[i] = Objekat("stop" + i, t, false);
			muzika.imenaPesama[i] = Komponenta<TextMesh>("pesma" + i, t).gameObject;
			muzika.pesmeAudio[i] = go.AddComponent<AudioSource>();
			// 60 × 100 = 6000 samples, one channel, at 100 samples a second make a 60-second clip.
			muzika.pesmeAudio[i].clip = AudioClip.Create("pesma" + i, 60 * 100, 1, 100, false);
		}
	}

	public slusanjeIsmaranje slusanje;
	public MicControlC mikrofon;

	/// <summary>The pet's ear: the listening object AnimationController shows on an idle.</summary>
	public void Uho() {
		// Listening and microphone scripts point at each other and share the listening object,
		// which gets its own AudioSource.
		slusanje = objekatZaSlushanje.AddComponent<slusanjeIsmaranje>();
		mikrofon = objekatZaSlushanje.AddComponent<MicControlC>();
		slusanje.animacije = animacije;
		slusanje.MikrofonSkripta = mikrofon;
		mikrofon.slusanje = slusanje;
		mikrofon.izvor = objekatZaSlushanje.AddComponent<AudioSource>();
	}

	/// <summary>The buttons of a decorating or dress-up screen, as the screens name them.</summary>
	public class DugmiciIzbora {
		/// <summary>
		/// The buttons of the previewed item, the two arrows and the close button.
		/// </summary>
		public GameObject izabrano, upaljeno, otkljucano, zakljucano, levo, desno, zatvori;
	}

	/// <summary>
	/// The buttons a decorating or dress-up screen shows for the item previewed (0 chosen, 1 owned,
	/// 2 for sale, 3 locked; the holiday ones after), its arrows and close button, the category
	/// tabs, badges, the category slider and the colour wheel.
	/// </summary>
	public DugmiciIzbora EkranIzbora(Transform t, out GameObject[] select, out GameObject[] plavi, out GameObject menjanjeBoja, out Transform slajder, int brojKategorija) {
		DugmiciIzbora d = new DugmiciIzbora();
		// Seven state buttons: 0 chosen, 1 owned, 2 for sale, 3 locked, 4 premium, 5 Christmas
		// timer, 6 New Year timer. All share one spot at (100, -4) and start switched off, so only
		// the one the screen picks shows.
		select = new GameObject[7];
		select[0] = d.izabrano = Dugme("IzabranoDuggme", new Vector3(100f, -4f, 0f), t);
		select[1] = d.upaljeno = Dugme("UpaljenoDuggme", new Vector3(100f, -4f, 0f), t);
		select[2] = d.otkljucano = Dugme("OtkljucanoDuggme", new Vector3(100f, -4f, 0f), t);
		select[3] = d.zakljucano = Dugme("ZakljucanoDuggme", new Vector3(100f, -4f, 0f), t);
		select[4] = Dugme("PremiumDuggme", new Vector3(100f, -4f, 0f), t);
		select[5] = Dugme("TimerDuggmeChristmas", new Vector3(100f, -4f, 0f), t);
		select[6] = Dugme("TimerDuggmeNewYear", new Vector3(100f, -4f, 0f), t);
		for (int i = 0; i < select.Length; i++) {
			select[i].SetActive(false);
		}
		// The arrows flank the state buttons at x 98.5 and 101.5; close sits at the top right.
		d.levo = Dugme("StrelicaLevoDuggme", new Vector3(98.5f, -4f, 0f), t);
		d.desno = Dugme("StrelicaDesnoDuggme", new Vector3(101.5f, -4f, 0f), t);
		d.zatvori = Dugme("CloseDuggme", new Vector3(102f, 4f, 0f), t);
		plavi = new GameObject[brojKategorija];
		for (int i = 0; i < brojKategorija; i++) {
			// Each category gets its own Kategorije holder with one Kategorija child, and its
			// highlight ("plavo") starts off.
			Transform kategorija = Objekat("Kategorija" + i, Objekat("Kategorije", t).transform).transform;
			plavi[i] = Objekat("plavo" + i, kategorija, false);
		}
		// The category slider and the colour wheel do their own drawing; they wait inactive here.
		Transform slajderi = Objekat("Slajderi", t, false).transform;
		slajder = Komponenta<Slajder_i_Kliker>("slajder", slajderi).transform;
		menjanjeBoja = Objekat("MenjanjeBoja", t, false);
		SliderClickerRotational tocak = Komponenta<SliderClickerRotational>("MenjanjeBojaSlider", menjanjeBoja.transform);
		// The wheel gets the screen's transform as its interface.
		tocak.InterfejsSkripta = t;
		tocak.parent_od_dugmica = Objekat("dugmici", tocak.transform).transform;
		// The wheel turns the holder of its colour buttons.
		tocak.objekat_koji_se_rotira = tocak.parent_od_dugmica;
		// Runs from 0 up to paleta.Length inclusive: with 4 colours that makes boja0 to boja4.
		// Each button has an Animation and a framed sprite.
		for (int i = 0; i <= paleta.Length; i++) {
			GameObject boja = Objekat("boja" + i, tocak.parent_od_dugmica);
			boja.AddComponent<Animation>();
			Komponenta<SpriteRenderer>("sprite", Objekat("okvir", boja.transform).transform);
		}
		return d;
	}

	public DecorDnevnaSoba decorDnevna;

	/// <summary>Decorating the living room: 2D room 4.</summary>
	public DugmiciIzbora DecorDnevna() {
		// Decorating the living room uses 2D room 4 and five categories.
		GameObject go = sobe2D[4];
		go.name = "4ChangeDecorSobaDnevna2d";
		decorDnevna = go.AddComponent<DecorDnevnaSoba>();
		DecorDnevnaSoba.decorDnevnaSoba = decorDnevna;
		Transform t = go.transform;
		// The out arguments fill the room's select buttons, highlights, colour wheel and slider
		// straight from EkranIzbora.
		DugmiciIzbora d = EkranIzbora(t, out decorDnevna.DugmiciSelect, out decorDnevna.PlaviDugmici, out decorDnevna.MenjanjeBoja, out decorDnevna.slajder, 5);
		decorDnevna.coinsNumberTextMesh = Komponenta<TextMesh>("coins", t);
		decorDnevna.NewStuff = Objekat("NewStuff", t, false);
		decorDnevna.unlocksAtLevelText = Komponenta<TextMesh>("unlocksAt", t);
		decorDnevna.cenaItemaOtkljucanoText = Komponenta<TextMesh>("cena", t);
		decorDnevna.imeDelaText = Komponenta<TextMesh>("ime", t);
		decorDnevna.imeZakljucanoText = Komponenta<TextMesh>("imeZakljucano", t);
		decorDnevna.notifZid = Znacka("notifZid", t);
		decorDnevna.notifPod = Znacka("notifPod", t);
		decorDnevna.notifTepih = Znacka("notifTepih", t);
		decorDnevna.notifKonzolaGames = Znacka("notifKonzolaGames", t);
		decorDnevna.notifKonzolaVezbanje = Znacka("notifKonzolaVezbanje", t);
		return d;
	}

	public DressUpSoba dressUp;

	/// <summary>Dressing up the pet: 2D room 8.</summary>
	public DugmiciIzbora DressUp() {
		// Dress-up uses 2D room 8 and seven categories.
		GameObject go = sobe2D[8];
		go.name = "8ChangeDressUpSoba2d";
		dressUp = go.AddComponent<DressUpSoba>();
		DressUpSoba.dressUpSoba = dressUp;
		Transform t = go.transform;
		DugmiciIzbora d = EkranIzbora(t, out dressUp.DugmiciSelect, out dressUp.PlaviDugmici, out dressUp.MenjanjeBoja, out dressUp.slajder, 7);
		dressUp.coinsNumberTextMesh = Komponenta<TextMesh>("coins", t);
		dressUp.MaskForChristmasAndNewYearElements = Objekat("Mask", t, false);
		dressUp.NewStuff = Objekat("NewStuff", t, false);
		dressUp.imeDelaText = Komponenta<TextMesh>("ime", t);
		dressUp.unlocksAtText = Komponenta<TextMesh>("unlocksAt", t);
		dressUp.cenaItemaText = Komponenta<TextMesh>("cena", t);
		dressUp.imeZakljucanoText = Komponenta<TextMesh>("imeZakljucano", t);
		dressUp.notifKape = Znacka("notifKape", t);
		dressUp.notifBradeBrkovi = Znacka("notifBradeBrkovi", t);
		dressUp.notifOci = Znacka("notifOci", t);
		dressUp.notifNaocare = Znacka("notifNaocare", t);
		dressUp.notifOdela = Znacka("notifOdela", t);
		dressUp.notifRukavice = Znacka("notifRukavice", t);
		dressUp.notifOutfit = Znacka("notifOutfit", t);
		// 30 is the field of view of the camera moved up close.
		dressUp.fieldOfViewPrimaknuteKamere = 30f;
		return d;
	}

	public LivingRoom2DController dnevna;
	public GameObject usta;

	/// <summary>
	/// The living room's 2D screen (2D room 0) with its references, not yet shown. The mouth sits in
	/// the HUD's world, where the room measures the feather and the petting hand against it.
	/// </summary>
	public LivingRoom2DController DnevnaSoba() {
		// The living room's 2D screen goes on 2D room 0.
		GameObject go = sobe2D[0];
		go.name = "LivingRoom2D";
		dnevna = go.AddComponent<LivingRoom2DController>();
		LivingRoom2DController.livingRoom2DController = dnevna;
		Transform t = go.transform;
		dnevna.notyNiceDugme = Objekat("NaughtyOrNiceDugme", t, false);
		dnevna.skipSleepDugme = Objekat("SkipSleepDugme", t, false);
		dnevna.potionDugmeText = Komponenta<TextMesh>("potionDugmeText", t);
		dnevna.partikliMalihSrca = Objekat("partikliMalihSrca", t, false);
		dnevna.perceZaGolickanje = Dugme("PerceZaGolickanje", new Vector3(101.5f, -3f, 0f), t);
		usta = Objekat("usta", t);
		// The mouth is at (100.5, 0, 0), and the mouth and chest points are its children, so they
		// move with it; the feather starts at (101.5, -3).
		usta.transform.position = new Vector3(100.5f, 0f, 0f);
		dnevna.pozicijaUsta = Objekat("pozicijaUsta", usta.transform).transform;
		dnevna.pozicijaGrudi = Objekat("pozicijaGrudi", usta.transform).transform;
		dnevna.srce = Objekat("srce", t, false);
		dnevna.srcePartikle = Objekat("srcePartikle", t, false);
		dnevna.kovceg = Objekat("kovceg", t, false);
		return dnevna;
	}

	/// <summary>
	/// The statics that survive a scene load at the values a new run of the game starts with, with the
	/// net off.
	/// </summary>
	public static void NovoPokretanje() {
		EngineTest.StaticiNovogPokretanja();
		// With the net off, nothing tries to reach online services.
		Komunikacija.ImaNet = false;
	}

	void NapraviModel() {
		// The pet is built inactive and switched on in NapraviSve after uSceni.
		model = Objekat("MainModel", null, false);
		animator = model.AddComponent<Animator>();
		modelKontroler = model.AddComponent<MainModelController>();
		MainModelController.mainModelController = modelKontroler;
		Transform t = model.transform;
		modelKontroler.senkaNormalna = Objekat("senkaNormalna", t);
		modelKontroler.senkaPadaUdarac2 = Objekat("senkaPadaUdarac2", t);
		// Each falling shadow gets a "nos" child.
		Objekat("nos", modelKontroler.senkaPadaUdarac2.transform);
		modelKontroler.senkaPadaUdarac3 = Objekat("senkaPadaUdarac3", t);
		Objekat("nos", modelKontroler.senkaPadaUdarac3.transform);
		modelKontroler.AnimZvezdice = Objekat("AnimZvezdice", t, false);
		modelKontroler.Duvaljka = Objekat("Duvaljka", t, false);
		// The snowball stays active and sits at (0.5, 0, 5); its prefab and particles wait under
		// the inactive prefab holder.
		modelKontroler.Grudva = Objekat("Grudva", t);
		modelKontroler.Grudva.transform.position = new Vector3(0.5f, 0f, 5f);
		GameObject grudvaPrefab = Objekat("GrudvaPrefab", prefabi);
		grudvaPrefab.AddComponent<Grudva>();
		modelKontroler.GrudvaPrefab = grudvaPrefab;
		modelKontroler.GrudvaPartikli1 = Objekat("GrudvaPartikli1", prefabi);
		modelKontroler.GrudvaPartikli2 = Objekat("GrudvaPartikli2", prefabi);

		// One part per category, all owned. Most are NoneSelected, but the eyes are classic_eyes
		// and the outfit is default_outfit, marked with DefaultOutfitException.
		Transform delovi = Objekat("Delovi", t).transform;
		modelKontroler.Hats.Add(DeoModela(MainModelItemsModel.EnumOfIdentifiersForMainModelParts.NoneSelected, delovi));
		modelKontroler.Eyes.Add(DeoModela(MainModelItemsModel.EnumOfIdentifiersForMainModelParts.classic_eyes, delovi));
		modelKontroler.Glasses.Add(DeoModela(MainModelItemsModel.EnumOfIdentifiersForMainModelParts.NoneSelected, delovi));
		modelKontroler.Costumes.Add(DeoModela(MainModelItemsModel.EnumOfIdentifiersForMainModelParts.NoneSelected, delovi));
		modelKontroler.Mittens.Add(DeoModela(MainModelItemsModel.EnumOfIdentifiersForMainModelParts.NoneSelected, delovi));
		MainModelItemsModel odelo = DeoModela(MainModelItemsModel.EnumOfIdentifiersForMainModelParts.default_outfit, delovi);
		odelo.DefaultOutfitException = true;
		modelKontroler.Outfits.Add(odelo);
		modelKontroler.Beards.Add(DeoModela(MainModelItemsModel.EnumOfIdentifiersForMainModelParts.NoneSelected, delovi));

		GameObject animacijeGo = Objekat("AnimationController", null, false);
		animacije = animacijeGo.AddComponent<AnimationController>();
		AnimationController.animationControler = animacije;
		// 80 animations, each named and numbered after its index, so animation 41 is named "41".
		animacije.niz_animacija = new AnimationController.Animacija[80];
		for (int i = 0; i < animacije.niz_animacija.Length; i++) {
			animacije.niz_animacija[i] = new AnimationController.Animacija { ime_animacije = i.ToString(), brojka_animacije = i };
		}
		// The idles (plain, room change, the needs', dress-up and middle) neither block taps nor
		// return to idle.
		foreach (int idle in new[] { 0, 19, 20, 21, 23, 26, 41, 55 }) {
			animacije.niz_animacija[idle].blokirajKlik = false;
			animacije.niz_animacija[idle].vraca_se_u_idle = false;
		}
		// The listening object starts off; AnimationController shows it.
		objekatZaSlushanje = Objekat("objekatZaSlushanje", null, false);
		animacije.objekatZaSlushanje = objekatZaSlushanje;
	}

	void NapraviStvariSoba() {
		// The living-room items are filled while inactive and switched on in NapraviSve.
		dnevnaStvari = Komponenta<LivingRoomItemController>("LivingRoomItems", null, false);
		LivingRoomItemController.livingRoomItemController = dnevnaStvari;
		Transform t = dnevnaStvari.transform;
		dnevnaStvari.AdditionalThings = Objekat("AdditionalThings", t);
		dnevnaStvari.ConsolesParent = Objekat("ConsolesParent", t);
		dnevnaStvari.EaselsParrent = Objekat("EaselsParrent", t);
		dnevnaStvari.AdditionalBackgroundElementsParrent = Objekat("AdditionalBackgroundElementsParrent", t);
		// One item per living-room category: wall, floor, rug, console and easel.
		dnevnaStvari.backgrounds.Add(StvarDnevne(LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.santas_home_wall_lr, t));
		dnevnaStvari.floors.Add(StvarDnevne(LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.wooden_floor, t));
		dnevnaStvari.carpets.Add(StvarDnevne(LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.cute_rug, t));
		dnevnaStvari.gameConsoles.Add(StvarDnevne(LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.gameconsole_christmas_surprise, t));
		dnevnaStvari.Easels.Add(StvarDnevne(LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.easel_wooden, t));

		// The kitchen, bathroom and bedroom controllers each get only their AdditionalThings
		// object.
		kuhinjaStvari = Komponenta<KitchenRoomItemController>("KitchenRoomItems");
		KitchenRoomItemController.kitchenRoomItemController = kuhinjaStvari;
		kuhinjaStvari.AdditionalThings = Objekat("AdditionalThings", kuhinjaStvari.transform);
		kupatiloStvari = Komponenta<BathRoomItemController>("BathRoomItems");
		BathRoomItemController.bathRoomItemController = kupatiloStvari;
		kupatiloStvari.AdditionalThings = Objekat("AdditionalThings", kupatiloStvari.transform);
		spavacaStvari = Komponenta<BedRoomItemController>("BedRoomItems");
		BedRoomItemController.bedRoomItemController = spavacaStvari;
		spavacaStvari.AdditionalThings = Objekat("AdditionalThings", spavacaStvari.transform);
	}

	void NapraviHud() {
		scena2D = Komponenta<Scene2dController>("Scene2dController", kontroleri);
		Scene2dController.scene2DController = scena2D;
		scena2D.HudCamera = hud;
		scena2D.zajednickoZaSobe = Objekat("zajednickoZaSobe");
		// Eleven 2D rooms; the same array goes to the scene controller and to sobe2D.
		scena2D.sobe2D = sobe2D = Objekti("soba2D", 11);

		scena3D = Komponenta<Scene3dController>("Scene3dController", kontroleri);
		Scene3dController.scene3dController = scena3D;
		scena3D.mainCamera = kamera3D;
		scena3D.sve3D = Objekat("sve3D");
		// The seven 3D rooms sit under sve3D, so switching sve3D off hides them all.
		scena3D.sobe3D = sobe3D = Objekti("soba3D", 7, scena3D.sve3D.transform);
		scena3D.poljubac = Objekat("poljubac", null, false);
		// Position, then scale, then rotation, each nested in the one before; the pet ends up
		// inside the rotation object.
		scena3D.mainModelPositionGO = Objekat("mainModelPosition");
		scena3D.mainModelScaleGO = Objekat("mainModelScale", scena3D.mainModelPositionGO.transform);
		scena3D.mainModelRotationGO = Objekat("mainModelRotation", scena3D.mainModelScaleGO.transform);
		model.transform.SetParent(scena3D.mainModelRotationGO.transform);

		bubbles = Komponenta<Bubbles2DController>("Bubbles", kontroleri);
		Bubbles2DController.bubbles2DController = bubbles;
		// Fourteen bubbles; the last one, index 13, carries the promo ad with its picture and two
		// texts.
		bubbles.bubbles = Objekti("bubble", 14);
		NativeAdKontroler4OurGames promo = bubbles.bubbles[13].AddComponent<NativeAdKontroler4OurGames>();
		promo.slika = Komponenta<SpriteRenderer>("slika", promo.transform);
		promo.callToActionText = Komponenta<TextMesh>("callToAction", promo.transform);
		promo.titleText = Komponenta<TextMesh>("title", promo.transform);

		zajednicko = Komponenta<MutualItems2DRoomsController>("MutualItems2DRooms", kontroleri);
		MutualItems2DRoomsController.mutualItems2DRoomsController = zajednicko;
		Transform z = zajednicko.transform;
		// The four room markers start off.
		zajednicko.aktivnaSobaDnevna = Objekat("aktivnaSobaDnevna", null, false);
		zajednicko.aktivnaSobaKuhinja = Objekat("aktivnaSobaKuhinja", null, false);
		zajednicko.aktivnaSobaKupatilo = Objekat("aktivnaSobaKupatilo", null, false);
		zajednicko.aktivnaSobaSpavanje = Objekat("aktivnaSobaSpavanje", null, false);
		// Badges made by Znacka, read through child 1.
		zajednicko.notifDressUp = Znacka("notifDressUp", null);
		zajednicko.notifDecor = Znacka("notifDecor", null);
		zajednicko.disccountDugme = Objekat("disccountDugme", null, false);
		zajednicko.disccountDugmeKupatilo = Objekat("disccountDugmeKupatilo", null, false);
		zajednicko.LevelNumberGlavaScenaTXT = Komponenta<TextMesh>("LevelNumberGlavaScenaTXT", z);
		zajednicko.LevelNumberGlavaScenaTXTSenka = Komponenta<TextMesh>("LevelNumberGlavaScenaTXTSenka", z);
		zajednicko.ZvezdicaAnim = Komponenta<Animator>("ZvezdicaAnim", z);
		zajednicko.levelAnim = Komponenta<Animator>("levelAnim", z);
		zajednicko.progressFillImage = Komponenta<Image>("progressFill", z);
		zajednicko.radialFillImage = Komponenta<Image>("radialFill", z);
		zajednicko.datumRodjenjaTXT = Komponenta<TextMesh>("datumRodjenjaTXT", z);
		zajednicko.dugmiciEnergije = DugmiciEnergije(z);

		ekrani = Komponenta<FullScreenController>("FullScreen", kontroleri);
		FullScreenController.fullScreenController = ekrani;
		// Twenty full screens, each named after the FullScreenController.uloga value of its index
		// and switched off.
		ekrani.ekraniFullScreen = new GameObject[20];
		for (int i = 0; i < ekrani.ekraniFullScreen.Length; i++) {
			ekrani.ekraniFullScreen[i] = Objekat(((FullScreenController.uloga)i).ToString(), null, false);
		}

		dijalozi = Komponenta<Dialogs2DController>("Dialogs2D", kontroleri);
		Dialogs2DController.dialogs2DController = dijalozi;
		// Thirty dialogs, indexed like the dialog enum.
		dijalozi.dijaloziSvi = Objekti("dijalog", 30);
	}

	void NapraviKontrolere() {
		// These controllers all share the controllers holder, which SceneMainController gets as
		// their object.
		tokEkrana = kontroleri.gameObject.AddComponent<ScreenFlowController>();
		ScreenFlowController.screenFlowController = tokEkrana;
		energija = kontroleri.gameObject.AddComponent<EnergyController>();
		EnergyController.energyController = energija;
		MainSetterController.mainSetterController = kontroleri.gameObject.AddComponent<MainSetterController>();
		CoinsDiamondsController.coinsDiamondsController = kontroleri.gameObject.AddComponent<CoinsDiamondsController>();
		MiniGamesScreenController.miniGamesScreenController = kontroleri.gameObject.AddComponent<MiniGamesScreenController>();
		// An empty list of external games.
		MiniGamesScreenController.miniGamesScreenController.externalGames = new MiniGamesScreenController.ExternalGame[0];
		KontrolaDnevnihNagrada.kontroladnevnihnagrada = kontroleri.gameObject.AddComponent<KontrolaDnevnihNagrada>();
		KontrolaDnevnihNagrada.kontroladnevnihnagrada.DugmeNagrade = Objekat("DugmeNagrade", null, false);

		PotionsEffectController.potionsEffectController = Efekti(kontroleri);

		// The kitchen, bathroom and bedroom 2D controllers and dress-up each get their own object
		// under the inactive controllers holder.
		KitchenRoom2DController.kitchenRoom2DController = Komponenta<KitchenRoom2DController>("KitchenRoom2D", kontroleri);
		BathRoom2DController.bathRoom2DController = Komponenta<BathRoom2DController>("BathRoom2D", kontroleri);
		BedRoom2DController.bedRoom2DController = Komponenta<BedRoom2DController>("BedRoom2D", kontroleri);
		DressUpSoba.dressUpSoba = Komponenta<DressUpSoba>("DressUp", kontroleri);

		loaderi = kontroleri.gameObject.AddComponent<LoaderController>();
		LoaderController.loaderController = loaderi;
		loaderi.LoaderPovecavanje = Objekat("LoaderPovecavanje", null, false);
		// The enlarging loader gets a script with an Image.
		loaderi.LoaderPovecavanje.AddComponent<LoaderZAPovecavanje>().slika = Komponenta<Image>("slika", loaderi.LoaderPovecavanje.transform);
		loaderi.LoaderJelka = Objekat("LoaderJelka", null, false);
		loaderi.LoaderBojanke = Objekat("LoaderBojanke", null, false);
	}

	void NapraviLevelUp() {
		// Made inactive; it is never switched on here.
		level = Komponenta<LevelController>("LevelController", null, false);
		LevelController.levelController = level;
		level.levelCoinsNumber = new LevelController.LevelCoinsNumber[40];
		for (int i = 0; i < level.levelCoinsNumber.Length; i++) {
			// Forty levels, paying 10 × (index + 1) coins: index 0 pays 10 and index 39 pays 400.
			level.levelCoinsNumber[i] = new LevelController.LevelCoinsNumber { brNovcica = 10 * (i + 1) };
		}

		// The three level-up screens go on the full screens at their uloga indices, which
		// NapraviHud must already have made.
		levelUp = ekrani.ekraniFullScreen[(int)FullScreenController.uloga.levelUp].AddComponent<LevelUpEkran>();
		LevelUpEkran.levelUpEkran = levelUp;
		Transform t = levelUp.transform;
		levelUp.IkoniceLevelUp1 = Ikonice("gore", t);
		levelUp.IkoniceLevelUp2 = Ikonice("dole", t);
		levelUp.IkoniceLevelUp3 = Ikonice("skrozDole", t);
		levelUp.LevelUpEkranTekst1 = Komponenta<TextMesh>("tekst1", t);
		levelUp.LevelUpEkranTekst2 = Komponenta<TextMesh>("tekst2", t);
		levelUp.LevelUpEkranTekst3 = Komponenta<TextMesh>("tekst3", t);
		levelUp.unlock1ButtonLevelUp = Objekat("unlock1", t, false);
		levelUp.unlock2ButtonLevelUp = Objekat("unlock2", t, false);
		levelUp.unlock3ButtonLevelUp = Objekat("unlock3", t, false);
		levelUp.NovacTekst = Komponenta<TextMesh>("novac", t);
		levelUp.LevelNumberLevelUpDesnoTxt = Komponenta<TextMesh>("level", t);

		levelUpRaste = ekrani.ekraniFullScreen[(int)FullScreenController.uloga.levelUpRaste].AddComponent<LevelUpEkranRaste>();
		LevelUpEkranRaste.levelUpEkranRaste = levelUpRaste;
		t = levelUpRaste.transform;
		levelUpRaste.IkoniceLevelUpRaste1 = Ikonice("gore", t);
		levelUpRaste.IkoniceLevelUpRaste2 = Ikonice("dole", t);
		levelUpRaste.IkoniceLevelUpRaste3 = Ikonice("skrozDole", t);
		levelUpRaste.LevelUpEkranRasteTekst1 = Komponenta<TextMesh>("tekst1", t);
		levelUpRaste.LevelUpEkranRasteTekst2 = Komponenta<TextMesh>("tekst2", t);
		levelUpRaste.LevelUpEkranRasteTekst3 = Komponenta<TextMesh>("tekst3", t);
		levelUpRaste.unlock1ButtonLevelUpRaste = Objekat("unlock1", t, false);
		levelUpRaste.unlock2ButtonLevelUpRaste = Objekat("unlock2", t, false);
		levelUpRaste.unlock3ButtonLevelUpRaste = Objekat("unlock3", t, false);
		levelUpRaste.NovacTekstRaste = Komponenta<TextMesh>("novac", t);
		levelUpRaste.LevelNumberLevelUpRasteDesnoTxt = Komponenta<TextMesh>("level", t);
		// The avatar setup waits switched off.
		levelUpRaste.podesiAvataraKadNeRaste = Komponenta<PodesiAvataraKadNeRaste>("avatar", t, false);

		levelUpNovi = ekrani.ekraniFullScreen[(int)FullScreenController.uloga.levelUpNovi].AddComponent<LevelUpEkranPosleMaxLevela>();
		LevelUpEkranPosleMaxLevela.levelUpEkranPosleMaxLevela = levelUpNovi;
		levelUpNovi.LevelUpNumberPosleNekogNiovaTXT = Komponenta<TextMesh>("level", levelUpNovi.transform);
	}

	/// <summary>
	/// A holder of 32 icons named after the LevelController.Ikonica value of each index, all
	/// switched off.
	/// </summary>
	static GameObject[] Ikonice(string ime, Transform roditelj) {
		Transform holder = Objekat(ime, roditelj).transform;
		GameObject[] ikonice = new GameObject[32];
		for (int i = 0; i < ikonice.Length; i++) {
			ikonice[i] = Objekat(((LevelController.Ikonica)i).ToString(), holder, false);
		}
		return ikonice;
	}
}
