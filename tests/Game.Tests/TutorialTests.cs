/*
 * Builds the tutorial scene by hand and walks through its steps. Petting the belly fills
 * living-room energy and opens the kitchen button. The bedroom lamp runs sleep to full energy and
 * then ends the tutorial with scene requests. Skip leaves for the main scene chosen by the pet's
 * size, and a replayed tutorial opens the bathroom at its first step. Each test then taps through
 * the HUD or the main camera and advances engine time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : MiniGameTestsBase {

	/// <summary>
	/// The tutorial scene (build index 11) as it holds its objects: the HUD controller first, the
	/// pet's animation and sound controllers, the tutorial energy controller with its room buttons
	/// and the middle energy buttons, the text balloons, the hand hints, the 2D and 3D rooms (the
	/// living room and the bedroom carry their controllers; the others are plain) and the loader
	/// to the main scene. The HUD camera sits at x 100, the 3D camera where each room puts it.
	/// </summary>
	sealed class Scena {
		public Camera hud, glavna;
		public EnergyControllerTutorial energija;
		public Scene2dControllerTutorial s2;
		public Scene3dControllerTutorial s3;
		public Transform baloni;
		public DnevnaSobaTutorijal dnevnaRuke, spavacaRuke, kupatiloRuke;
		public LivingRoom2DControllerTutorial dnevna;
		public BedRoom2DControllerTutorial spavaca;
		public GameObject loader, skip, kuhinjaDugme, stomak, lampa;
		public Transform[] dugmiciEnergije;

		public Scena(int soba) {
			// Everything is parented under this inactive root and wakes together when the root is
			// activated at the end of the constructor.
			GameObject koren = Objekat("TutorijalScena", null, false);
			Transform k = koren.transform;
			GameObject hudGo = Objekat("KontrolaEkranaHUDTut", k);
			KontrolaEkranaHUDTut hudTut = hudGo.AddComponent<KontrolaEkranaHUDTut>();

			hud = Kamera("HudCamera", false);
			hud.transform.position = new Vector3(100f, 0f, -10f);
			glavna = Kamera("Main Camera", true);
			glavna.orthographic = false;

			GameObject model = Objekat("MainModel", k);
			model.AddComponent<Animator>();
			MainModelController mm = model.AddComponent<MainModelController>();
			hudTut.AnimationControllerGO = Objekat("AnimationController", k);
			AnimationControllerTutorial anim = hudTut.AnimationControllerGO.AddComponent<AnimationControllerTutorial>();
			// One hundred empty animation entries and one hundred sounds, so any index from 0 to
			// 99 the tutorial asks for exists.
			anim.niz_animacija = Enumerable.Range(0, 100).Select(i => new AnimationControllerTutorial.Animacija()).ToArray();
			anim.modelControll = mm;
			hudTut.soundControlerGO = Objekat("SoundController", k);
			hudTut.soundControlerGO.AddComponent<SoundController>().Zvuci = Zvuci(100);

			// The hand hints wake before the rooms that show them.
			dnevnaRuke = Ruke("DnevnaRuke", k);
			spavacaRuke = Ruke("SpavacaRuke", k);
			kupatiloRuke = Ruke("KupatiloRuke", k);
			kupatiloRuke.rukaKupatiloPranjeZuba = Objekat("KupatiloRukeZubi", kupatiloRuke.transform, false);
			kupatiloRuke.rukaKupatiloSpavanje = Objekat("KupatiloRukeSpavanje", kupatiloRuke.transform, false);
			GameObject pozicije = Objekat("MainModelPozicija", k);
			s3 = Objekat("Scene3d", k).AddComponent<Scene3dControllerTutorial>();
			// One object serves as the model's position, scale and rotation holder.
			s3.mainModelPositionGO = s3.mainModelScaleGO = s3.mainModelRotationGO = pozicije;
			s3.zvezdiceSpavaca = Objekat("ZvezdiceSpavaca", k, false);
			s3.VrataWcParrent = Objekat("VrataWc", k);
			s3.sve3D = Objekat("Sve3D", k);
			s3.mainCamera = glavna;
			// Six 3D rooms; only the room at index soba starts active.
			s3.sobe3D = Enumerable.Range(0, 6).Select(i => Objekat("Soba3D" + i, s3.sve3D.transform, i == soba)).ToArray();
			s2 = Objekat("Scene2d", k).AddComponent<Scene2dControllerTutorial>();
			s2.HudCamera = hud;
			s2.sobe2D = Enumerable.Range(0, 6).Select(i => Objekat("Soba2D" + i, k, false)).ToArray();

			baloni = Objekat("TextBaloons", k).transform;
			// Nine text balloons, read by index through Balon.
			for (int i = 0; i < 9; i++) {
				Objekat("Balon" + i, baloni, false);
			}

			loader = Objekat("Loader", k, false);
			LoaderGlavna lg = loader.AddComponent<LoaderGlavna>();
			lg.loader_bar = Objekat("LoaderBar", loader.transform).transform;
			lg.logoi = Enumerable.Range(0, 5).Select(i => Objekat("Logo" + i, loader.transform)).ToArray();

			GameObject energijaGo = Objekat("EnergyController", k);
			energija = energijaGo.AddComponent<EnergyControllerTutorial>();
			MutualItems2DRoomsControllerTutorial mutual = energijaGo.AddComponent<MutualItems2DRoomsControllerTutorial>();
			mutual.duggmeDnevna = DugmeSobe("DnevnaSobaDugme", k);
			mutual.duggmeKuhinja = DugmeSobe("KuhinjaDugmeEnergija", k);
			mutual.duggmeKupatilo = DugmeSobe("KupatiloDugmeEnergija", k);
			mutual.duggmeSpavaca = DugmeSobe("SpavacaDugmeEnergija", k);
			energija.mutualItems2DRoomsControllerTut = mutual;
			DugmiciSredinaTutorial dugmici = Objekat("DugmiciSredina", k).AddComponent<DugmiciSredinaTutorial>();
			dugmici.HUDCamera = hud;
			// Five energy buttons, all at HUD (100, -4). Only the first stays active; the second
			// is renamed and becomes the kitchen button that the petting step turns on.
			dugmiciEnergije = Enumerable.Range(0, 5).Select(i => Dugme("DugmeEnergije" + i, 100f, -4f, k).transform).ToArray();
			kuhinjaDugme = dugmiciEnergije[1].gameObject;
			kuhinjaDugme.name = "KuhinjaSobaDugme";
			foreach (Transform d in dugmiciEnergije.Skip(1)) {
				d.gameObject.SetActive(false);
			}
			dugmici.dugmiciEnergija = dugmiciEnergije;
			energija.dugmici = dugmici;
			energija.dnevnaSobaTutorial = dnevnaRuke;
			energija.kuhinjaTutorial = Ruke("KuhinjaRuke", k);
			energija.spavacaSobaTutorial = spavacaRuke;
			energija.textBaloons = baloni;
			energija.scene2DController = s2;
			energija.scene3dControllerTutorial = s3;

			skip = Dugme("SkipDugme", 103f, 4f, k);

			// The living room, bathroom and bedroom controllers sit on 2D rooms 0, 2 and 3.
			dnevna = s2.sobe2D[0].AddComponent<LivingRoom2DControllerTutorial>();
			dnevna.pozicijaUsta = Objekat("PozicijaUsta", k).transform;
			dnevna.pozicijaGrudi = Objekat("PozicijaGrudi", k).transform;
			dnevna.dnevnaSobaTutorial = dnevnaRuke;
			dnevna.textBaloons = baloni;
			dnevna.scene2DController = s2;
			dnevna.scene3dControllerTutorial = s3;
			dnevna.loader = loader;
			dnevna.mainCamera = glavna;
			dnevna.hudCamera = hud;

			spavaca = s2.sobe2D[3].AddComponent<BedRoom2DControllerTutorial>();
			spavaca.OvciceSve = Objekat("Ovcice", k, false);
			spavaca.scene2DController = s2;
			spavaca.scene3dControllerTutorial = s3;
			spavaca.energyController = energija;
			spavaca.textBaloons = baloni;
			spavaca.pozicijaUsta = dnevna.pozicijaUsta;
			spavaca.loader = loader;
			spavaca.HUDCamera = hud;
			spavaca.mainCamera = glavna;
			energija.bedroom2DControllerTutorial = spavaca;

			BathRoom2DControllerTutorial kupatilo = s2.sobe2D[2].AddComponent<BathRoom2DControllerTutorial>();
			kupatilo.scene3dControllerTutorial = s3;
			kupatilo.scene2DController = s2;
			kupatilo.energyController = energija;
			kupatilo.textBaloons = baloni;
			kupatilo.kupatiloTutorial = kupatiloRuke;
			kupatilo.bathRoomItemController = Objekat("BathRoomItems", k).AddComponent<BathRoomItemController>();
			kupatilo.bathRoomItemController.WcSign = Objekat("WcSign", k);
			kupatilo.bathRoomItemController.WcSign.AddComponent<Animator>();
			kupatilo.pozicijaUsta = dnevna.pozicijaUsta;
			kupatilo.loader = loader;
			kupatilo.hudCamera = hud;
			kupatilo.mainCamera = glavna;

			stomak = Objekat("StomakKol", s3.sobe3D[0].transform);
			stomak.AddComponent<BoxCollider>();
			lampa = Objekat("Lampa_Spavaca", s3.sobe3D[3].transform);
			lampa.AddComponent<BoxCollider>();

			// The chosen 2D room is switched on before the root, so it wakes together with the
			// rest.
			s2.sobe2D[soba].SetActive(true);
			koren.SetActive(true);
			// The 3D objects stand in front of the camera as the room placed it.
			stomak.transform.position = glavna.transform.position + glavna.transform.forward * 5f;
			lampa.transform.position = stomak.transform.position;
			Engine.RunFrame();
		}

		/// <summary>
		/// Builds a hint object with its feather, pistol and teddy hands, all hidden.
		/// </summary>
		static DnevnaSobaTutorijal Ruke(string ime, Transform k) {
			GameObject go = Objekat(ime, k);
			DnevnaSobaTutorijal r = go.AddComponent<DnevnaSobaTutorijal>();
			r.rukaPerce = Objekat(ime + "Perce", go.transform, false);
			r.rukaPistolj = Objekat(ime + "Pistolj", go.transform, false);
			r.rukaMeda = Objekat(ime + "Meda", go.transform, false);
			return r;
		}

		/// <summary>
		/// Builds a room energy button with its text, particle, red overlay, progress image and an
		/// empty gradient.
		/// </summary>
		static DugmeSoba DugmeSobe(string ime, Transform k) {
			GameObject go = Objekat(ime, k);
			DugmeSoba d = go.AddComponent<DugmeSoba>();
			d.energijaText = go.AddComponent<TextMesh>();
			d.particle = Objekat(ime + "Particle", go.transform);
			d.crvenoSve = Objekat(ime + "Crveno", go.transform, false);
			d.progressGame = Objekat(ime + "Progress", go.transform).transform;
			d.progressGame.gameObject.AddComponent<Image>();
			d.gradColor = new Gradient();
			return d;
		}

		public void Tapni3D(GameObject objekat) {
			Tapni(glavna, objekat);
		}

		public bool Balon(int i) {
			return baloni.GetChild(i).gameObject.activeSelf;
		}
	}

	// A new install: no holiday present given yet, the statics a new run has.
	public TutorialTests() {
		// Runs before each test, because xUnit makes a new instance per test.
		MostIScena(11);
	}

	[Fact]
	public void InTheBedroomTheLampPutsThePetToSleepAndTheSecondTapFinishesTheTutorial() {
		Scena t = new Scena(3);
		Assert.Empty(Engine.Exceptions);
		// In the bedroom, balloon 6 is shown first.
		Assert.True(t.Balon(6));

		// The first lamp tap starts sleep and shows the stars, and the sheep appear 4.5 s later.
		// Five more seconds fill energy to 100, hide the sheep and show balloon 7, and the pistol
		// hand follows 1.1 s later.
		t.Tapni3D(t.lampa);
		Assert.False(t.Balon(6));
		Assert.True(BedRoom2DControllerTutorial.spavaAvatar);
		Assert.True(t.s3.zvezdiceSpavaca.activeSelf);
		Engine.RunSeconds(4.5f);
		Assert.True(t.spavaca.OvciceSve.activeSelf);

		Engine.RunSeconds(5f);
		Assert.Equal(100, t.energija.VratiEnergijuSpavaca());
		Assert.False(t.spavaca.OvciceSve.activeSelf);
		Assert.True(t.Balon(7));
		Engine.RunSeconds(1.1f);
		Assert.True(t.spavacaRuke.rukaPistolj.activeSelf);

		// The second tap wakes the pet, stores the finished flag and requests scene 11 at once.
		// 2.1 s later scene 12 is requested, with the main scene as the next one.
		t.Tapni3D(t.lampa);
		Assert.False(BedRoom2DControllerTutorial.spavaAvatar);
		Assert.False(t.Balon(7));
		Assert.True(t.Balon(8));
		Assert.Equal("sss", global::PlayerPrefs.GetString("ZavrsenTutorial"));
		Assert.Equal(new[] { 11 }, Engine.RequestedScenes.ToArray());

		Engine.RunSeconds(2.1f);
		Assert.Equal(new[] { 11, 12 }, Engine.RequestedScenes.ToArray());
		Assert.Equal(MainSetterController.babySanta_MainScene_Index, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void J49_OnANewInstallTheTutorialStartsAtPettingTheBellyWhichOpensTheKitchenStep() {
		Scena t = new Scena(0);
		Assert.Empty(Engine.Exceptions);
		Assert.True(t.Balon(0));
		Assert.True(t.dnevnaRuke.rukaPerce.activeSelf);
		Assert.False(t.kuhinjaDugme.activeSelf);

		// The finger goes down on the belly and stays; petting is on 0.5 s later.
		Engine.MouseButtonDown(t.glavna.WorldToScreenPoint(t.stomak.transform.position));
		Engine.RunFrame();
		Engine.RunSeconds(0.5f);
		Assert.True(LivingRoom2DControllerTutorial.mazisGa);
		// After about 30.5 s energy is at 50 and the kitchen is still closed. By 61.5 s it is
		// full, petting stops and is forbidden, and the kitchen step opens with balloon 1 and the
		// pistol hand.
		Engine.RunSeconds(30f);
		Assert.Equal(50, t.energija.VratiEnergijuDnevna());
		Assert.False(t.kuhinjaDugme.activeSelf);

		Engine.RunSeconds(31f);
		Assert.Equal(100, t.energija.VratiEnergijuDnevna());
		Assert.False(LivingRoom2DControllerTutorial.mazisGa);
		Assert.True(EnergyControllerTutorial.zabranaMazenja);
		Assert.True(t.kuhinjaDugme.activeSelf);
		Assert.False(t.Balon(0));
		Assert.True(t.Balon(1));
		Assert.True(t.dnevnaRuke.rukaPistolj.activeSelf);

		// After the finger lifts, the kitchen button switches both the 2D and the 3D view to room
		// 1.
		Engine.MouseButtonUp(t.glavna.WorldToScreenPoint(t.stomak.transform.position));
		Engine.RunFrame();
		Tapni(t.hud, t.kuhinjaDugme);
		Assert.True(t.s2.sobe2D[1].activeSelf);
		Assert.False(t.s2.sobe2D[0].activeSelf);
		Assert.True(t.s3.sobe3D[1].activeSelf);
		Assert.False(t.Balon(1));
		Assert.Empty(Engine.Exceptions);
		// The holiday present waits for the main scene's rooms, which hand it over.
		Assert.False(global::PlayerPrefs.HasKey("PoklonZaBozicDat"));
		Assert.False(global::PlayerPrefs.HasKey("PoklonZaNovuGodinuDat"));
	}

	[Fact]
	public void LiftingTheFingerBeforeTheEnergyIsFullStopsThePetting() {
		Scena t = new Scena(0);
		Vector3 stomak = t.glavna.WorldToScreenPoint(t.stomak.transform.position);
		Engine.MouseButtonDown(stomak);
		Engine.RunFrame();
		Engine.RunSeconds(0.5f);
		Assert.True(LivingRoom2DControllerTutorial.mazisGa);

		// Lifting early stops petting, and twenty more seconds leave the energy unchanged.
		Engine.MouseButtonUp(stomak);
		Engine.RunFrame();
		Assert.False(LivingRoom2DControllerTutorial.mazisGa);
		int energija = t.energija.VratiEnergijuDnevna();
		Engine.RunSeconds(20f);
		Assert.Equal(energija, t.energija.VratiEnergijuDnevna());
		Assert.False(t.kuhinjaDugme.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void HowToPlayReplaysThePettingStepAfterTheMainSceneWasLeftDuringAReaction() {
		// The main scene is built and its head poked, and level 11 loads 0.15 s into the reaction.
		// The tutorial's petting must still fill energy to 100 in 61.5 s.
		ScenaZaSobe glavna = ScenaZaSobe.Napravi();
		glavna.DnevnaSoba();
		GameObject glava = Dugme("GlavaKol", new Vector3(0f, 1f, 5f), glavna.model.transform);
		glavna.sobe2D[0].SetActive(true);
		Engine.RunFrame();
		// A poke on the head: its reaction blocks taps until it returns to idle, which How to play does not wait for.
		glavna.KlikNa3D(glava);
		Engine.RunSeconds(0.15f);
		Application.LoadLevel(11);
		Engine.RunFrame();

		Scena t = new Scena(0);
		Engine.MouseButtonDown(t.glavna.WorldToScreenPoint(t.stomak.transform.position));
		Engine.RunFrame();
		Engine.RunSeconds(61.5f);
		Assert.Equal(100, t.energija.VratiEnergijuDnevna());
		Assert.True(t.kuhinjaDugme.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SkipLeavesTheTutorialForTheMainSceneOfThePetsSize() {
		// With size 2, Skip requests 11 then 12, with the boy main scene as the next one, and
		// writes no finished flag.
		global::PlayerPrefs.SetInt("VelicinaPande", 2);
		Scena t = new Scena(0);
		Tapni(t.hud, t.skip);
		Engine.RunFrame();
		Assert.Equal(new[] { 11, 12 }, Engine.RequestedScenes.ToArray());
		Assert.Equal(MainSetterController.boySanta_MainScene_Index, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.False(global::PlayerPrefs.HasKey("ZavrsenTutorial"));
	}

	[Fact]
	public void TheOldBedroomStepSleepsFillsTheNeedThenAsksForTheNameAndSkips() {
		Scena t = new Scena(1);
		GameObject go = Objekat("SpavacaSobaTut", null, false);
		SpavacaSobaTut soba = go.AddComponent<SpavacaSobaTut>();
		// The step is wired to the static animation and sound controllers that the tutorial scene
		// set up.
		soba.animacije = AnimationControllerTutorial.animationControler;
		soba.Panda3DModel = Objekat("Panda").transform;
		soba.Velicina3DModela = soba.Panda3DModel;
		soba.HudCamera = t.hud;
		soba.MainCamera = t.glavna;
		soba.energije = t.energija;
		soba.zvuci = KontrolaEkranaHUDTut.soundControler;
		soba.kontrolaProtokaKrozEkrane = Objekat("ScreenFlow", null, false).AddComponent<ScreenFlowController>();
		soba.AktivnoDugmeZaSobu = Objekat("AktivnoDugme", null, false);
		soba.bubbles = new[] { Objekat("Bubble0"), Objekat("Bubble1", null, false) };
		soba.upaliNameYourPat = Objekat("NameYourPet", null, false);
		GameObject lampa = Dugme("LampaCol", 100f, 0f, go.transform);
		GameObject skip = Dugme("SkipDugme", 103f, 4f, go.transform);
		// The scene's own Skip is hidden, so a tap at (103, 4) reaches only this step's Skip.
		t.skip.SetActive(false);
		go.SetActive(true);
		Engine.RunFrame();
		Assert.True(soba.AktivnoDugmeZaSobu.activeSelf);

		// The first lamp tap dims the ambient light to gray and fills sleep energy within 4.3 s.
		// After a second tap, the next bubble shows 4.5 s later. A third tap restores white light,
		// and the name dialog opens 1.1 s later.
		Tapni(t.hud, lampa);
		Assert.False(soba.bubbles[0].activeSelf);
		Assert.Equal(Color.gray, RenderSettings.ambientLight);
		Engine.RunSeconds(4.3f);
		Assert.Equal(100, t.energija.VratiEnergijuSpavaca());
		Tapni(t.hud, lampa);
		Assert.False(soba.upaliNameYourPat.activeSelf);
		Engine.RunSeconds(4.5f);
		Assert.True(soba.bubbles[1].activeSelf);

		Tapni(t.hud, lampa);
		Assert.Equal(Color.white, RenderSettings.ambientLight);
		Engine.RunSeconds(1.1f);
		Assert.True(soba.upaliNameYourPat.activeSelf);

		Tapni(t.hud, skip);
		Assert.Equal(new[] { 11, MainSetterController.babySanta_MainScene_Index }, Engine.RequestedScenes.ToArray());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AReplayedTutorialOpensTheBathroomAtItsFirstStep() {
		// With bathroomFromKitchenTutorial at 3, the bathroom shows the pistol hand after 1.1 s,
		// with no sleep hand, no balloon 5 and no energy button 3.
		KontrolaEkranaHUDTut.bathroomFromKitchenTutorial = 3;
		Scena t = new Scena(2);
		Engine.RunSeconds(1.1f);
		Assert.True(t.kupatiloRuke.rukaPistolj.activeSelf);
		Assert.False(t.kupatiloRuke.rukaKupatiloSpavanje.activeSelf);
		Assert.False(t.Balon(5));
		Assert.False(t.dugmiciEnergije[3].gameObject.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}
}
