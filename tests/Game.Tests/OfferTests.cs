/*
 * Tests the share and follow offer dialogs: a tap makes a host call recorded by AndroidJavaObject,
 * and the reward is paid when the game is paused and resumed, which VratiSeUIgru does. Scena
 * builds the HUD scene, gets the Komunikacija bridge and sets coins to 1000 so each payout shows
 * as a plain difference. Pozvan matches the recorded calls by method and first argument, and
 * offers already taken are kept as PlayerPrefs keys such as ponudaShare1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OfferTests : EngineTest {

	HudScena h;
	Komunikacija kom;

	void Scena() {
		h = HudScena.Napravi();
		kom = HudScena.Most();
		CoinsDiamondsController.PostaviBrojCoina(1000);
	}

	/// <summary>
	/// Looks up a button the scene already made, by name, through GameObject.Find, which finds
	/// active objects only.
	/// </summary>
	static GameObject Dugme(string ime) {
		return GameObject.Find(ime);
	}

	static bool Pozvan(string metod, string arg) {
		return AndroidJavaObject.Pozivi.Any(p => p.Method == metod && (string)p.Args[0] == arg);
	}

	static void VratiSeUIgru() {
		Engine.ApplicationPause(true);
		Engine.ApplicationPause(false);
	}

	[Fact]
	public void J27_ASharedPhotoPaysItsOfferOnceWhenThePlayerComesBack() {
		Scena();
		SharePonudeDijalog ponude = h.SharePonude();
		// With only Facebook reported as installed, offer 1 is expected on and offer 2 off.
		kom.PodesavamAkoImaInstalirane("Facebook");
		ScreenFlowController.screenFlowController.UpaliSharePonude();
		Engine.RunFrame();
		Assert.True(ponude.sveponude[1].gameObject.activeSelf);
		Assert.False(ponude.sveponude[2].gameObject.activeSelf);

		h.Tapni(Dugme("Polje2"));
		Assert.True(Pozvan("RazneFunkcije", "ShareSlikeFB"));
		VratiSeUIgru();

		Assert.Equal(1100, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("+100", h.Nagrada.RewardTextMesh.text);
		Assert.True(h.Nagrada.gameObject.activeSelf);
		Assert.True(global::PlayerPrefs.HasKey("ponudaShare1"));
		// A second pause and resume must not pay again: coins stay at 1100.
		VratiSeUIgru();
		Assert.Equal(1100, CoinsDiamondsController.VratiBrojCoina());

		// Closing the reward brings back the offers left: the Facebook share is gone.
		Engine.KeyUp(KeyCode.Escape);
		Engine.RunFrame();
		Assert.True(ponude.gameObject.activeSelf);
		Assert.False(ponude.sveponude[1].gameObject.activeSelf);
		// With the Facebook share taken, the remaining share is expected to offer 50 coins.
		Assert.Equal("50", ponude.VratiBrojKoinaZaShare());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AFollowPaysOnReturnButAnOfflineTapOnlyToastsAndPaysNothing() {
		Scena();
		ShareFollowPonude ponude = h.FollowPonude();
		kom.PodesavamAkoImaInstalirane("youtube");
		kom.PodesavamAkoImaInstalirane("Twitter");
		ScreenFlowController.screenFlowController.UpaliFollowPonude();
		Engine.RunFrame();

		// ProverioNet with nema marks the net as missing, so the tap on Polje4 only asks for the
		// NemaNetToast; ImaNet is then set back by hand for the YouTube tap.
		kom.ProverioNet("nema");
		h.Tapni(Dugme("Polje4"));
		Assert.True(Pozvan("RazneFunkcije", "NemaNetToast"));
		Assert.False(Pozvan("RazneFunkcije", "CallFollowOnTwitter"));
		Komunikacija.ImaNet = true;
		h.Tapni(Dugme("Polje3"));
		Assert.True(Pozvan("RazneFunkcije", "CallSubscribeYoutube"));
		VratiSeUIgru();

		Assert.Equal(1100, CoinsDiamondsController.VratiBrojCoina());
		Assert.True(global::PlayerPrefs.HasKey("ponudaFollow2"));
		Assert.False(global::PlayerPrefs.HasKey("ponudaFollow3"));
		Assert.True(RewardDijalogController.upaliFollowPonudePosle);
		// Only the YouTube follow was paid, so one active offer is expected to remain.
		Assert.Equal(1, ponude.PrebrojAktivnePonude());
	}

	[Fact]
	public void WithEveryOfferTakenTheDialogClosesItself() {
		Scena();
		SharePonudeDijalog ponude = h.SharePonude();
		// With ponudaShare4 already set, no offer is left and the dialog is expected to close
		// itself within two frames without paying.
		global::PlayerPrefs.SetString("ponudaShare4", "sss");
		ScreenFlowController.screenFlowController.UpaliSharePonude();
		Engine.RunFrames(2);
		Assert.False(ponude.gameObject.activeSelf);
		Assert.Equal(0, ponude.PrebrojAktivnePonude());
		Assert.Equal(1000, CoinsDiamondsController.VratiBrojCoina());
	}
}
