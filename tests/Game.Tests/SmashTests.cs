using System.Linq;
using UnityEngine;
using Xunit;

public class SmashTests : EngineTest {

	Camera kamera;
	glavnaKontrola igra;
	Transform zombiji;
	Collider blokadaDole;

	// The smash scene (build index 2) as it holds its objects: title, gameplay with the zombie holder and
	// its releaser, end screen with the double-coins count-up, revive screen, loader back to the pet.
	void Scena(params string[] imenaZombija) {
		MiniIgre.UScenu(2);
		kamera = Kamera("Main Camera", true);

		GameObject go = Iskljucen("GlavnaKontrola");
		igra = go.AddComponent<glavnaKontrola>();

		igra.gameplayEkran = Iskljucen("Gameplay");
		PustajZombije pustaj = igra.gameplayEkran.AddComponent<PustajZombije>();
		zombiji = new GameObject("HolderZombija").transform;
		zombiji.SetParent(igra.gameplayEkran.transform);
		pustaj.holderZombija = zombiji;
		igra.holderZombija = zombiji;
		foreach (string ime in imenaZombija) {
			GameObject z = Dugme(ime, 0f, 0f);
			z.SetActive(false);
			z.transform.SetParent(zombiji);
			MiniIgre.Popuni(z.AddComponent<kretanjeZombija>()).ObicniBrzi = !ime.Contains("Propus");
			z.GetComponent<kretanjeZombija>().Propusti = ime.Contains("Propus");
			new GameObject("Telo").transform.SetParent(z.transform);
			z.transform.GetChild(0).gameObject.AddComponent<Animation>();
		}
		blokadaDole = Dugme("BlokadaDole", 0f, -20f).GetComponent<Collider>();

		igra.pocetniEkran = new GameObject("PocetniEkran");
		Dugme("StartDugme", 3f, 0f).transform.SetParent(igra.pocetniEkran.transform);
		igra.krajEkran = Iskljucen("KrajEkran");
		Dugme("QuitDugme", 3f, 2f).transform.SetParent(igra.krajEkran.transform);
		igra.pustiZvuk = MiniIgre.Popuni(new GameObject("Zvuci").AddComponent<KontrolaZvukaSmash>());
		igra.Loader = Iskljucen("Loader");
		igra.Loader.AddComponent<LoaderMiniIgre>().sceneForLoad = 12;
		igra.revievEkran = Iskljucen("ReviveEkran");
		MiniIgre.Popuni(igra);
		foreach (GameObject srce in igra.srca) {
			srce.AddComponent<Animation>();
		}
		SmashKrajEkranDoubleCoins dupli = MiniIgre.Popuni(igra.krajEkran.AddComponent<SmashKrajEkranDoubleCoins>());
		dupli.brojKoina = igra.BrojSakupljenihNovcicaTXT;

		go.SetActive(true);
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
			zombi.SetActive(true);
			zombi.SendMessage("OnTriggerEnter", blokadaDole);
		}
		Engine.RunSeconds(1f);
	}

	[Fact]
	public void J41_KillsPayCoinsAndTheBestKillCountIsKeptAtTheEnd() {
		Scena("ZombiObican0", "ZombiObican1", "ZombiObican2", "ZombiObican3", "ZombiObican4", "ZombiObican5");
		Komunikacija.imaVideoReklame = false;
		int coinaPre = CoinsDiamondsController.VratiBrojCoina();
		Tapni(kamera, GameObject.Find("StartDugme"));
		Assert.True(igra.gameplayEkran.activeSelf);

		Engine.RunSeconds(6.3f);
		Assert.True(Zombi(5).activeSelf);
		Udari(Zombi(5));
		Engine.RunSeconds(0.6f);
		Assert.False(Zombi(5).activeSelf);
		Assert.Equal("1", igra.brojCoinaTXT.text);

		PetPromasaja(Zombi(0));
		Assert.True(igra.krajEkran.activeSelf);
		Assert.Equal(1, global::PlayerPrefs.GetInt("Score"));
		Assert.Equal(coinaPre + 1, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(5, Handheld.vibrateCount);

		Engine.RunSeconds(1f);
		Tapni(kamera, GameObject.Find("QuitDugme"));
		Engine.RunFrame();
		Assert.Equal(new[] { 12 }, Engine.RequestedScenes.ToArray());
		Assert.Equal(MainSetterController.babySanta_MainScene_Index, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AfterTheVideoTheCoinsArePaidTwice() {
		Scena("ZombiObican0", "ZombiObican1", "ZombiObican2", "ZombiObican3", "ZombiObican4", "ZombiObican5");
		Komunikacija.imaVideoReklame = true;
		global::PlayerPrefs.DeleteKey("KupioIgru");
		int coinaPre = CoinsDiamondsController.VratiBrojCoina();
		Tapni(kamera, GameObject.Find("StartDugme"));
		Engine.RunSeconds(6.3f);
		Udari(Zombi(5));
		Engine.RunSeconds(0.6f);

		PetPromasaja(Zombi(0));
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
		Komunikacija.imaVideoReklame = false;
		global::PlayerPrefs.SetInt("Score", 5);
		Tapni(kamera, GameObject.Find("StartDugme"));
		Engine.RunSeconds(1.1f);

		Udari(Zombi(0));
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
