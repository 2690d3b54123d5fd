using System.Linq;
using UnityEngine;
using Xunit;

public class WatchOutTests : MiniGameTestsBase {

	Camera kamera;
	KontrolaWatchOut igra;
	GameObject tutorijal;

	// The Watch Out scene (build index 7): the tutorial that switches the game on, the controller named
	// Kontrola, the two sides with a big and a small figure each (the right side mirrored to x 20 so the
	// sides meet in the middle), the effect player, and the shared end screen.
	void Scena() {
		UScenu(7);
		kamera = Kamera("Main Camera", true);
		igra = Napravi<KontrolaWatchOut>("Kontrola", false);
		igra.Levo = new GameObject("Levo").transform;
		Transform desnaStrana = new GameObject("DesnaStrana").transform;
		desnaStrana.position = new Vector3(20f, 0f, 0f);
		igra.Desno = new GameObject("Desno").transform;
		igra.Desno.SetParent(desnaStrana);
		igra.Delovi = new[] { Figura("LevoVeliki", igra.Levo), Figura("LevoMali", igra.Levo), Figura("DesnoVeliki", igra.Desno), Figura("DesnoMali", igra.Desno) };
		igra.Levo1 = igra.Delovi[0];
		igra.Levo2 = igra.Delovi[1];
		igra.Desno1 = igra.Delovi[2];
		igra.Desno2 = igra.Delovi[3];
		foreach (string ekran in new[] { "KrajEkran", "PauzaEkran", "revivveEkran" }) {
			typeof(KontrolaWatchOut).GetField(ekran).SetValue(igra, Objekat(ekran, null, false));
		}
		igra.novcic = new GameObject("Novcic");
		new GameObject("Zlato").transform.SetParent(igra.novcic.transform);
		Popuni(igra);

		ZajednickiKraj(igra.KrajEkran, igra.BrojkaCoinsFinal, 0f, 4f);

		GameObject efekti = new GameObject("PustiEfekat");
		efekti.AddComponent<PustiEfekat>();
		Objekat("Efekat", efekti.transform, false);

		tutorijal = Objekat("Objasnjenje", null, false);
		tutorijal.AddComponent<ObjasnjenjeWatch>().Kontrola = igra.gameObject;
		Popuni(tutorijal.GetComponent<ObjasnjenjeWatch>());
		tutorijal.SetActive(true);
		Engine.RunFrame();
	}

	static GameObject Figura(string ime, Transform strana) {
		GameObject f = Dugme(ime, 0f, 0f, strana);
		f.AddComponent<Animation>();
		f.AddComponent<ZavrshioSkok>();
		if (ime.Contains("Mali")) {
			Popuni(f.AddComponent<TriggerMali>()).Efekat.SetActive(false);
		}
		return f;
	}

	// Releases the player taps to step through the tutorial.
	void Pusti(int puta) {
		for (int i = 0; i < puta; i++) {
			Engine.MouseButtonUp(new Vector3(360f, 640f, 0f));
			Engine.RunFrame();
		}
		Engine.RunFrame();
	}

	// A press on the left half: the jump, then its 0.6 s.
	void SkokLevo() {
		Engine.MouseButtonDown(new Vector3(100f, 100f, 0f));
		Engine.RunFrame();
		Engine.RunSeconds(0.6f);
	}

	// The big figure runs into the small one (the engine's trigger on the small one).
	void Sudar() {
		GameObject mali = igra.Delovi[1].activeSelf ? igra.Delovi[1] : igra.Delovi[3];
		GameObject veliki = igra.Delovi[0].activeSelf ? igra.Delovi[0] : igra.Delovi[2];
		mali.SendMessage("OnTriggerEnter", veliki.GetComponent<Collider>());
	}

	[Fact]
	public void J43_AJumpOverTheBigOneScoresTwoAndTheCrashPaysThemAndKeepsTheBest() {
		Scena();
		int coinaPre = PocetakRunde(video: false);
		Pusti(4);
		Assert.False(tutorijal.activeSelf);
		Assert.True(igra.gameObject.activeSelf);
		Assert.True(global::PlayerPrefs.HasKey("tutWatch"));

		Engine.RunSeconds(4f);
		SkokLevo();
		Assert.Equal("2", igra.Brojka.text);
		Assert.True(igra.novcic.activeSelf);

		// The jump's end (its animation's event) starts the next round from the sides' start.
		igra.Delovi.First(d => d.activeSelf).GetComponent<ZavrshioSkok>().Hop();
		Engine.RunSeconds(0.6f);
		Assert.True(igra.Levo.position.x < -9f);

		Sudar();
		Assert.Equal(coinaPre + 2, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(2, global::PlayerPrefs.GetInt("HighScoreWatch"));
		Assert.True(GameObject.Find("PustiEfekat").transform.GetChild(0).gameObject.activeSelf);
		Engine.RunSeconds(1.1f);
		Assert.True(igra.KrajEkran.activeSelf);

		Izlaz(kamera);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AfterTheVideoTheEndScreenPaysTheCoinsAgain() {
		Scena();
		int coinaPre = PocetakRunde(video: true);
		Pusti(4);
		Engine.RunSeconds(4f);
		SkokLevo();

		Sudar();
		Assert.True(igra.revivveEkran.activeSelf);
		Komunikacija.mainComunication.OdgledaoVideoReklame("minigames");
		Engine.RunSeconds(2f);
		Assert.True(igra.KrajEkran.activeSelf);
		Assert.Equal(coinaPre + 4, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("4", igra.BrojkaCoinsFinal.text);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ATutorialSeenOnceIsShortAJumpTooEarlyScoresNothingAndAWorseRunKeepsTheBest() {
		global::PlayerPrefs.SetString("tutWatch", "aa");
		global::PlayerPrefs.SetInt("HighScoreWatch", 6);
		Scena();
		PocetakRunde(video: false);
		Pusti(1);
		Assert.True(igra.gameObject.activeSelf);

		Engine.RunSeconds(1f);
		SkokLevo();
		Assert.NotEqual("2", igra.Brojka.text);

		// The sides reach the trigger at the track's end: the next round starts from the sides' start.
		GameObject krajStaze = new GameObject("KrajStaze");
		krajStaze.AddComponent<SkriptaOpet>();
		krajStaze.SendMessage("OnTriggerEnter", igra.Delovi[0].GetComponent<Collider>());
		Engine.RunSeconds(0.6f);
		Assert.True(igra.Levo.position.x < -9f);

		// A crossing with no jump: the sides meet and the small one is hit.
		Sudar();
		Assert.Equal(6, global::PlayerPrefs.GetInt("HighScoreWatch"));
		Assert.Equal("6", igra.HighscoreText.text);
	}

	[Fact]
	public void GoingToTheBackgroundPausesTheSides() {
		Scena();
		Pusti(4);
		Engine.RunSeconds(1f);

		Engine.ApplicationPause(true);
		Assert.True(igra.PauzaEkran.activeSelf);
		float x = igra.Levo.position.x;
		Engine.RunSeconds(1f);
		Assert.Equal(x, igra.Levo.position.x);
	}
}
