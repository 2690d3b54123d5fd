using UnityEngine;
using Xunit;

public class ToiletTests : EngineTest {

	static KucaScena UKupatilu(int kupatilo) {
		global::PlayerPrefs.SetInt("EnergijaKupatilo", kupatilo);
		KucaScena k = KucaScena.Napravi();
		k.tok.UpaliSobuKupatilo();
		Engine.RunFrame();
		return k;
	}

	/// <summary>
	/// The engine's part of an animator state: its script is told the state began, is updated each
	/// frame until the clip's length has passed, and is told the state ended.
	/// </summary>
	static void Odigraj(StateMachineBehaviour skripta, Animator animator, string stanje, float duzina) {
		skripta.OnStateExit(animator, Stanje(skripta, animator, stanje, duzina, duzina), 0);
	}

	static int Animacija() {
		return AnimationController.animationControler.getTrenutnaAnimacija();
	}

	[Fact]
	public void J12_TheToiletSignTakesThePetToTheToiletWhichRefillsTheBathroomNeedAndBringsItBack() {
		KucaScena k = UKupatilu(5);
		Assert.True(EnergyController.pishkiMuSe);
		Assert.True(k.kupatilo.rukaTutwcSign.activeSelf);

		k.Tapni3D("Wc_Znak");
		Assert.Equal((10, 6), (k.Soba2D(), k.Soba3D()));
		Assert.False(k.zajednicko.activeSelf);
		Assert.Equal(ScreenFlowController.roomEnum.BathRoom, ScreenFlowController.lastSelectedRoom);
		Assert.Equal(64, Animacija());

		// The pet's animator plays on: it looks up, snaps its fingers, the door shuts, and the
		// door's own state ends the visit.
		Animator ljubimac = k.model.GetComponent<Animator>();
		AnimStateScriptGlavna stanja = new AnimStateScriptGlavna();
		Odigraj(stanja, ljubimac, "64.Pogleda ljutito", 1f);
		Assert.Equal(49, Animacija());
		Odigraj(stanja, ljubimac, "49.Pukne prstima", 1f);
		Assert.Equal(78, Animacija());
		Odigraj(stanja, ljubimac, "78.Sranje", 6f);
		Assert.Equal(5, k.energija.VratiEnergijuKupatilo());
		Odigraj(new wcVrataSkriptaZaStanje(), k.klonjaStvari.VrataWc.GetComponent<Animator>(), "VrataWc", 1f);
		Assert.Equal(32, Animacija());

		Engine.RunSeconds(5.5f);
		Assert.Equal(50, k.energija.VratiEnergijuKupatilo());
		Assert.False(EnergyController.pishkiMuSe);
		Assert.Equal(45, global::PlayerPrefs.GetInt("TrenutniPoeni"));

		Odigraj(stanja, ljubimac, "32.ZavrsioWC_c", 1f);
		Engine.RunSeconds(0.6f);
		Assert.Equal((2, 2), (k.Soba2D(), k.Soba3D()));
		Assert.True(k.zajednicko.activeSelf);
		Assert.False(k.kupatilo.rukaTutwcSign.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheNextVisitIsAPeeThatEndsByItselfAndTheVisitsTakeTurns() {
		global::PlayerPrefs.SetString("PrethodnoPisao", "jeste");
		KucaScena k = UKupatilu(5);

		k.Tapni3D("Wc_Znak");
		Assert.Equal(10, k.Soba2D());
		Assert.False(global::PlayerPrefs.HasKey("PrethodnoPisao"));
		Assert.True(k.klonjaStvari.hoklica.activeSelf);
		Assert.Equal(29, Animacija());
		Engine.RunSeconds(5.2f);
		Assert.Equal(32, Animacija());
		Engine.RunSeconds(5.5f);
		Assert.Equal(50, k.energija.VratiEnergijuKupatilo());

		// Back in the bathroom and in need again, the next visit is the other one.
		k.tok.UpaliSobuKupatilo();
		k.energija.SmanjiEnergijuKupatilo(45);
		k.Tapni3D("Wc_Znak");
		Assert.Equal(10, k.Soba2D());
		Assert.True(global::PlayerPrefs.HasKey("PrethodnoPisao"));
		Assert.False(k.klonjaStvari.hoklica.activeSelf);
		Assert.Equal(64, Animacija());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void APetThatDoesNotNeedTheToiletStaysInTheBathroom() {
		KucaScena k = UKupatilu(25);
		Assert.False(EnergyController.pishkiMuSe);

		k.Tapni3D("Wc_Znak");
		Assert.Equal(2, k.Soba2D());
		Assert.Equal(25, k.energija.VratiEnergijuKupatilo());
		Assert.False(global::PlayerPrefs.HasKey("PrethodnoPisao"));
		Assert.Empty(Engine.Exceptions);
	}
}
