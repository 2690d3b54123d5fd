/*
 * Drives the snake mini-game's end of round through its screens and checks the coins, score and
 * high score that come out. Each test first sets the static coin balance, the stored high score
 * and the round counter. It then builds a Scena, whose constructor wires every screen before it
 * turns the flow controller on. KrajRunde ends a round, the tests tap buttons through the HUD
 * camera, and they run engine time so that delayed screen switches land before the asserts.
 */
using UnityEngine;
using Xunit;

public class SnakeTests : MiniGameTestsBase {

	/// <summary>
	/// The snake scene's screens as the scene holds them: the flow controller, its three screens
	/// (revive, end with the shared end-screen script, the missing-bonus second revive screen) and the
	/// pause dialog under the dialog controller. The board itself is not in the source; a test plays
	/// its part by setting the round's score and coins and asking for the revive screen.
	/// </summary>
	internal sealed class Scena {
		public Camera hud;
		public KontrolaProtokaKrozEkraneZmija tok;
		public KontrolaDijalogaZmija dijalozi;
		/// <summary>
		/// Screens are kept so tests can check activeSelf, and buttons are kept to pass to Tapni.
		/// </summary>
		public GameObject tema, revive, kraj, drugiRevive, pauza, da, ne, ne2, resume, restart, exit;
		public TextMesh bonus;

		public Scena() {
			hud = Kamera("HudCamera", true);
			Objekat("ZvuciSveZmija").AddComponent<SoundController>().Zvuci = Zvuci(2);

			// The flow controller's object is created inactive so its startup runs only after
			// every reference below is set, when it is activated at the end.
			GameObject tokGo = Iskljucen("KontrolaProtokaKrozEkraneZmija");
			tok = tokGo.AddComponent<KontrolaProtokaKrozEkraneZmija>();
			// Theme, controls and music start inactive; the first test shows the controller
			// switching the theme and the controls on at start.
			tema = Objekat("Tema0", null, false);
			tok.teme = new[] { tema };
			tok.kontroleSve = Objekat("KontroleSve", null, false);
			tok.Muzika = Objekat("Muzika", null, false);
			tok.ceoHUD = Objekat("CeoHUD");
			tok.loader = Objekat("Loader", null, false);
			tok.brojOsvojenihCoina = Tekst("BrojCoina");
			tok.brojOsvojenihPoena = Tekst("BrojPoena");
			tok.highscorePoena = Tekst("Highscore");
			tok.kontrolaExpert = Objekat("Matrica").AddComponent<KontrolaMatriceExpert>();

			KontrolaEkranaZmija ekrani = Objekat("Ekrani").AddComponent<KontrolaEkranaZmija>();
			revive = Objekat("ReviveEkran", ekrani.transform, false);
			ReviveEkran prvi = revive.AddComponent<ReviveEkran>();
			drugiRevive = Objekat("DoubleCoins2Ekran", ekrani.transform, false);
			ReviveEkran drugi = drugiRevive.AddComponent<ReviveEkran>();
			// Only the first revive screen is marked prviEkran and knows the second one as
			// missingBonus; the third test shows its No opening that screen instead of the end
			// screen when the bonus applies.
			prvi.prviEkran = true;
			prvi.missingBonus = drugiRevive;
			// Chained assignment: one text is both the second screen's bonus field and the handle
			// the test reads, e.g. "+40".
			drugi.brojKoinaBonus = bonus = Tekst("BonusTekst");
			foreach (ReviveEkran r in new[] { prvi, drugi }) {
				r.HudCamera = hud;
				r.ceoHUD = tok.ceoHUD;
			}
			// Yes and No sit at different HUD points, so a tap at one reaches only that button;
			// the second screen's No is lower, at y -2.
			da = Dugme("YesDugme", 1f, 0f, revive.transform);
			ne = Dugme("NoDugme", -1f, 0f, revive.transform);
			ne2 = Dugme("NoDugme", -1f, -2f, drugiRevive.transform);

			kraj = Objekat("KrajEkran", ekrani.transform, false);
			KrajIgrice krajIgrice = kraj.AddComponent<KrajIgrice>();
			// The end screen writes its coins into the flow controller's own coin text, so the
			// tests read the paid amount there.
			krajIgrice.brojKoina = tok.brojOsvojenihCoina;
			krajIgrice.animacija = Objekat("DoubleAnimacija", kraj.transform, false);
			krajIgrice.loader = tok.loader;
			ekrani.Ekrani = new[] { revive, kraj, drugiRevive };
			tok.ekrani = ekrani;

			dijalozi = Objekat("Dijalozi").AddComponent<KontrolaDijalogaZmija>();
			pauza = Objekat("PauzaEkran", dijalozi.transform, false);
			PauzaEkran pe = pauza.AddComponent<PauzaEkran>();
			pe.HudCamera = hud;
			pe.ceoHUD = tok.ceoHUD;
			pe.kontrolaExpert = tok.kontrolaExpert;
			pe.loader = tok.loader;
			resume = Dugme("ResumeDugme1", 0f, 2f, pauza.transform);
			restart = Dugme("RestartDugme", 0f, 0f, pauza.transform);
			exit = Dugme("ExitDugme", 0f, -2f, pauza.transform);
			dijalozi.dijaloziSvi = new[] { pauza };
			tok.dijalozi = dijalozi;

			// Activating last and running one frame lets every component start up in a fully wired
			// scene.
			tokGo.SetActive(true);
			Engine.RunFrame();
		}

