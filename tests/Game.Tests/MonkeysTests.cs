using System.Linq;
using UnityEngine;
using Xunit;

public class MonkeysTests : EngineTest {

	Camera kamera;
	kontrolaEkrana ekrani;
	kontrolaMajmuni majmuni;

	// The monkeys scene (build index 9): the screens' controller named EkraniMajmuni as the host's callback
	// finds it, five screens (0 intro, 1 end with the shared end screen, 3 play, 4 revive), the play state
	// and the sounds. The shooting itself is not in the game's sources: the tests set its score and coins.
	void Scena() {
		MiniIgre.UScenu(9);
		kamera = Kamera("Main Camera", true);
		GameObject go = Iskljucen("EkraniMajmuni");
		ekrani = go.AddComponent<kontrolaEkrana>();
		ekrani.ekraniSvi = Enumerable.Range(0, 5).Select(i => new GameObject("Ekran" + i)).ToArray();
		foreach (GameObject e in ekrani.ekraniSvi) {
			e.SetActive(false);
		}
		majmuni = MiniIgre.Popuni(new GameObject("Majmuni").AddComponent<kontrolaMajmuni>());
		ekrani.glavnaKontrola = majmuni;
		ekrani.pustiZvuk = MiniIgre.Popuni(new GameObject("Zvuci").AddComponent<kontrolaZvukaMajmuni>(), 5);
		foreach (GameObject zvuk in ekrani.pustiZvuk.Zvuci) {
			zvuk.AddComponent<AudioSource>();
		}
		MiniIgre.Popuni(ekrani);

		KrajIgrice kraj = ekrani.ekraniSvi[1].AddComponent<KrajIgrice>();
		kraj.loader = Iskljucen("Loader");
		kraj.loader.AddComponent<LoaderMiniIgre>().sceneForLoad = 12;
		kraj.brojKoina = majmuni.BrojSakupljenihNovcicaTXT;
		MiniIgre.Popuni(kraj);
		Dugme("QuitDugme", 0f, 4f).transform.SetParent(ekrani.ekraniSvi[1].transform);

		go.SetActive(true);
		Engine.RunFrame();
	}

	// What the shooting part leaves when the round is lost on a miss.
	void Promasaj(int poena, int novcica) {
		kontrolaMajmuni.gamePlay = true;
		kontrolaMajmuni.scoreBroj = poena;
		kontrolaMajmuni.coinsBroj = novcica;
		ekrani.UpaliNoviEkran(1);
	}

	int[] Upaljeni() {
		return Enumerable.Range(0, 5).Where(i => ekrani.ekraniSvi[i].activeSelf).ToArray();
	}

	[Fact]
	public void J44_TheLostRoundPaysTheCoinsKeepsTheBestScoreAndShowsTheEndScreen() {
		kontrolaMajmuni.restart = false;
		Scena();
		Komunikacija.imaVideoReklame = false;
		int coinaPre = CoinsDiamondsController.VratiBrojCoina();
		Assert.Equal(new[] { 0 }, Upaljeni());
		Assert.True(ekrani.pustiZvuk.Zvuci[0].GetComponent<AudioSource>().isPlaying);

		Promasaj(7, 4);
		Assert.True(kontrolaMajmuni.krajIgre);
		Assert.False(kontrolaMajmuni.gamePlay);
		Assert.Equal(coinaPre + 4, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(7, global::PlayerPrefs.GetInt("HighScoreMajmuni"));
		Engine.RunSeconds(2.1f);
		Assert.Equal(new[] { 1 }, Upaljeni());
		Assert.Equal("4", majmuni.BrojSakupljenihNovcicaTXT.text);

		Tapni(kamera, GameObject.Find("QuitDugme"));
		Engine.RunFrame();
		Assert.Equal(new[] { 12 }, Engine.RequestedScenes.ToArray());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AfterTheVideoTheRoundEndsAndTheCoinsArePaidTwice() {
		kontrolaMajmuni.restart = false;
		Scena();
		Komunikacija.imaVideoReklame = true;
		global::PlayerPrefs.DeleteKey("KupioIgru");
		int coinaPre = CoinsDiamondsController.VratiBrojCoina();

		Promasaj(7, 4);
		Engine.RunSeconds(0.2f);
		Assert.Equal(new[] { 4 }, Upaljeni());
		Assert.Equal(4, ReviveDialog.brojOsvojenihnovcica);
		Assert.Equal(coinaPre, CoinsDiamondsController.VratiBrojCoina());

		Komunikacija.mainComunication.OdgledaoVideoReklame("minigames");
		Engine.RunSeconds(4f);
		Assert.Equal(new[] { 1 }, Upaljeni());
		Assert.Equal(coinaPre + 8, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(7, global::PlayerPrefs.GetInt("HighScoreMajmuni"));
		Assert.Equal("8", majmuni.BrojSakupljenihNovcicaTXT.text);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheReviveIsOfferedOnceAndAWorseRoundKeepsTheBest() {
		kontrolaMajmuni.restart = false;
		global::PlayerPrefs.SetInt("HighScoreMajmuni", 20);
		Scena();
		Komunikacija.imaVideoReklame = true;
		global::PlayerPrefs.DeleteKey("KupioIgru");
		int coinaPre = CoinsDiamondsController.VratiBrojCoina();

		Promasaj(7, 4);
		Engine.RunSeconds(0.2f);
		Assert.Equal(new[] { 4 }, Upaljeni());

		// The player turns the video down: the same end comes again and this time ends the round.
		ekrani.UpaliNoviEkran(1);
		Assert.Equal(coinaPre + 4, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(20, global::PlayerPrefs.GetInt("HighScoreMajmuni"));
	}

	[Fact]
	public void ARestartSkipsTheIntroStraightIntoPlay() {
		kontrolaMajmuni.restart = true;
		Scena();

		Assert.Equal(new[] { 3 }, Upaljeni());
		Assert.True(kontrolaMajmuni.gamePlay);
		Assert.False(kontrolaMajmuni.restart);
	}
}
