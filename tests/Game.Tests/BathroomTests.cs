/*
 * Drives the bathroom of the house scene through the test helpers KucaScena, TusScena and
 * ZubiScena. Each test builds a scene, switches to the bathroom and runs a frame, then taps 3D
 * objects by name and checks loaders, hints, requested scenes and stored values. Most setup goes
 * through global::PlayerPrefs before the scene is built. Static flags on EnergyController and the
 * controllers' singletons are read straight after the taps. Engine.Reset(DataFolder) starts a new
 * run inside a test, so one test can check several setups, and Engine.Exceptions must be empty at
 * the end.
 */
using UnityEngine;
using Xunit;

public class BathroomTests : EngineTest {

	/// <summary>
	/// Runs one frame after the switch, so callers start from the bathroom as it stands after that
	/// frame.
	/// </summary>
	static KucaScena UKupatilu() {
		KucaScena k = KucaScena.Napravi();
		k.tok.UpaliSobuKupatilo();
		Engine.RunFrame();
		return k;
	}

	[Fact]
	public void J13_TheSinkLeadsToTheTeethSceneAndTheTubToTheShowerSceneForThePetsSize() {
		global::PlayerPrefs.SetInt("VelicinaPande", 3);
		KucaScena k = UKupatilu();
		Material oci = k.model.Eyes[0].goReferences[0].gameObject.GetComponent<SkinnedMeshRenderer>().material;

		k.Tapni3D("Lavaboi");
		Assert.True(k.loaderi.LoaderPranjeZuba.activeSelf);
		// The sink tap also hands over the pet's eye material, checked by identity rather than by
		// value.
		Assert.Same(oci, ScreenFlowController.MainModelEyesMaterialSceneTusiranjaPranjaZuba);
		Engine.RunFrame();
		// The sink and the tub both request the same scene, 12, and only sceneForLoadMedjuscena
		// tells them apart.
		Assert.Equal(new[] { 12 }, Engine.RequestedScenes.ToArray());
		Assert.Equal(MainSetterController.manSanta_PranjeZubaScene_Index, MedjuScenaLoader.sceneForLoadMedjuscena);

		// Second half: a fresh run with the same size set again, so the tub tap starts from a
		// newly built bathroom.
		Engine.Reset(DataFolder);
		global::PlayerPrefs.SetInt("VelicinaPande", 3);
		k = UKupatilu();
		k.Tapni3D("Kupatilo_kada");
		Assert.True(k.loaderi.LoaderKupanje.activeSelf);
		Engine.RunFrame();
		Assert.Equal(new[] { 12 }, Engine.RequestedScenes.ToArray());
		Assert.Equal(MainSetterController.manSanta_TusiranjeScene_Index, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ASickPetOnlyShowsItsBubbleInsteadOfGoingToTheSinkOrTub() {
		KucaScena k = UKupatilu();
		// The flag is set after the scene is built, so only the taps see it; bubble 7 is what they
		// show instead of a loader.
		EnergyController.bolestanJe = true;

		k.Tapni3D("Lavaboi");
		k.Tapni3D("Kupatilo_kada");

		Assert.False(k.loaderi.LoaderPranjeZuba.activeSelf);
		Assert.False(k.loaderi.LoaderKupanje.activeSelf);
		Assert.True(Bubbles2DController.bubbles2DController.bubbles[7].activeSelf);
		Engine.RunFrame();
		Assert.Empty(Engine.RequestedScenes);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheBathroomHintsShowOneNeedAtATimeToiletFirstThenShowerThenTeeth() {
		(int kupatilo, int cistoca, int zubi, bool wc, bool tus, bool cetkica)[] slucajevi = {
			(5, 2, 2, true, false, false),
			(25, 2, 2, false, true, false),
			(25, 15, 2, false, false, true),
			(25, 15, 20, false, false, false),
		};
		foreach (var s in slucajevi) {
			Engine.Reset(DataFolder);
			// The prefs are cleared fully, item list included, so each row depends only on its
			// three values.
			global::PlayerPrefs.DeleteAll();
			global::PlayerPrefs.listaItemaPrefs.Clear();
			global::PlayerPrefs.SetInt("EnergijaKupatilo", s.kupatilo);
			global::PlayerPrefs.SetInt("trenutnaVrednostCistoce", s.cistoca);
			global::PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", s.zubi);
			KucaScena k = UKupatilu();

			Assert.Equal(s.wc, k.kupatilo.rukaTutwcSign.activeSelf);
			Assert.Equal(s.tus, BathRoomItemController.bathRoomItemController.AnimTusParrent.activeSelf);
			Assert.Equal(s.cetkica, k.kupatilo.rukaTutPranjeZuba.activeSelf);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AWashAndABrushingInTheirOwnScenesAreSeenBackInTheBathroom() {
		global::PlayerPrefs.SetInt("trenutnaVrednostCistoce", 2);
		KucaScena k = UKupatilu();
		Assert.True(EnergyController.prljavJe);
		Assert.True(BathRoomItemController.bathRoomItemController.AnimTusParrent.activeSelf);
		k.Tapni3D("Kupatilo_kada");
		Engine.RunFrame();
		Assert.Equal(MainSetterController.babySanta_TusiranjeScene_Index, MedjuScenaLoader.sceneForLoadMedjuscena);

		TusScena t = TusScena.Napravi();
		Assert.True(t.soba.muve.activeSelf);
		t.Trljaj(t.sapun, new Vector3(1f, -10f, 0f), 240);
		// Isperi is called on every tenth frame while the shower is rubbed.
		t.Trljaj(t.tus, new Vector3(1f, -10f, 0f), 60, () => { if (Time.frameCount % 10 == 0) t.Isperi(); });
		t.soba.SendMessage("UpaliKupatiloSobu");
		Engine.RunFrame();
		Assert.Equal(MainSetterController.babySanta_MainScene_Index, MedjuScenaLoader.sceneForLoadMedjuscena);

		k = KucaScena.Napravi();
		// After the wash the house opens on room 2, and the cleanliness value is back at 25.
		Assert.Equal(2, k.Soba2D());
		Assert.False(global::PlayerPrefs.HasKey("UsaoUSobuZaTusiranje"));
		Assert.Equal(25, k.energija.VratiEnergijuCistoce());
		Assert.False(EnergyController.prljavJe);
		Assert.False(BathRoomItemController.bathRoomItemController.AnimTusParrent.activeSelf);
		// Holds for either teeth state: the hint must match prljaviZubi.
		Assert.True(k.kupatilo.rukaTutPranjeZuba.activeSelf == EnergyController.prljaviZubi);

		k.energija.SmanjiEnergijuCistoceZuba(20);
		Assert.True(k.kupatilo.rukaTutPranjeZuba.activeSelf);
		k.Tapni3D("Lavaboi");
		Engine.RunFrame();
		ZubiScena z = ZubiScena.Napravi();
		Assert.False(z.pranje.DaLiJeZavrsioPranjeZuba());
		// The check before this call shows brushing is not done yet, so only this rubbing can
		// finish it.
		z.Peri(80, "UstaKolDoleLevo", "UstaKolDoleDesno", "UstaKolGoreLevo", "UstaKolGoreDesno", "UstaKolGoreSredina", "UstaKolDoleSredina", "UstaKolDoleSredina");
		Assert.True(z.pranje.DaLiJeZavrsioPranjeZuba());
		z.Tapni("CloseDugme");

		k = KucaScena.Napravi();
		Assert.Equal(2, k.Soba2D());
		Assert.Equal(25, k.energija.VratiEnergijuCistoceZuba());
		Assert.False(EnergyController.prljaviZubi);
		Assert.False(k.kupatilo.rukaTutPranjeZuba.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}
}
