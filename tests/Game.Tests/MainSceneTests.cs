/*
 * Tests entering the main scene. The constructor resets the statics and sets session 2, which
 * gives no rate dialog, as the first test's single Reward dialog shows. OdsutanDana saves an exit
 * time a number of days back, as DateTime.ToBinary text. Each test builds GlavnaScena and runs a
 * frame. It then checks the published statics, which room or screen opened, and which dialogs the
 * living room shows.
 */
using System;
using UnityEngine;
using Xunit;

public class MainSceneTests : EngineTest {

	public MainSceneTests() {
		ScenaZaSobe.NovoPokretanje();
		global::PlayerPrefs.SetInt("Sesija", 2);
	}

	static void OdsutanDana(double dana) {
		// The first key is written with a value, and the second holds the exit time dana days
		// before now.
		global::PlayerPrefs.SetString("PrvuiPutPodesiVreme", "sss");
		global::PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddDays(-dana).ToBinary().ToString());
	}

	[Fact]
	public void J6_EnteringFillsTheStaticsAndOpensTheLivingRoomWithTheRewardForTenDaysAway() {
		OdsutanDana(10.5);
		CoinsDiamondsController.PostaviBrojCoina(100);
		GlavnaScena g = GlavnaScena.Napravi();

		Assert.Same(g.scena, SceneMainController.sceneMainController);
		Assert.Same(g.scena.ScreenFlowControllerGO.GetComponent<ScreenFlowController>(), ScreenFlowController.screenFlowController);
		Assert.Same(g.scena.CoinsDiamondsControllerGO.GetComponent<CoinsDiamondsController>(), CoinsDiamondsController.coinsDiamondsController);
		Assert.Same(g.scena.kontroladnevnihnagrada, KontrolaDnevnihNagrada.kontroladnevnihnagrada);
		Assert.True(g.celaScena.activeSelf);
		Assert.False(Komunikacija.prviUlazUGlavnuScenu);

		// The frame lets the scene route to its room and show its dialog.
		Engine.RunFrame();

		Assert.Equal(0, g.Soba2D());
		Assert.Equal(ScreenFlowController.roomEnum.LivingRoom, ScreenFlowController.lastSelectedRoom);
		Assert.Equal(new[] { (int)Dialogs2DController.dijalozi.Reward }, g.OtvoreniDijalozi());
		// With 10.5 days away the reward is 500, so 100 becomes 600.
		Assert.Equal(600, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("+500", Dialogs2DController.rewardDialogController.RewardTextMesh.text);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void EachWayBackOpensItsOwnPlace() {
		(Action priprema, Func<GlavnaScena, bool> otvoreno)[] slucajevi = {
			(() => ScreenFlowController.izMiniIgrica = true,
				g => g.ekrani[(int)FullScreenController.uloga.miniGamesEkran].activeSelf && g.Soba2D() == -1 && !ScreenFlowController.izMiniIgrica),
			(() => Komunikacija.upaliShopIzJelku = true,
				g => g.ekrani[(int)FullScreenController.uloga.CoinsDiamondShop].activeSelf && g.Soba2D() == -1),
			(() => global::PlayerPrefs.SetString("OstavljenDaSpava", "da"),
				g => g.Soba2D() == 3 && BedRoom2DController.spavaAvatar),
			(() => global::PlayerPrefs.SetString("UsaoUSobuZaPranjeZuba", "sss"),
				g => g.Soba2D() == 2 && !global::PlayerPrefs.HasKey("UsaoUSobuZaPranjeZuba")),
			(() => global::PlayerPrefs.SetString("UsaoUSobuZaTusiranje", "sss"),
				g => g.Soba2D() == 2 && !global::PlayerPrefs.HasKey("UsaoUSobuZaTusiranje")),
		};
		foreach (var slucaj in slucajevi) {
			// Each case resets the engine, the statics and the prefs, so one case's flag or pref
			// cannot open another case's place.
			Engine.Reset(DataFolder);
			ScenaZaSobe.NovoPokretanje();
			global::PlayerPrefs.DeleteAll();
			OdsutanDana(11);
			slucaj.priprema();
			GlavnaScena g = GlavnaScena.Napravi();
			Engine.RunFrame();

			// Each check also asserts that the flag or pref is consumed where the case sets one
			// that the scene clears.
			Assert.True(slucaj.otvoreno(g));
			// The dialogs belong to the living room only: ten days away gives nothing here.
			Assert.Empty(g.OtvoreniDijalozi());
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheLivingRoomShowsAtMostOneDialogInItsOrder() {
		// The rate dialog at the fourth session, and the session moves on so it is not asked again.
		global::PlayerPrefs.SetInt("Sesija", 4);
		// The volume flag is set too, but the rate dialog wins and the flag is cleared.
		Komunikacija.upaliVolumeEkran = true;
		GlavnaScena g = GlavnaScena.Napravi();
		Engine.RunFrame();
		Assert.Equal(new[] { (int)Dialogs2DController.dijalozi.Rate1 }, g.OtvoreniDijalozi());
		Assert.Equal(5, global::PlayerPrefs.GetInt("Sesija"));
		Assert.False(Komunikacija.upaliVolumeEkran);

		// The volume screen once per install, and while the host asks for it the update notice waits.
		for (int ulaz = 0; ulaz < 2; ulaz++) {
			Engine.Reset(DataFolder);
			ScenaZaSobe.NovoPokretanje();
			Komunikacija.upaliVolumeEkran = true;
			Komunikacija.updateDostupan = true;
			g = GlavnaScena.Napravi();
			Engine.RunFrame();
			Assert.Equal(ulaz == 0 ? new[] { (int)Dialogs2DController.dijalozi.AndroidVolumeEkran } : new int[0], g.OtvoreniDijalozi());
			Assert.True(Komunikacija.updateDostupan);
			// The prefs are saved so the second pass, after Engine.Reset, finds the volume screen
			// already shown and opens nothing.
			global::PlayerPrefs.Save();
		}

		Engine.Reset(DataFolder);
		ScenaZaSobe.NovoPokretanje();
		// Without the volume request the update notice opens and its flag is cleared.
		Komunikacija.updateDostupan = true;
		g = GlavnaScena.Napravi();
		Engine.RunFrame();
		Assert.Equal(new[] { (int)Dialogs2DController.dijalozi.UpdateDostupan }, g.OtvoreniDijalozi());
		Assert.False(Komunikacija.updateDostupan);
		Assert.Empty(Engine.Exceptions);
	}
}
