/*
 * Builds the Christmas tree decorating scene by hand and checks buying, hanging, removing and
 * restoring decorations, along with the music and light buttons. NapraviJelku wires the slots, the
 * box columns, the menu and the loader under an inactive root. It then activates the setup object,
 * so building it a second time in one test shows what was saved. Prevuci drags a menu item to a
 * screen point. The last test builds a separate MoveDecorations scene to check hold-and-carry
 * hanging of balls and bells.
 */
using UnityEngine;
using Xunit;

public class TreeTests : EngineTest {

	/// <summary>
	/// Z of the ornament slots, and the depth passed to ScreenToWorldPoint when the box columns are
	/// placed.
	/// </summary>
	const float dubinaUkrasa = 2.443772f;
	const float dubinaKutija = 1.443772f * 2.3f;

	// The tree scene, as its scene would hold it.
	Camera hud, kamera;
	OdaberiDekoraciju meni;
	DragControllJelka drag;
	PustiMuziku muzika;
	Transform slotovi;
	Transform[] tipoviKutija;
	GameObject loader, svetiljke, nemaPara, lampioniDugme;
	MisijeGlavnaKontrola misije;

	/// <summary>One tree slot: the element it shows (ornament models, accessory models), the cube
	/// that takes a tap, and its remove button at child 3, at a point in front of the camera.</summary>
	Transform Slot(int broj, Vector3 pozicija) {
		Transform slot = Objekat("Lokacija" + broj, slotovi).transform;
		slot.position = pozicija;
		GameObject pozicijaGo = Objekat("Pozicija", slot);
		pozicijaGo.transform.localPosition = Vector3.zero;
		JednaPozicijaJelka jedna = pozicijaGo.AddComponent<JednaPozicijaJelka>();
		// Element is child 0 of Pozicija and starts inactive; SlotPrazan reads it, so the order of
		// creation here fixes the child indices the helpers use.
		GameObject element = Objekat("Element", pozicijaGo.transform, false);
		// The tap cube sits at the slot's world position, so a click at NaSlot lands on it.
		Dugme("CubeLokacija", pozicija, pozicijaGo.transform, 0.1f);
		Objekat("Senka", pozicijaGo.transform);
		Objekat("RemoveLokacijaDugme(Clone)", pozicijaGo.transform, false);
		// Six ornament models, each with a renderer, and twenty accessory models are chosen by
		// index; Kugla(slot, 1) reads model 1.
		jedna.kugleObjekti = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			jedna.kugleObjekti[i] = Objekat("kugla" + i, element.transform, false);
			jedna.kugleObjekti[i].AddComponent<MeshRenderer>();
		}
		jedna.dodaciObjekti = new GameObject[20];
		for (int i = 0; i < 20; i++) {
			jedna.dodaciObjekti[i] = Objekat("dodatak" + i, element.transform, false);
		}
		return slot;
	}

	/// <summary>A menu item: its button, and at child 1 the price holder with its text deep inside.</summary>
	static void Stavka(Transform grupa, int i) {
		// Child 0 of an item is its icon and child 1 its price. The first test finds item 1's
		// price as group child 0, then item child 1, then child 1, and expects it hidden once
		// bought.
		Transform stavka = Objekat("stavka" + i, grupa).transform;
		Objekat("ikona", stavka);
		Transform t = Objekat("cena", stavka).transform;
		// The coin and the text sit three levels below the price object.
		for (int k = 0; k < 3; k++) {
			t = Objekat("n" + k, t).transform;
		}
		Objekat("novcic", t);
		Objekat("tekst", t).AddComponent<TextMesh>();
	}

	void NapraviJelku() {
		// Both singletons are cleared so each build, including a second build in one test,
		// registers its own instances.
		CoinsDiamondsController.coinsDiamondsController = null;
		MisijeGlavnaKontrola.kontrolaMisija = null;

		GameObject scena2d = Objekat("Scene2D");
		// The HUD camera sits at x 100, near the buttons placed at x 98 to 102.
		hud = Objekat("HudCamera", scena2d.transform).AddComponent<Camera>();
		hud.orthographic = true;
		hud.transform.position = new Vector3(100f, 0f, -10f);
		scena2d.AddComponent<Scene2dController>().HudCamera = hud;
		GameObject zvuci = ZvuciScene("Sounds").gameObject;

		misije = Objekat("Misije").AddComponent<MisijeGlavnaKontrola>();
		// A placeholder entry with id -1 comes first, then the active tree mission 84. The first
		// test sees hanging an ornament store "ispunjen" under zadatak1.
		misije.spisakZadataka.Add(new MisijeGlavnaKontrola.Zadaci { ime_zadatka = "nijedna", idmisije = -1 });
		misije.spisakZadataka.Add(new MisijeGlavnaKontrola.Zadaci { ime_zadatka = "jelka", idmisije = 84, viseIstihZadataka = true, brojMisijaKojeTrebaIzvrsiti = 1, aktivnaMisija = true });

		// The whole scene and its setup start inactive, and wake only when the setup object is
		// activated at the end.
		GameObject cela = Objekat("CelaScena", null, false);
		PodesiKicenje podesi = Objekat("PodesiKicenje", null, false).AddComponent<PodesiKicenje>();
		podesi.scene2d = scena2d;
		podesi.sounds = zvuci;
		podesi.celaScena = cela;
		Transform c = cela.transform;

		kamera = Objekat("Main Camera", c).AddComponent<Camera>();
		kamera.gameObject.tag = "MainCamera";

		drag = Objekat("DragControll", c).AddComponent<DragControllJelka>();
		drag.MainCamera = kamera;
		// Thirty-three distinct colors, as many as the items in the first menu group; the red part
		// is i/33.
		drag.bojeUkrasi = new Color[33];
		for (int i = 0; i < drag.bojeUkrasi.Length; i++) {
			drag.bojeUkrasi[i] = new Color(i / 33f, 0.5f, 0.5f);
		}
		drag.bojeDodaci = new Color[10];
		slotovi = Objekat("LokacijeNaJelki", c).transform;
		drag.holderLokacijaNaJelku = slotovi;
		// Four slots in a row at x -0.6, -0.2, 0.2 and 0.6, all at y 0.3.
		for (int i = 0; i < 4; i++) {
			Slot(i + 1, new Vector3(-0.6f + 0.4f * i, 0.3f, dubinaUkrasa));
		}
		drag.objekatZaJelku = Objekat("ObjekatZaJelku", c);
		drag.objekatZaJelku.AddComponent<JednaPozicijaJelka>();
		Objekat("Element", drag.objekatZaJelku.transform, false);
		drag.objekatZaJelku.GetComponent<JednaPozicijaJelka>().kugleObjekti = new GameObject[0];
		drag.objekatZaJelku.GetComponent<JednaPozicijaJelka>().dodaciObjekti = new GameObject[0];
		drag.lokatorZaJelku = Objekat("lokator", drag.objekatZaJelku.transform).transform;
		drag.objekatZaKutije = Objekat("ObjekatZaKutije", c);
		for (int i = 0; i < 22; i++) {
			Objekat("kutija" + i, drag.objekatZaKutije.transform, false);
		}
		drag.lokatorZakutije = Objekat("lokatorKutije", c).transform;
		drag.zvezdaObjekat = Objekat("Zvezda", c, false);
		tipoviKutija = new Transform[8];
		// Eight box types of five columns each, placed through the camera. Column j of type t goes
		// at screen (100 + 120j, 100 + 60t), so type 1, column 3 sits at (460, 100). Each column
		// holds 22 box models and then a remove button.
		for (int tip = 0; tip < 8; tip++) {
			tipoviKutija[tip] = Objekat("Tip" + (tip + 1), c).transform;
			for (int j = 0; j < 5; j++) {
				Transform slot = Objekat("KolonaKutije_" + j, tipoviKutija[tip], false).transform;
				slot.position = kamera.ScreenToWorldPoint(new Vector3(100f + 120f * j, 100f + 60f * tip, dubinaKutija));
				for (int k = 0; k < 22; k++) {
					Objekat("Kutije" + k, slot, false);
				}
				Objekat("RemoveLokacijaBoxDugme(Clone)", slot, false);
			}
		}
		drag.holderiLokacijaKutije = tipoviKutija;

		muzika = Objekat("Muzika", c).AddComponent<PustiMuziku>();
		muzika.gameObject.AddComponent<AudioSource>();
		muzika.MusicOffIcon = Objekat("MusicOff", c, false);
		muzika.muzika = new AudioClip[5];
		for (int i = 0; i < 5; i++) {
			muzika.muzika[i] = AudioClip.Create("pesma" + i, 100, 1, 100, false);
		}

		meni = Objekat("Meni", c).AddComponent<OdaberiDekoraciju>();
		meni.dragControll = drag;
		meni.muzikaControll = muzika;
		meni.kojiZvuk = zvuci.GetComponent<SoundController>();
		meni.stanjeCoinaText = Objekat("coins", c).AddComponent<TextMesh>();
		meni.obeleziAktivniDugmici = new GameObject[4];
		meni.grupeDekoracija = new GameObject[4];
		// Item counts of the four menu groups: 33, 30, 22 and 5.
		int[] brojStavki = { 33, 30, 22, 5 };
		for (int k = 0; k < 4; k++) {
			meni.obeleziAktivniDugmici[k] = Objekat("aktivna" + k, c, false);
			meni.grupeDekoracija[k] = Objekat("grupa" + k, c, false);
			Transform grupa = Objekat("stavke", meni.grupeDekoracija[k].transform).transform;
			for (int i = 0; i < brojStavki[k]; i++) {
				Stavka(grupa, i);
			}
		}
		loader = Objekat("Loader", c, false);
		Loader l = loader.AddComponent<Loader>();
		l.loader_bar = Objekat("bar", loader.transform).transform;
		// The loader targets the main scene, which Close and Escape are expected to request.
		l.sceneForLoad = MainSetterController.babySanta_MainScene_Index;
		nemaPara = Objekat("NotEnoughCoins", c, false);
		meni.loader = loader;
		meni.DijalogNotEnoughCoins = nemaPara;
		svetiljke = Objekat("Svetiljke", c, false);
		meni.svetiljke = svetiljke;
		meni.svetiljkeDugmeOn = Objekat("SvetiljkeOn", c, false);
		meni.svetiljkeDugmeOff = Objekat("SvetiljkeOff", c);
		// HUD buttons in a row at y 4, found by name through KlikNaHud.
		Dugme("SvetiljkeDuggme", new Vector3(98f, 4f, 0f), c);
		Dugme("MuzikaDuggme", new Vector3(99f, 4f, 0f), c);
		Dugme("CloseDuggme", new Vector3(102f, 4f, 0f), c);
		lampioniDugme = Dugme("LampioniDuggme", new Vector3(101f, 4f, 0f), c);

		KontrolaKlikaNaJelku klikNaJelku = Objekat("KlikNaJelku", c).AddComponent<KontrolaKlikaNaJelku>();
		klikNaJelku.dragControll = drag;
		klikNaJelku.holderLokacija = slotovi;

		// Activating the setup and running two frames lets it wake the scene; on a rebuild, this
		// is where saved decorations show again.
		podesi.gameObject.SetActive(true);
		Engine.RunFrames(2);
	}

	void KlikNaHud(string ime) {
		// GameObject.Find sees only active objects, so the named button must be active.
		Tapni(hud, GameObject.Find(ime));
	}

	/// <summary>The item dragged up from the menu strip, carried to a screen point and let go.</summary>
	void Prevuci(int stavka, Vector3 ekran) {
		// PrevukaoGore starts dragging the item up from the strip; three held frames carry it to
		// the point, and the release places it.
		meni.PrevukaoGore(stavka);
		for (int i = 0; i < 3; i++) {
			Engine.MouseButtonHeld(ekran);
			Engine.RunFrame();
		}
		Engine.MouseButtonUp(ekran);
		Engine.RunFrame();
	}

	Vector3 NaSlot(int slot) {
		return kamera.WorldToScreenPoint(slotovi.GetChild(slot).position);
	}

	GameObject Kugla(int slot, int model) {
		return slotovi.GetChild(slot).GetChild(0).GetComponent<JednaPozicijaJelka>().kugleObjekti[model];
	}

	bool SlotPrazan(int slot) {
		// Slot, then Pozicija, then Element: the slot counts as empty while Element is inactive.
		return !slotovi.GetChild(slot).GetChild(0).GetChild(0).gameObject.activeSelf;
	}

	[Fact]
	public void J22_AnOrnamentBoughtAndHungOnTheTreeWithLightsAndMusicIsThereWhenTheTreeIsOpenedAgain() {
		// Start with 500 coins; buying item 1 leaves 500 - 60 = 440.
		CoinsDiamondsController.PostaviBrojCoina(500);
		NapraviJelku();
		Assert.Equal("500", meni.stanjeCoinaText.text);
		Assert.True(meni.grupeDekoracija[0].activeSelf);
		Assert.All(new[] { 0, 1, 2, 3 }, i => Assert.True(SlotPrazan(i)));

		// Ornament 1 costs 60: bought, its price hidden.
		meni.KliknutoKategorijaDugme(1);
		Assert.Equal(440, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("440", meni.stanjeCoinaText.text);
		Assert.False(meni.grupeDekoracija[0].transform.GetChild(0).GetChild(1).GetChild(1).gameObject.activeSelf);

		// Only slot 2 gets the ornament: slot 1 stays empty, and the tree mission is stored as
		// fulfilled.
		Prevuci(1, NaSlot(2));
		Assert.False(SlotPrazan(2));
		Assert.True(Kugla(2, 1).activeSelf);
		Assert.True(SlotPrazan(1));
		Assert.Equal("ispunjen", global::PlayerPrefs.GetString("zadatak1"));

		// One tap on the music button starts song 1, as the music test also shows.
		KlikNaHud("SvetiljkeDuggme");
		Assert.True(svetiljke.activeSelf);
		KlikNaHud("MuzikaDuggme");
		AudioSource pesma = muzika.GetComponent<AudioSource>();
		Assert.True(pesma.isPlaying);
		Assert.Same(muzika.muzika[1], pesma.clip);

		// Close turns on the loader, which requests the main scene two frames later.
		KlikNaHud("CloseDuggme");
		Assert.True(loader.activeSelf);
		Engine.RunFrames(2);
		Assert.Equal(new[] { MainSetterController.babySanta_MainScene_Index }, Engine.RequestedScenes.ToArray());

		// The rebuilt scene restores the hung ornament and keeps the balance of 440.
		NapraviJelku();
		Assert.False(SlotPrazan(2));
		Assert.True(Kugla(2, 1).activeSelf);
		Assert.True(SlotPrazan(0));
		Assert.Equal(440, CoinsDiamondsController.VratiBrojCoina());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void WithTooFewCoinsNothingIsBoughtAndWhatIsNotOwnedCannotBeHung() {
		// 59 coins are one short of the 60 price, so the not-enough-coins dialog opens and no
		// purchase key is written.
		CoinsDiamondsController.PostaviBrojCoina(59);
		NapraviJelku();
		meni.KliknutoKategorijaDugme(1);
		Assert.True(nemaPara.activeSelf);
		Assert.Equal(59, CoinsDiamondsController.VratiBrojCoina());
		Assert.False(global::PlayerPrefs.HasKey("DekoracijaKat0Item1"));

		Prevuci(1, NaSlot(0));
		Assert.True(SlotPrazan(0));
		// Back does nothing while the dialog is open.
		Engine.KeyUp(KeyCode.Escape);
		Engine.RunFrame();
		Assert.False(loader.activeSelf);
	}

	[Fact]
	public void ATapOnAHungOrnamentTakesItOffTheTree() {
		NapraviJelku();
		// Item 0 hangs without being bought.
		Prevuci(0, NaSlot(1));
		Assert.False(SlotPrazan(1));

		// A click on the hung ornament's cube takes it off. Escape and three frames then leave the
		// scene, and the rebuild shows the removal was saved.
		Klik(NaSlot(1));
		Assert.True(SlotPrazan(1));
		Engine.KeyUp(KeyCode.Escape);
		Engine.RunFrames(3);
		NapraviJelku();
		Assert.True(SlotPrazan(1));
	}

	[Fact]
	public void APresentGoesUnderTheTreeWhereItIsLetGoAndTheStarOnTopAtOnce() {
		// Of the 300 coins, buying accessory 0 (the star) leaves 50.
		CoinsDiamondsController.PostaviBrojCoina(300);
		NapraviJelku();
		KlikNaHud("LampioniDuggme");
		Assert.True(meni.grupeDekoracija[3].activeSelf);
		Assert.False(meni.grupeDekoracija[0].activeSelf);

		// Present 0 is owned from the start; it is a box of type 1, whose slots are the first row.
		meni.KliknutoNa("KutijceDuggme");
		// Column 3 of box type 1 sits at screen (460, 100). Dropping there shows that column's
		// first box and leaves column 2 hidden.
		Transform mesto = tipoviKutija[0].GetChild(3);
		Prevuci(0, kamera.WorldToScreenPoint(mesto.position));
		Assert.True(mesto.gameObject.activeSelf);
		Assert.True(mesto.GetChild(0).gameObject.activeSelf);
		Assert.False(tipoviKutija[0].GetChild(2).gameObject.activeSelf);

		meni.KliknutoNa("DodaciDuggme");
		meni.KliknutoKategorijaDugme(0);
		Assert.Equal(50, CoinsDiamondsController.VratiBrojCoina());
		// The star needs no drop point: dragging it up shows it at once.
		meni.PrevukaoGore(0);
		Assert.True(drag.zvezdaObjekat.activeSelf);

		// Turning the loader on directly leaves the scene the way Close does, before the rebuild
		// checks the star and the box again.
		loader.SetActive(true);
		Engine.RunFrames(2);
		NapraviJelku();
		Assert.True(drag.zvezdaObjekat.activeSelf);
		Assert.True(tipoviKutija[0].GetChild(3).gameObject.activeSelf);
		Assert.True(tipoviKutija[0].GetChild(3).GetChild(0).gameObject.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheMusicButtonStepsThroughFiveSongsThenSilenceAndTheLightsToggle() {
		NapraviJelku();
		AudioSource pesma = muzika.GetComponent<AudioSource>();
		// Taps 1 to 4 play songs 1 to 4. The fifth tap stops playback and shows the off icon, and
		// the sixth starts again at song 0.
		for (int i = 1; i <= 4; i++) {
			KlikNaHud("MuzikaDuggme");
			Assert.Same(muzika.muzika[i], pesma.clip);
		}
		KlikNaHud("MuzikaDuggme");
		Assert.False(pesma.isPlaying);
		Assert.True(muzika.MusicOffIcon.activeSelf);
		KlikNaHud("MuzikaDuggme");
		Assert.Same(muzika.muzika[0], pesma.clip);
		Assert.False(muzika.MusicOffIcon.activeSelf);

		// Two taps switch the lights on and then off again, leaving the off button shown.
		KlikNaHud("SvetiljkeDuggme");
		KlikNaHud("SvetiljkeDuggme");
		Assert.False(svetiljke.activeSelf);
		Assert.True(meni.svetiljkeDugmeOff.activeSelf);
	}

	[Fact]
	public void ABallHeldAFifthOfASecondIsCarriedToTheNearestPlaceAndABellAfterItLeavesTheBallThere() {
		GameObject kameraGo = Objekat("Main Camera");
		kamera = kameraGo.AddComponent<Camera>();
		hud = Objekat("HudCamera").AddComponent<Camera>();
		hud.orthographic = true;
		hud.transform.position = new Vector3(100f, 0f, -10f);
		MoveDecorations pomeranje = Objekat("MoveDecorations", null, false).AddComponent<MoveDecorations>();
		pomeranje.MainCamera = kamera;
		pomeranje.HudCamera = hud;
		pomeranje.bojeKugli = new Color32[] { new Color32(255, 0, 0, 255), new Color32(0, 0, 255, 255) };
		pomeranje.aktivnaBoja = 1;
		pomeranje.aktivnaKugla = true;
		// The ball holder is a tappable button below the three places, at y -0.8.
		pomeranje.kuglaHolder = Dugme("HolderKuglaDugme", new Vector3(0f, -0.8f, dubinaUkrasa), null, 0.2f).transform;
		pomeranje.kuglaLokator = Objekat("lokator", pomeranje.kuglaHolder).transform;
		pomeranje.holderLokacija = Objekat("Lokacije").transform;
		// Three places at x -0.5, 0 and 0.5. Each pozicija holds a ball with a renderer at child 0
		// and a bell at child 1.
		for (int i = 0; i < 3; i++) {
			Transform mesto = Objekat("mesto" + i, pomeranje.holderLokacija).transform;
			mesto.position = new Vector3(-0.5f + 0.5f * i, 0.5f, dubinaUkrasa);
			Transform pozicija = Objekat("pozicija", mesto).transform;
			Objekat("kugla", pozicija, false).AddComponent<MeshRenderer>();
			Objekat("zvonce", pozicija, false);
		}
		pomeranje.gameObject.SetActive(true);
		Engine.RunFrame();

		Vector3 pocetak = kamera.WorldToScreenPoint(pomeranje.kuglaHolder.position);
		Vector3 cilj = kamera.WorldToScreenPoint(pomeranje.holderLokacija.GetChild(2).position);
		// The finger is held still for eight frames, then on place 2 for two. The release hangs a
		// ball there in the active color 1, and the holder returns to where it started.
		Engine.MouseButtonDown(pocetak);
		Engine.RunFrame();
		for (int i = 0; i < 10; i++) {
			Engine.MouseButtonHeld(i < 8 ? pocetak : cilj);
			Engine.RunFrame();
		}
		Engine.MouseButtonUp(cilj);
		Engine.RunFrame();
		Transform kugla = pomeranje.holderLokacija.GetChild(2).GetChild(0).GetChild(0);
		Assert.True(kugla.gameObject.activeSelf);
		Assert.Equal((Color)pomeranje.bojeKugli[1], kugla.GetComponent<MeshRenderer>().material.color);
		Assert.Equal(new Vector3(0f, -0.8f, dubinaUkrasa), pomeranje.kuglaHolder.position);

		// With aktivnaKugla false, a bell is carried instead; it shows at place 0, and the ball at
		// place 2 stays.
		pomeranje.aktivnaKugla = false;
		cilj = kamera.WorldToScreenPoint(pomeranje.holderLokacija.GetChild(0).position);
		Engine.MouseButtonDown(pocetak);
		Engine.RunFrame();
		for (int i = 0; i < 10; i++) {
			Engine.MouseButtonHeld(i < 8 ? pocetak : cilj);
			Engine.RunFrame();
		}
		Engine.MouseButtonUp(cilj);
		Engine.RunFrame();
		Assert.True(pomeranje.holderLokacija.GetChild(0).GetChild(0).GetChild(1).gameObject.activeSelf);
		Assert.True(kugla.gameObject.activeSelf);

		// Let go just as the hold turns into a drag, without moving: nothing is hung.
		pomeranje.aktivnaKugla = true;
		Engine.MouseButtonDown(pocetak);
		Engine.RunFrame();
		// Six held frames without movement, then a release at the start: neither a ball nor a bell
		// appears at place 1.
		for (int i = 0; i < 6; i++) {
			Engine.MouseButtonHeld(pocetak);
			Engine.RunFrame();
		}
		Engine.MouseButtonUp(pocetak);
		Engine.RunFrame();
		Assert.False(pomeranje.holderLokacija.GetChild(1).GetChild(0).GetChild(0).gameObject.activeSelf);
		Assert.False(pomeranje.holderLokacija.GetChild(1).GetChild(0).GetChild(1).gameObject.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}
}