		/// <summary>The board's part: the round is over with this score and these coins.</summary>
		public void KrajRunde(int skor, int novcici) {
			// Score and coins are set before the revive screen turns on, so that screen and the
			// screens after it see this round's values.
			KomunikacijaZmija.trenutanSkor = skor;
			KomunikacijaZmija.brojKoina = novcici;
			tok.UpaliReviveEkran();
			Engine.RunFrame();
		}
	}

	/// <summary>
	/// xUnit builds a new instance for each test, so this constructor clears the static
	/// video-watched and Chartboost flags before every test.
	/// </summary>
	public SnakeTests() {
		KrajIgrice.odgledaoVideoZaDoubleCoins = false;
		Komunikacija.Chartboost = false;
	}

	[Fact]
	public void J45_TheVideoOnTheReviveScreenEndsTheRoundWithDoubleCoinsAndANewHighScore() {
		Komunikacija most = MostIScena(6);
		// Start state: 100 coins, a stored high score of 30 that this round's 42 beats, and the
		// round counter at 3.
		CoinsDiamondsController.PostaviBrojCoina(100);
		global::PlayerPrefs.SetInt("highscoreZmija", 30);
		EnergyController.brojacPartijaMiniGames = 3;
		Scena z = new Scena();
		Assert.True(z.tok.kontroleSve.activeSelf);
		Assert.True(z.tema.activeSelf);

		z.KrajRunde(42, 7);
		Assert.False(z.tok.kontroleSve.activeSelf);
		Assert.True(z.revive.activeSelf);

		// Yes only asks the host for a video, recorded once with the "minigames" argument; nothing
		// is paid until the host replies.
		Tapni(z.hud, z.da);
		Assert.Equal(new[] { "minigames" }, HostPozivi("PustiVideoReklame"));

		// The host's reply comes as a message to the bridge object; the two seconds let the
		// delayed switch to the end screen run.
		most.gameObject.SendMessage("OdgledaoVideoReklame", "");
		Engine.RunSeconds(2f);

		Assert.False(z.revive.activeSelf);
		Assert.True(z.kraj.activeSelf);
		Assert.False(z.tok.ceoHUD.activeSelf);
		// Double coins: 7 × 2 = 14 are paid, and 100 + 14 = 114.
		Assert.Equal(114, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("14", z.tok.brojOsvojenihCoina.text);
		// 42 beats the stored 30, so it is saved and shown.
		Assert.Equal(42, global::PlayerPrefs.GetInt("highscoreZmija"));
		Assert.Equal("42", z.tok.highscorePoena.text);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void NoOnTheReviveScreenPaysTheCoinsOnceAndAHigherHighScoreStays() {
		MostIScena(6);
		CoinsDiamondsController.PostaviBrojCoina(100);
		global::PlayerPrefs.SetInt("highscoreZmija", 50);
		EnergyController.brojacPartijaMiniGames = 3;
		Scena z = new Scena();

		z.KrajRunde(42, 7);
		Tapni(z.hud, z.ne);
		Engine.RunSeconds(2f);

		Assert.True(z.kraj.activeSelf);
		Assert.Empty(HostPozivi("PustiVideoReklame"));
		// Paid once: 100 + 7 = 107, and the end text shows the plain 7.
		Assert.Equal(107, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("7", z.tok.brojOsvojenihCoina.text);
		Assert.Equal("42", z.tok.brojOsvojenihPoena.text);
		// The stored 50 is above 42 and stays as it is.
		Assert.Equal(50, global::PlayerPrefs.GetInt("highscoreZmija"));
		Assert.Equal("50", z.tok.highscorePoena.text);
	}

	[Fact]
	public void EveryTenthRoundWithFifteenCoinsOffersTheMissingBonusBeforeTheEnd() {
		MostIScena(6);
		CoinsDiamondsController.PostaviBrojCoina(0);
		// With the counter at 10 and this round's 20 coins, the bonus applies.
		EnergyController.brojacPartijaMiniGames = 10;
		Scena z = new Scena();

		// No leads to the second revive screen, which offers 20 × 2 = 40.
		z.KrajRunde(5, 20);
		Tapni(z.hud, z.ne);
		Assert.False(z.revive.activeSelf);
		Assert.True(z.drugiRevive.activeSelf);
		Assert.Equal("+40", z.bonus.text);
		Assert.False(z.kraj.activeSelf);

		// Declining again ends the round with the plain coins: 0 + 20 = 20.
		Tapni(z.hud, z.ne2);
		Engine.RunSeconds(1f);
		Assert.True(z.kraj.activeSelf);
		Assert.False(z.drugiRevive.activeSelf);
		Assert.Equal(20, CoinsDiamondsController.VratiBrojCoina());
	}
}
