/*
 * Checks the main scene's mini games menu: game buttons load their scenes, companion-app buttons
 * go through the host, a tired pet gets the tired dialog, and the host's install answer marks
 * which companion apps are present. Meni builds the menu object inactive, fills its unset engine
 * references with Popuni, gives it the four external games with hidden download icons, registers
 * the static instances and only then activates it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGamesMenuTests : MiniGameTestsBase {

	/// <summary>
	/// The order matters: the last test's expected flags are read per index of this array.
	/// </summary>
	static readonly string[] paketi = { "com.mycatemma.virtualpet", "com.mashathedog.myvirtualpet", "com.mytooth.virtualpet", "com.oscarthecat.myvirtualpet" };

	Camera hud;
	MiniGamesScreenController meni;

	// The mini-games menu of the main scene, with the objects it uses there (HUD camera, sounds, the host bridge).
	void Meni() {
		Most();
		hud = Kamera("HudCamera", false);
		Scene2dController scena2d = Napravi<Scene2dController>("Scene2dController", false);
		scena2d.HudCamera = hud;
		Scene2dController.scene2DController = scena2d;
		SoundController zvuci = ZvuciScene("SoundController", null, false);
		SoundController.soundController = zvuci;

		GameObject go = new GameObject("MiniGamesEkran");
		go.SetActive(false);
		meni = Popuni(go.AddComponent<MiniGamesScreenController>());
		meni.canvasScroll.AddComponent<Canvas>();
		meni.externalGames = paketi.Select(p => new MiniGamesScreenController.ExternalGame { paket = p, downloadIcon = new GameObject("Download " + p) }).ToArray();
		foreach (MiniGamesScreenController.ExternalGame igra in meni.externalGames) {
			igra.downloadIcon.SetActive(false);
		}
		MiniGamesScreenController.miniGamesScreenController = meni;
		go.SetActive(true);
	}

	[Fact]
	public void J39_AGameButtonLoadsItsSceneAndACompanionAppOpensThroughTheHost() {
		Meni();
		EnergyController.umoranJe = false;
		EnergyController.odigraoMiniIgricu = false;
		ScreenFlowController.izMiniIgrica = false;
		GameObject flappy = Dugme("MiniGamesDugme8", 0f, 0f);
		GameObject masa = Dugme("MiniGamesDugme14", 0f, 2f);

		// A companion-app button opens its package through the host and requests no scene.
		Tapni(hud, masa);
		Engine.RunSeconds(0.2f);
		Assert.Contains("com.mashathedog.myvirtualpet", HostPozivi("OtvoriExternuIgru"));
		Assert.Empty(Engine.RequestedScenes);

		// The flappy button loads scene 3, sets both flags and logs the entry event through the
		// host.
		Tapni(hud, flappy);
		Engine.RunSeconds(0.2f);
		Assert.Equal(new[] { 3 }, Engine.RequestedScenes.ToArray());
		Assert.True(ScreenFlowController.izMiniIgrica);
		Assert.True(EnergyController.odigraoMiniIgricu);
		Assert.Contains("MiniIgrice:Ulaz Flappy", HostPozivi("LogujFlurryDogadjaj"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ATiredPetGetsTheTiredDialogAndTheSameGameStartsAfterThePotion() {
		Meni();
		// New GameObjects start active, so the check below that only ToTired is on also shows
		// every other dialog was switched off.
		GameObject[] dijalozi = Enumerable.Range(0, 32).Select(i => new GameObject("Dijalog" + i)).ToArray();
		Dialogs2DController d = Napravi<Dialogs2DController>("Dialogs2DController", false);
		d.dijaloziSvi = dijalozi;
		Dialogs2DController.dialogs2DController = d;
		ScreenFlowController.screenFlowController = Napravi<ScreenFlowController>("ScreenFlowController", false);
		AnimationController.animationControler = Napravi<AnimationController>("AnimationController", false);
		Bubbles2DController.bubbles2DController = Napravi<Bubbles2DController>("Bubbles2DController", false);
		Bubbles2DController.bubbles2DController.bubbles = new GameObject[0];
		EnergyController.umoranJe = true;
		ScreenFlowController.toTiredIzMiniGames = false;

		// With umoranJe set, button 9 loads nothing and only raises toTiredIzMiniGames.
		Tapni(hud, Dugme("MiniGamesDugme9", 0f, 0f));
		Engine.RunSeconds(0.2f);
		Assert.Empty(Engine.RequestedScenes);
		Assert.True(ScreenFlowController.toTiredIzMiniGames);
		Assert.Equal(new[] { (int)Dialogs2DController.dijalozi.ToTired }, Enumerable.Range(0, 32).Where(i => dijalozi[i].activeSelf));

		// What ToTiredDijalog does once the energy potion is drunk.
		EnergyController.umoranJe = false;
		// Called directly as the tired dialog does after the potion; scene 7 is button 9's game.
		meni.UpaliMiniIgruPoslePotion();
		Assert.Equal(new[] { 7 }, Engine.RequestedScenes.ToArray());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheHostsDownloadAnswerMarksTheCompanionApps() {
		Meni();
		// Activating the menu sends ProveriDownloadObican to the host with the argument checked
		// here.
		Assert.Contains("sss", HostPozivi("ProveriDownloadObican"));

		Komunikacija.mainComunication.VracaNakonProvere("nini");

		// Each app's installed flag and download icon agree: the first and third are on.
		Assert.Equal(new[] { true, false, true, false }, meni.externalGames.Select(g => g.instaliran));
		Assert.Equal(new[] { true, false, true, false }, meni.externalGames.Select(g => g.downloadIcon.activeSelf));
	}
}
