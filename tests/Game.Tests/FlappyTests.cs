/*
 * Plays the flappy mini-game on a built scene and checks how flight points become coins and a
 * saved best score. It also checks how the video ad and the end screen follow, and that Quit and
 * Restart ask for the right scenes. Scena fills kamera, igra and kraj, and PocetakRunde starts
 * each round.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlappyTests : MiniGameTestsBase {

	Camera kamera;
	Kontrola igra;
	KrajIgrice kraj;

	// The flappy scene (build index 3): the controller named Kontrola as the host's callback finds it, the
	// bird, ten poles, and the shared end screen with its loader back to the pet.
	void Scena() {
		UScenu(3);
		kamera = Kamera("Main Camera", true);
		// Kontrola is created switched off so that its screens and bird can be set before it
		// wakes. It is switched on last, and then one frame runs.
		igra = Napravi<Kontrola>("Kontrola", false);
		igra.Ptica = new GameObject("Ptica");
		igra.Ptica.AddComponent<Rigidbody>().isKinematic = true;
		foreach (string ekran in new[] { "KrajEkran", "PauzaMeni", "revievEkran" }) {
			typeof(Kontrola).GetField(ekran).SetValue(igra, Objekat(ekran, null, false));
		}
		Popuni(igra);

		kraj = ZajednickiKraj(igra.KrajEkran, igra.coinsWon, 3f, 2f);
		Dugme("RestartDugme", 3f, 0f, igra.KrajEkran.transform);

		igra.gameObject.SetActive(true);
		Engine.RunFrame();
	}

	// A tap starts the flight; the points come with the time flown (first after 4.75 s, then every 1.75 s).
	void Leti(int poena) {
		Engine.MouseButtonDown(new Vector3(100f, 100f, 0f));
		Engine.RunFrame();
		// Leti(3) runs 4.75 + 1.75 × 2 + 0.2 = 8.45 s. The extra 0.2 s lets the last point arrive
		// before the test reads it.
		Engine.RunSeconds(4.75f + 1.75f * (poena - 1) + 0.2f);
	}

	static bool Reklama() {
		return AndroidJavaObject.Pozivi.Any(p => p.Method == "Reklame");
	}

	[Fact]
	public void J42_FlightPointsArePaidAsCoinsAndTheBestIsKeptThenQuitGoesBackToThePet() {
		Scena();
		int coinaPre = PocetakRunde(video: false);
		Leti(3);
		Assert.Equal("3", igra.Broj.text);

		igra.KrajIgre();
		Assert.True(igra.KrajEkran.activeSelf);
		Assert.Equal(coinaPre + 3, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(3, global::PlayerPrefs.GetInt("HighScoreFlappy"));
		Engine.RunSeconds(2f);
		Assert.Equal("3", igra.Broj.text);

		Izlaz(kamera);
		Assert.Equal(MainSetterController.babySanta_MainScene_Index, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AfterTheVideoTheEndScreenPaysTheCoinsAgainAndShowsNoAd() {
		Scena();
		int coinaPre = PocetakRunde(video: true);
		// With a video and BrojSmrti at 1, the end shows the review screen first and pays nothing.
		// After the video, the 2 points are paid as 4.
		KrajIgrice.BrojSmrti = 1;
		Leti(2);

		igra.KrajIgre();
		Assert.True(igra.revievEkran.activeSelf);
		Assert.Equal(coinaPre, CoinsDiamondsController.VratiBrojCoina());

		Komunikacija.mainComunication.OdgledaoVideoReklame("minigames");
		Engine.RunSeconds(2f);
		Assert.True(igra.KrajEkran.activeSelf);
		Assert.Equal(coinaPre + 4, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("4", igra.coinsWon.text);
		Assert.False(KrajIgrice.odgledaoVideoZaDoubleCoins);
		Assert.False(Reklama());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AWorseRunKeepsTheBestEverySecondEndAsksForAnAdAndRestartReloads() {
		// A best score of 9 is saved before the scene is built, so a one-point run must leave it
		// unchanged.
		global::PlayerPrefs.SetInt("HighScoreFlappy", 9);
		Scena();
		PocetakRunde(video: false);
		KrajIgrice.BrojSmrti = 1;
		Leti(1);

		igra.KrajIgre();
		Engine.RunSeconds(1f);
		Assert.Equal(9, global::PlayerPrefs.GetInt("HighScoreFlappy"));
		Assert.Equal("9", igra.HighScoreText.text);
		Assert.True(Reklama());

		Tapni(kamera, GameObject.Find("RestartDugme"));
		Assert.Equal(new[] { 3 }, Engine.RequestedScenes.ToArray());
	}
}
