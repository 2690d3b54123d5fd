/*
 * Runs the mini games' in-round dialogs through taps, key presses and the host's video callback,
 * then checks coins, shown texts, time scale and requested scenes. CatchTheGift wires the
 * catch-the-gift pause, revive, missing-bonus and end screens around one MainController and
 * GameplayDialogsControl, and Izgubio opens the revive dialog as a lost round would. The snake,
 * connect, tap-the-colors and pause-menu tests build their own screens inline. Every test first
 * loads its scene through MostIScena, which leaves that load in Engine.RequestedScenes, so each
 * restart check expects the scene index twice.
 */
using UnityEngine;
using Xunit;

public class MiniGamePauseTests : MiniGameTestsBase {

	/// <summary>
	/// The catch-the-gift scene's dialogs as the scene holds them: pause, the revive dialog
	/// (DoubleCoins1Ekran), its missing-bonus second dialog and the end screen under MainController.
	/// The game's own play is not in the source; a test opens the dialogs as it would.
	/// </summary>
	sealed class CatchTheGift {
		/// <summary>
		/// The camera every tap in these tests goes through.
		/// </summary>
		public Camera hud;
		public MainController mc;
		public GameplayDialogsControl dijalozi;
		/// <summary>
		/// The screens are kept so tests can check which one is showing; soundOff is the sound
		/// button's off graphic, which shows once the sound is muted.
		/// </summary>
		public GameObject pauza, revive, drugiRevive, kraj, loader, soundOff;
		public GameObject da, ne, ne2, resume, restart, zvuk;
		public TextMesh bonus;

		public CatchTheGift() {
			hud = Kamera("HudCamera", true);
			SoundControlChicken zvuci = Objekat("Zvuci").AddComponent<SoundControlChicken>();
			zvuci.Zvuci = Zvuci(1);

			// The sound button's object is activated only after SoundOFF is set, so its start-up
			// code finds the graphic.
			GameObject dugmeZvuk = Objekat("MiniGamesSoundButton", null, false);
			MiniGamesSoundButton sb = dugmeZvuk.AddComponent<MiniGamesSoundButton>();
			sb.SoundOFF = soundOff = Objekat("SoundOFF", dugmeZvuk.transform);
			dugmeZvuk.SetActive(true);

			// MainController's object stays inactive until the whole scene below is wired, so its
			// start-up code sees every reference set.
			GameObject mcGo = Objekat("MainController", null, false);
			mc = mcGo.AddComponent<MainController>();
			mc.brojKoina = Tekst("BrojKoina");
			dijalozi = Objekat("Dialogs").AddComponent<GameplayDialogsControl>();
			mc.dialogCon = dijalozi;
			loader = Objekat("LoaderZaGameplay", null, false);

			pauza = Objekat("PauseDialog", dijalozi.transform, false);
			PauseDialog pd = pauza.AddComponent<PauseDialog>();
			pd.HudCamera = hud;
			pd.soundCtrl = zvuci;
			pd.mainControll = mc;
			pd.loaderZaGameplay = loader;
			// The three pause buttons sit at different heights (2, 0, -2) so each tap lands on one
			// button only.
			resume = Dugme("ResumeDugme1", 0f, 2f, pauza.transform);
			restart = Dugme("RestartDugme", 0f, 0f, pauza.transform);
			zvuk = Dugme("SoundOnOffDugme", 0f, -2f, pauza.transform);

			revive = Objekat("DoubleCoins1Ekran", dijalozi.transform, false);
			drugiRevive = Objekat("DoubleCoinsMissingBonus2Ekran", dijalozi.transform, false);
			ReviveDialog prvi = revive.AddComponent<ReviveDialog>();
			ReviveDialog drugi = drugiRevive.AddComponent<ReviveDialog>();
			// Only the first revive screen has prviEkran set and a link to the second screen,
			// which its No button opens; only the second screen gets the bonus text.
			prvi.prviEkran = true;
			prvi.missingBonus = drugiRevive;
			drugi.brojKoinaBonus = bonus = Tekst("Bonus");
			// Both revive screens share the camera, dialog control, controller and sound table.
			foreach (ReviveDialog r in new[] { prvi, drugi }) {
				r.HudCamera = hud;
				r.dialogCon = dijalozi;
				r.mainControll = mc;
				r.soundCtrl = zvuci;
			}
			// The second screen's No sits lower (-2), so it is not on top of the first screen's No
			// at the same x.
			da = Dugme("YesDugme", 1f, 0f, revive.transform);
			ne = Dugme("NoDugme", -1f, 0f, revive.transform);
			ne2 = Dugme("NoDugme", -1f, -2f, drugiRevive.transform);
			// The array order sets the indices EnableDialog takes: 0 is pause, 1 is revive, 2 is
			// the missing-bonus screen.
			dijalozi.dialogs = new[] { pauza, revive, drugiRevive };

			// The end screen sits outside Dialogs and counts into MainController's own coin text,
			// so the coin checks read that one TextMesh.
			kraj = Objekat("GameOver", null, false);
			KrajIgrice ki = kraj.AddComponent<KrajIgrice>();
			ki.brojKoina = mc.brojKoina;
			ki.animacija = Objekat("DoubleAnimacija", kraj.transform, false);
			ki.loader = loader;
			mc.gameOverEkran = kraj;

			mcGo.SetActive(true);
			// One frame lets the newly activated scripts run their start-up code.
			Engine.RunFrame();
		}

