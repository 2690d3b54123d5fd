using System.Linq;
using UnityEngine;
using Xunit;

public class MonkeysTests : MiniGameTestsBase {

	Camera kamera;
	kontrolaEkrana ekrani;
	kontrolaMajmuni majmuni;

	// The monkeys scene (build index 9): the screens' controller named EkraniMajmuni as the host's callback
	// finds it, five screens (0 intro, 1 end with the shared end screen, 3 play, 4 revive), the play state
	// and the sounds. The shooting itself is not in the game's sources: the tests set its score and coins.
	void Scena(bool restart) {
		kontrolaMajmuni.restart = restart;
		UScenu(9);
		kamera = Kamera("Main Camera", true);
		ekrani = Napravi<kontrolaEkrana>("EkraniMajmuni", false);
		ekrani.ekraniSvi = Enumerable.Range(0, 5).Select(i => Objekat("Ekran" + i, null, false)).ToArray();
		majmuni = Popuni(new GameObject("Majmuni").AddComponent<kontrolaMajmuni>());
		ekrani.glavnaKontrola = majmuni;
		ekrani.pustiZvuk = Popuni(new GameObject("Zvuci").AddComponent<kontrolaZvukaMajmuni>(), 5);
		foreach (GameObject zvuk in ekrani.pustiZvuk.Zvuci) {
			zvuk.AddComponent<AudioSource>();
		}
		Popuni(ekrani);

		ZajednickiKraj(ekrani.ekraniSvi[1], majmuni.BrojSakupljenihNovcicaTXT, 0f, 4f);

		ekrani.gameObject.SetActive(true);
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
		Scena(restart: false);
		int coinaPre = PocetakRunde(video: false);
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

		Izlaz(kamera);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AfterTheVideoTheRoundEndsAndTheCoinsArePaidTwice() {
		Scena(restart: false);
		int coinaPre = PocetakRunde(video: true);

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
		global::PlayerPrefs.SetInt("HighScoreMajmuni", 20);
		Scena(restart: false);
		int coinaPre = PocetakRunde(video: true);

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
		Scena(restart: true);

		Assert.Equal(new[] { 3 }, Upaljeni());
		Assert.True(kontrolaMajmuni.gamePlay);
		Assert.False(kontrolaMajmuni.restart);
	}
}
