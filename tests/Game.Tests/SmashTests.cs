/*
 * These tests play the smash mini-game using MiniGameTestsBase helpers. Scena builds the title,
 * gameplay, end, revive and pause objects, turns the root on and runs one frame. Each zombie is an
 * inactive button under the holder, and its name sets its kind: a name containing "Propus" sets
 * Propusti and clears ObicniBrzi. Udari sends a Began touch at a zombie's screen point.
 * PetPromasaja sends five bottom-trigger messages and then lets one second pass. The tests check
 * coins, the best score in PlayerPrefs, vibration count, revive and double-coin payout, and
 * pausing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SmashTests : MiniGameTestsBase {

	Camera kamera;
	glavnaKontrola igra;
	Transform zombiji;
	Collider blokadaDole;

	/// <summary>
	/// J41 expects the sixth of these zombies to be active 6.3 seconds after Start.
	/// </summary>
	static readonly string[] sestObicnih = { "ZombiObican0", "ZombiObican1", "ZombiObican2", "ZombiObican3", "ZombiObican4", "ZombiObican5" };

	// The smash scene (build index 2) as it holds its objects: title, gameplay with the zombie holder and
	// its releaser, end screen with the double-coins count-up, revive screen, loader back to the pet.
	void Scena(params string[] imenaZombija) {
		UScenu(2);
		kamera = Kamera("Main Camera", true);

		igra = Napravi<glavnaKontrola>("GlavnaKontrola", false);

		igra.gameplayEkran = Objekat("Gameplay", null, false);
		PustajZombije pustaj = igra.gameplayEkran.AddComponent<PustajZombije>();
		zombiji = Objekat("HolderZombija", igra.gameplayEkran.transform).transform;
		pustaj.holderZombija = zombiji;
		igra.holderZombija = zombiji;
		foreach (string ime in imenaZombija) {
			GameObject z = Dugme(ime, 0f, 0f, zombiji);
			z.SetActive(false);
			Popuni(z.AddComponent<kretanjeZombija>()).ObicniBrzi = !ime.Contains("Propus");
			z.GetComponent<kretanjeZombija>().Propusti = ime.Contains("Propus");
			new GameObject("Telo").transform.SetParent(z.transform);
			z.transform.GetChild(0).gameObject.AddComponent<Animation>();
		}
		// This collider is passed as the argument of each OnTriggerEnter message that PetPromasaja
		// sends.
		blokadaDole = Dugme("BlokadaDole", 0f, -20f).GetComponent<Collider>();

		igra.pocetniEkran = new GameObject("PocetniEkran");
		Dugme("StartDugme", 3f, 0f, igra.pocetniEkran.transform);
		igra.krajEkran = Objekat("KrajEkran", null, false);
		Dugme("QuitDugme", 3f, 2f, igra.krajEkran.transform);
		igra.pustiZvuk = Popuni(new GameObject("Zvuci").AddComponent<KontrolaZvukaSmash>());
		igra.Loader = LoaderNazad();
		igra.revievEkran = Objekat("ReviveEkran", null, false);
		Popuni(igra);
		foreach (GameObject srce in igra.srca) {
			srce.AddComponent<Animation>();
		}
		SmashKrajEkranDoubleCoins dupli = Popuni(igra.krajEkran.AddComponent<SmashKrajEkranDoubleCoins>());
		// The end screen's count-up writes to the same text as BrojSakupljenihNovcicaTXT, which
		// the video test reads as "2".
		dupli.brojKoina = igra.BrojSakupljenihNovcicaTXT;

		igra.gameObject.SetActive(true);
		Engine.RunFrame();
	}

	GameObject Zombi(int i) {
		return zombiji.GetChild(i).gameObject;
	}

	void Udari(GameObject zombi) {
		Engine.Touches(new Touch { phase = TouchPhase.Began, position = kamera.WorldToScreenPoint(zombi.transform.position) });
		Engine.RunFrame();
	}

	// Five zombies reach the bottom (the engine's trigger), then the hearts' animations run out.
	void PetPromasaja(GameObject zombi) {
		for (int i = 0; i < 5; i++) {
			// The zombie is reactivated before every message, so each of the five triggers reaches
			// an active object.
			zombi.SetActive(true);
			zombi.SendMessage("OnTriggerEnter", blokadaDole);
		}
		Engine.RunSeconds(1f);
	}

	[Fact]
	public void J41_KillsPayCoinsAndTheBestKillCountIsKeptAtTheEnd() {
		Scena(sestObicnih);
		// PocetakRunde returns the coin balance before the round, and later checks compare against
		// that value.
		int coinaPre = PocetakRunde(video: false);
		Tapni(kamera, GameObject.Find("StartDugme"));
		Assert.True(igra.gameplayEkran.activeSelf);

		Engine.RunSeconds(6.3f);
		Assert.True(Zombi(5).activeSelf);
		// One hit plus 0.6 seconds is expected to remove zombie 5 and show "1" in the coin text.
		Udari(Zombi(5));
		Engine.RunSeconds(0.6f);
		Assert.False(Zombi(5).activeSelf);
		Assert.Equal("1", igra.brojCoinaTXT.text);

		PetPromasaja(Zombi(0));
		Assert.True(igra.krajEkran.activeSelf);
		// The single kill becomes the score 1 and pays one coin. The vibration count of 5 matches
		// the five misses.
		Assert.Equal(1, global::PlayerPrefs.GetInt("Score"));
		Assert.Equal(coinaPre + 1, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(5, Handheld.vibrateCount);

		Engine.RunSeconds(1f);
		Izlaz(kamera);
		Assert.Equal(MainSetterController.babySanta_MainScene_Index, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AfterTheVideoTheCoinsArePaidTwice() {
		Scena(sestObicnih);
		int coinaPre = PocetakRunde(video: true);
		Tapni(kamera, GameObject.Find("StartDugme"));
		Engine.RunSeconds(6.3f);
		Udari(Zombi(5));
		Engine.RunSeconds(0.6f);

		PetPromasaja(Zombi(0));
		// With video set, the five misses bring up the revive screen instead of the end screen,
		// and nothing is paid yet. After OdgledaoVideoReklame("minigames") and one second, the
		// single kill pays 2 coins.
		Assert.True(igra.revievEkran.activeSelf);
		Assert.False(igra.krajEkran.activeSelf);
		Assert.Equal(coinaPre, CoinsDiamondsController.VratiBrojCoina());

		Komunikacija.mainComunication.OdgledaoVideoReklame("minigames");
		Engine.RunSeconds(1f);
		Assert.True(igra.krajEkran.activeSelf);
		Assert.Equal(coinaPre + 2, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("2", igra.BrojSakupljenihNovcicaTXT.text);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TappingAZombieThatMustPassEndsTheRoundAndABetterScoreStays() {
		Scena("ZombiPropus0");
		PocetakRunde(video: false);
		// The best score is set to 5 after PocetakRunde, so the round's score of 1 must not
		// replace it, though the current score text shows "1".
		global::PlayerPrefs.SetInt("Score", 5);
		Tapni(kamera, GameObject.Find("StartDugme"));
		Engine.RunSeconds(1.1f);

		Udari(Zombi(0));
		// Hitting a zombie that must pass sets the static KrajIgre at once, and the end screen
		// follows after 0.7 seconds.
		Assert.True(glavnaKontrola.KrajIgre);
		Engine.RunSeconds(0.7f);
		Assert.True(igra.krajEkran.activeSelf);
		Assert.Equal(5, global::PlayerPrefs.GetInt("Score"));
		Assert.Equal("1", igra.trenutnavrednostScoreTXT.text);
	}

	[Fact]
	public void PauseStopsTheZombiesAndResumeGoesOn() {
		Scena("ZombiObican0", "ZombiObican1", "ZombiObican2");
		Tapni(kamera, GameObject.Find("StartDugme"));
		Engine.RunSeconds(1.1f);
		Assert.True(Zombi(0).activeSelf);

		// The first Escape shows the pause screen. While paused for three seconds, zombie 1 must
		// not appear and zombie 0's y position must not change; a second Escape resumes play, and
		// both then advance.
		Engine.KeyDown(KeyCode.Escape);
		Engine.RunFrame();
		Assert.True(igra.pauzaEkran.activeSelf);
		float y = Zombi(0).transform.position.y;
		Engine.RunSeconds(3f);
		Assert.False(Zombi(1).activeSelf);
		Assert.Equal(y, Zombi(0).transform.position.y);

		Engine.KeyDown(KeyCode.Escape);
		Engine.RunFrame();
		Engine.RunSeconds(1.1f);
		Assert.True(Zombi(1).activeSelf);
		Assert.True(Zombi(0).transform.position.y > y);
		Assert.Empty(Engine.Exceptions);
	}
}