		/// <summary>The game's part: the round is lost with these coins and the revive dialog opens.</summary>
		public void Izgubio(int novcici) {
			// The coin count is stored in the static before the dialog opens, so the dialog reads
			// it when it shows.
			ReviveDialog.brojOsvojenihnovcica = novcici;
			dijalozi.EnableDialog(1);
			Engine.RunFrame();
		}
	}

	public MiniGamePauseTests() {
		// These statics outlive a test, so each test starts them from the same values.
		KrajIgrice.odgledaoVideoZaDoubleCoins = false;
		Komunikacija.Chartboost = false;
		GameplayDialogsControl.dialogActive = false;
		AudioListener.volume = 1f;
	}

	[Fact]
	public void J48_TheHostsVideoCallbackDoublesTheCoinsOfTheRevivedRound() {
		Komunikacija most = MostIScena(15);
		CoinsDiamondsController.PostaviBrojCoina(100);
		EnergyController.brojacPartijaMiniGames = 3;
		CatchTheGift igra = new CatchTheGift();
		// Worked case: the wallet starts at 100 and the round ends with 12 coins; round counter 3.
		igra.Izgubio(12);
		Assert.True(GameplayDialogsControl.dialogActive);

		Tapni(igra.hud, igra.da);
		// Yes asks the host for a video once, and nothing is paid until the host answers.
		Assert.Equal(new[] { "minigames" }, HostPozivi("PustiVideoReklame"));
		Assert.Equal(0, CoinsDiamondsController.VratiBrojCoina() - 100);

		// The host's answer arrives by SendMessage on the bridge object; two seconds give the
		// dialog time to close and the end screen time to open.
		most.gameObject.SendMessage("OdgledaoVideoReklame", "");
		Engine.RunSeconds(2f);

		Assert.False(igra.revive.activeSelf);
		Assert.False(GameplayDialogsControl.dialogActive);
		Assert.True(igra.kraj.activeSelf);
		// The 12 coins are doubled to 24 and the wallet gets them in full: 100 + 24 = 124, with
		// the end screen showing 24.
		Assert.Equal(124, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("24", igra.mc.brojKoina.text);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void NoOnTheReviveDialogOffersTheMissingBonusEveryTenthRoundThenPaysOnce() {
		MostIScena(15);
		CoinsDiamondsController.PostaviBrojCoina(0);
		// Round counter 20 here, where J48 used 3.
		EnergyController.brojacPartijaMiniGames = 20;
		CatchTheGift igra = new CatchTheGift();
		igra.Izgubio(15);

		Tapni(igra.hud, igra.ne);
		Assert.True(igra.drugiRevive.activeSelf);
		// The first No opens the second screen with +30, twice the 15 coins won, and the end
		// screen stays closed.
		Assert.Equal("+30", igra.bonus.text);
		Assert.False(igra.kraj.activeSelf);

		Tapni(igra.hud, igra.ne2);
		Engine.RunSeconds(2f);
		Assert.False(igra.drugiRevive.activeSelf);
		Assert.True(igra.kraj.activeSelf);
		// Declining again pays only the 15 coins won, so the wallet goes from 0 to 15.
		Assert.Equal(15, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("15", igra.mc.brojKoina.text);
	}

	[Fact]
	public void ThePauseDialogTogglesTheSoundResumesAndRestarts() {
		MostIScena(15);
		// MuzikaOn starts at 1; the sound button stores 2, sets AudioListener to 0 and shows the
		// off graphic.
		global::PlayerPrefs.SetInt("MuzikaOn", 1);
		CatchTheGift igra = new CatchTheGift();
		// Time scale is forced to 0 as in a paused game, so Resume's reset to 1 can be seen.
		Time.timeScale = 0f;
		igra.dijalozi.EnableDialog(0);
		Engine.RunFrame();
		Assert.True(GameplayDialogsControl.dialogActive);

		Tapni(igra.hud, igra.zvuk);
		Assert.Equal(2, global::PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(igra.soundOff.activeSelf);

		Tapni(igra.hud, igra.resume);
		Assert.False(igra.pauza.activeSelf);
		Assert.False(GameplayDialogsControl.dialogActive);
		Assert.Equal(1f, Time.timeScale);

		igra.dijalozi.EnableDialog(0);
		Engine.RunFrame();
		// Escape, read on key up, closes the pause dialog as well.
		Engine.KeyUp(KeyCode.Escape);
		Engine.RunFrame();
		Assert.False(igra.pauza.activeSelf);

		igra.dijalozi.EnableDialog(0);
		Engine.RunFrame();
		Tapni(igra.hud, igra.restart);
		// The first 15 is MostIScena's own load, which that helper does not clear; the second 15
		// is the restart.
		Assert.Equal(new[] { 15, 15 }, Engine.RequestedScenes.ToArray());
	}

	[Fact]
	public void TheSnakePauseScreenHidesTheHudAndResumesOrRestarts() {
		MostIScena(6);
		SnakeTests.Scena z = new SnakeTests.Scena();
		Time.timeScale = 0f;
		// Opening the snake pause hides the whole HUD and sets DijalogPrikazan; Resume reverses
		// both and sets time scale back to 1.
		z.tok.UpaliPauzaDijalog();
		Engine.RunFrame();
		Assert.True(z.pauza.activeSelf);
		Assert.False(z.tok.ceoHUD.activeSelf);
		Assert.True(KontrolaDijalogaZmija.DijalogPrikazan);

		Tapni(z.hud, z.resume);
		Assert.False(z.pauza.activeSelf);
		Assert.True(z.tok.ceoHUD.activeSelf);
		Assert.False(KontrolaDijalogaZmija.DijalogPrikazan);
		Assert.Equal(1f, Time.timeScale);

		// upaliPocetni is set before the restart, so the check after it shows the restart cleared
		// it.
		KontrolaProtokaKrozEkraneZmija.upaliPocetni = true;
		z.tok.UpaliPauzaDijalog();
		Engine.RunFrame();
		Tapni(z.hud, z.restart);
		// 6 twice: the setup's load, then the restart.
		Assert.Equal(new[] { 6, 6 }, Engine.RequestedScenes.ToArray());
		Assert.False(KontrolaProtokaKrozEkraneZmija.upaliPocetni);
	}

	[Fact]
	public void TheConnectGamesVideoDoublesTheCoinsWonAndPaysTheBonus() {
		Komunikacija most = MostIScena(30);
		CoinsDiamondsController.PostaviBrojCoina(100);
		// LevelManager holds 15 coins won, so enabling the failed menu shows the double-coins
		// offer first.
		new GameObject("LevelManager").AddComponent<LevelManager>().CoinsWon = 15;

		GameObject meni = Objekat("MenuFailed", null, false);
		MenuFailedScript mf = meni.AddComponent<MenuFailedScript>();
		mf.krajEkran = Objekat("Kraj", null, false);
		mf.doubleCoinsEkran = Objekat("DoubleCoins", null, false);
		mf.doubleCoinsEkran2 = Objekat("DoubleCoins2", null, false);
		meni.SetActive(true);
		Assert.True(mf.doubleCoinsEkran.activeSelf);
		Assert.False(mf.krajEkran.activeSelf);

		// The video callback doubles CoinsWon to 30 but the wallet gains only the extra 15 (100 to
		// 115), and the end screen takes the offer's place.
		most.gameObject.SendMessage("OdgledaoVideoReklame", "");
		Assert.Equal(30, LevelManager.THIS.CoinsWon);
		Assert.Equal(115, CoinsDiamondsController.VratiBrojCoina());
		Assert.True(mf.krajEkran.activeSelf);
		Assert.False(mf.doubleCoinsEkran.activeSelf);

		// With no coins won, reopening the menu skips the offer and goes straight to the end
		// screen.
		LevelManager.THIS.CoinsWon = 0;
		meni.SetActive(false);
		meni.SetActive(true);
		Assert.True(mf.krajEkran.activeSelf);
		Assert.False(mf.doubleCoinsEkran.activeSelf);
	}

	[Fact]
	public void TapTheColorsReviveScreenDoublesAfterTheVideoAndNoEndsTheRound() {
		Komunikacija most = MostIScena(33);
		CoinsDiamondsController.PostaviBrojCoina(0);
		EnergyController.brojacPartijaMiniGames = 3;
		Camera hud = Kamera("HudCamera", true);
		GameObject holder = Objekat("HolderTapTheColor", null, false);
		TapTheColorKontroler kontrola = holder.AddComponent<TapTheColorKontroler>();
		GameObject revive = Objekat("ReviveEkran", null, false);
		ReviveEkranTapTheColor re = revive.AddComponent<ReviveEkranTapTheColor>();
		re.daLiJeReviev = true;
		re.HudCamera = hud;
		re.kontrola = kontrola;
		GameObject da = Dugme("YesDugme", 1f, 0f, revive.transform);
		kontrola.revivveEkran = revive;
		kontrola.BrojkaCoinsFinal = Tekst("BrojkaCoinsFinal");
		kontrola.KrajEkran = Objekat("KrajEkran", null, false);
		KrajIgrice ki = kontrola.KrajEkran.AddComponent<KrajIgrice>();
		ki.brojKoina = kontrola.BrojkaCoinsFinal;
		ki.animacija = Objekat("DoubleAnimacija", kontrola.KrajEkran.transform, false);
		// The holder is activated only after all its fields are set; the revive screen opens only
		// after its coin count is stored.
		holder.SetActive(true);

		// Worked case: 9 coins are doubled to 18, the wallet goes from 0 to 18, and 18 shows on
		// BrojkaCoinsFinal, the text KrajIgrice counts into.
		ReviveEkranTapTheColor.brojOsvojenihnovcica = 9;
		revive.SetActive(true);
		Engine.RunFrame();
		Tapni(hud, da);
		Assert.Equal(new[] { "minigames" }, HostPozivi("PustiVideoReklame"));

		most.gameObject.SendMessage("OdgledaoVideoReklame", "");
		Engine.RunSeconds(2f);
		Assert.False(revive.activeSelf);
		Assert.True(kontrola.KrajEkran.activeSelf);
		Assert.Equal(18, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("18", kontrola.BrojkaCoinsFinal.text);
	}

	[Fact]
	public void ThePauseMenuResumesShowsHowToAndLeaves() {
		MostIScena(7);
		Camera kamera = Kamera("Main Camera", true);
		GameObject meni = Objekat("Pauza", null, false);
		PauseScript ps = meni.AddComponent<PauseScript>();
		ps.KlikZvuk = Zvuci(1)[0];
		ps.HUD = Objekat("HUD", null, false);
		ps.sveMaster = Objekat("SveMaster");
		ps.sveMasterTut = Objekat("SveMasterTut", null, false);
		ps.loader = Objekat("Loader", null, false);
		GameObject resume = Dugme("ResumeDugme", 0f, 2f, meni.transform);
		GameObject howTo = Dugme("HowToDugme", 0f, 0f, meni.transform);
		GameObject exit = Dugme("ExitDugme", 0f, -2f, meni.transform);
		GameObject restart = Dugme("RestartDugme", 0f, -4f, meni.transform);

		// Time scale is set to 0 before each step whose check expects 1, so every reset is seen.
		Time.timeScale = 0f;
		meni.SetActive(true);
		Engine.RunFrame();
		Tapni(kamera, resume);
		Assert.False(meni.activeSelf);
		Assert.True(ps.HUD.activeSelf);
		Assert.Equal(1f, Time.timeScale);

		meni.SetActive(true);
		Engine.RunFrame();
		Tapni(kamera, howTo);
		// How-to swaps the main content object for the tutorial object.
		Assert.True(ps.sveMasterTut.activeSelf);
		Assert.False(ps.sveMaster.activeSelf);

		Time.timeScale = 0f;
		Tapni(kamera, exit);
		Assert.True(ps.loader.activeSelf);
		Assert.Equal(1f, Time.timeScale);

		Time.timeScale = 0f;
		// The HUD is hidden before Escape, so the check that it is back shows Escape restored it.
		ps.HUD.SetActive(false);
		Engine.KeyUp(KeyCode.Escape);
		Engine.RunFrame();
		Assert.False(meni.activeSelf);
		Assert.True(ps.HUD.activeSelf);
		Assert.Equal(1f, Time.timeScale);

		Time.timeScale = 0f;
		meni.SetActive(true);
		Engine.RunFrame();
		Tapni(kamera, restart);
		// 7 twice: the setup's load, then the restart.
		Assert.Equal(new[] { 7, 7 }, Engine.RequestedScenes.ToArray());
		Assert.Equal(1f, Time.timeScale);
	}
}
