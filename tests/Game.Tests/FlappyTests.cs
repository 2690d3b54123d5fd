using System.Linq;
using UnityEngine;
using Xunit;

public class FlappyTests : EngineTest {

	Camera kamera;
	Kontrola igra;
	KrajIgrice kraj;

	// The flappy scene (build index 3): the controller named Kontrola as the host's callback finds it, the
	// bird, ten poles, and the shared end screen with its loader back to the pet.
	void Scena() {
		MiniIgre.UScenu(3);
		kamera = Kamera("Main Camera", true);
		GameObject go = Iskljucen("Kontrola");
		igra = go.AddComponent<Kontrola>();
		igra.Ptica = new GameObject("Ptica");
		igra.Ptica.AddComponent<Rigidbody>().isKinematic = true;
		foreach (string ekran in new[] { "KrajEkran", "PauzaMeni", "revievEkran" }) {
			GameObject e = Iskljucen(ekran);
			typeof(Kontrola).GetField(ekran).SetValue(igra, e);
		}
		MiniIgre.Popuni(igra);

		kraj = igra.KrajEkran.AddComponent<KrajIgrice>();
		kraj.loader = Iskljucen("Loader");
		kraj.loader.AddComponent<LoaderMiniIgre>().sceneForLoad = 12;
		kraj.brojKoina = igra.coinsWon;
		MiniIgre.Popuni(kraj);
		Dugme("QuitDugme", 3f, 2f).transform.SetParent(igra.KrajEkran.transform);
		Dugme("RestartDugme", 3f, 0f).transform.SetParent(igra.KrajEkran.transform);

		go.SetActive(true);
		Engine.RunFrame();
	}

	// A tap starts the flight; the points come with the time flown (first after 4.75 s, then every 1.75 s).
	void Leti(int poena) {
		Engine.MouseButtonDown(new Vector3(100f, 100f, 0f));
		Engine.RunFrame();
		Engine.RunSeconds(4.75f + 1.75f * (poena - 1) + 0.2f);
	}

	static bool Reklama() {
		return AndroidJavaObject.Pozivi.Any(p => p.Method == "Reklame");
	}

	[Fact]
	public void J42_FlightPointsArePaidAsCoinsAndTheBestIsKeptThenQuitGoesBackToThePet() {
		Scena();
		Komunikacija.imaVideoReklame = false;
		int coinaPre = CoinsDiamondsController.VratiBrojCoina();
		Leti(3);
		Assert.Equal("3", igra.Broj.text);

		igra.KrajIgre();
		Assert.True(igra.KrajEkran.activeSelf);
		Assert.Equal(coinaPre + 3, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(3, global::PlayerPrefs.GetInt("HighScoreFlappy"));
		Engine.RunSeconds(2f);
		Assert.Equal("3", igra.Broj.text);

		Tapni(kamera, GameObject.Find("QuitDugme"));
		Engine.RunFrame();
		Assert.Equal(new[] { 12 }, Engine.RequestedScenes.ToArray());
		Assert.Equal(MainSetterController.babySanta_MainScene_Index, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AfterTheVideoTheEndScreenPaysTheCoinsAgainAndShowsNoAd() {
		Scena();
		Komunikacija.imaVideoReklame = true;
		global::PlayerPrefs.DeleteKey("KupioIgru");
		KrajIgrice.BrojSmrti = 1;
		int coinaPre = CoinsDiamondsController.VratiBrojCoina();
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
		global::PlayerPrefs.SetInt("HighScoreFlappy", 9);
		Scena();
		Komunikacija.imaVideoReklame = false;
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
