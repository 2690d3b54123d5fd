/*
 * Opens the rate and quit dialogs through ScreenFlowController and taps their buttons by name. It
 * then checks the dialog objects' active flags, Dialogs2DController.aktivanDijalog, the recorded
 * host calls, Application.QuitRequested and PlayerPrefs. Each test calls KomunikacijaSaStarta
 * first and then adds the dialog components and buttons itself.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DialogTests : HudEkranTest {

	bool SviZatvoreni() {
		return Dijalozi.dijaloziSvi.All(d => !d.activeSelf);
	}

	static bool HostPozvan(string metoda, string arg) {
		// True when a recorded host call has this method name and its first argument equals the
		// given string.
		return AndroidJavaObject.Pozivi.Any(p => p.Method == metoda && (string)p.Args[0] == arg);
	}

	/// <summary>
	/// Rate1 gets Happy and Sad buttons, and Rate2 gets Yes and No, each added after the dialog's
	/// component.
	/// </summary>
	void RateDijalozi() {
		GameObject rate1 = Dijalozi.dijaloziSvi[(int)Dialogs2DController.dijalozi.Rate1];
		GameObject rate2 = Dijalozi.dijaloziSvi[(int)Dialogs2DController.dijalozi.Rate2];
		rate1.AddComponent<Rate1Dijalog>();
		Dugme("HappyDugme", rate1);
		Dugme("SadDugme", rate1);
		rate2.AddComponent<Rate2Dijalog>();
		Dugme("YesDugme", rate2);
		Dugme("NoDugme", rate2);
	}

	[Fact]
	public void J37_AHappyRatingAsksTheHostToRateTheGame() {
		KomunikacijaSaStarta();
		RateDijalozi();
		ScreenFlowController.screenFlowController.UpaliRate1Dijalog();
		Assert.True(Dialogs2DController.aktivanDijalog);

		Tapni("HappyDugme");
		Assert.True(Dijalozi.dijaloziSvi[(int)Dialogs2DController.dijalozi.Rate2].activeSelf);
		Assert.False(Dijalozi.dijaloziSvi[(int)Dialogs2DController.dijalozi.Rate1].activeSelf);
		Tapni("YesDugme");

		Assert.True(HostPozvan("RazneFunkcije", "RateUS"));
		Assert.True(SviZatvoreni());
		Assert.False(Dialogs2DController.aktivanDijalog);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ASadOrNoRatingClosesWithoutRating() {
		KomunikacijaSaStarta();
		RateDijalozi();
		ScreenFlowController.screenFlowController.UpaliRate1Dijalog();
		Tapni("SadDugme");
		Assert.True(SviZatvoreni());

		ScreenFlowController.screenFlowController.UpaliRate2Dijalog();
		Tapni("NoDugme");
		Assert.True(SviZatvoreni());
		Assert.False(HostPozvan("RazneFunkcije", "RateUS"));
	}

	// The energy controller is held switched off: its Awake and Start need the rooms' buttons and items.
	[Fact]
	public void QuitYesSavesTheExitAndQuitsNoStaysAndBackHidesAnAdFirst() {
		KomunikacijaSaStarta();
		global::Komunikacija.notifDozvojene = false;
		BedRoom2DController.spavaAvatar = false;
		// The object is made switched off, so the component added to it neither wakes nor starts.
		// The static is set by hand to that instance.
		GameObject energija = Iskljucen("EnergyController");
		EnergyController.energyController = energija.AddComponent<EnergyController>();
		GameObject quit = Dijalozi.dijaloziSvi[(int)Dialogs2DController.dijalozi.quit];
		quit.AddComponent<QuitDijalog>();
		Dugme("YesDugme", quit);
		Dugme("NoDugme", quit);

		ScreenFlowController.screenFlowController.UpaliQuitDijalog();
		Tapni("NoDugme");
		Assert.True(SviZatvoreni());
		Assert.False(Application.QuitRequested);

		ScreenFlowController.screenFlowController.UpaliQuitDijalog();
		// With the ad flag on, Escape asks the host to hide the ad and the quit dialog stays open.
		// The flag is cleared before Yes is tapped.
		global::Komunikacija.Chartboost = true;
		Engine.KeyUp(KeyCode.Escape);
		Engine.RunFrame();
		Assert.True(HostPozvan("SkloniChartboost", "ss"));
		Assert.True(quit.activeSelf);

		global::Komunikacija.Chartboost = false;
		Tapni("YesDugme");
		Assert.True(Application.QuitRequested);
		Assert.True(global::PlayerPrefs.HasKey("StaroVremeIzlaz"));
		Assert.Equal("ne", global::PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.True(SviZatvoreni());
	}
}
